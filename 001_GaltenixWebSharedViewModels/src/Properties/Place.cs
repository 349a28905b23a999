/*
 * Places wraps a nullable list of Place, each with latitude, longitude, address, URL and object
 * id.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class Places
    {
        public List<Place>? Place { get; set; }
    }

    public class Place
    {
        /// <summary>
        /// Non-nullable coordinates that default to 0 when missing.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string? Address { get; set; }
        public string? Url { get; set; }
        public string? ObjectId { get; set; }
    }
}

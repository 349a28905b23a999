/*
 * Container that pairs an untyped Pager object with a sequence of ObjektvisionItem results. Each
 * item carries an id, sub types, city and country, usable areas, description text and URL, image
 * strings, area name, address and a Location holding lat and lng coordinates.
 */
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class ObjektvisionContainer
    {
        /// <summary>
        /// Typed as object, so readers must cast or inspect it before use.
        /// </summary>
        public object Pager { get; set; }
        public IEnumerable<ObjektvisionItem> Result { get; set; }
    }

    
    public class ObjektvisionItem
    {
        public int Id { get; set; }
        public List<string> SubTypes { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Non-nullable doubles that read 0 when absent; the type sets no unit.
        /// </summary>
        public double UsableArea { get; set; }
        public double MinimumUsableArea { get; set; }
        public string Description { get; set; }
        public string DescriptionUrl { get; set; }
        public List<string> Images { get; set; }
        public string AreaName { get; set; }
        public string Address { get; set; }
        public Location Location { get; set; }
    }

    /// <summary>
    /// Two doubles; both default to 0 when unset.
    /// </summary>
    public class Location
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

}

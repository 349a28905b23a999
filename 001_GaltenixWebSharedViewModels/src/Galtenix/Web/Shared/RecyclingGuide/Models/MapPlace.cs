/*
 * Describes one recycling place on a map: names, address parts, a place type, a list of sort type
 * names, and coordinates kept as strings in Latitud and Longitud.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.RecyclingGuide.Models
{
    public class MapPlace
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PlaceName { get; set; }
        public string Address { get; set; }
        public string Municipality { get; set; }
        public string Region { get; set; }
        public string RecyclePlaceType { get; set; }
        public virtual List<string> RecycleSortTypes { get; set; }
        public string Latitud { get; set; }

        public string Longitud { get; set; }

    }
}

/*
 * Map point for the recycling guide holding identity, names, address, municipality, region, place
 * type and string coordinates, plus the sort types offered there. ExtendedRecycleSortType adds
 * Category, ContainerName and SortString to an id, a name and a value.
 */
namespace Galtenix.Web.Shared.ViewModels.RecyclingGuide
{
    public class RecyclingGuideMapLocation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string PlaceName { get; set; }
        public string Address { get; set; }
        public string Municipality { get; set; }
        public string Region { get; set; }  
        public string RecyclePlaceType { get; set; }
        public List<ExtendedRecycleSortType> RecycleSortTypes { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
    }
    
    public class ExtendedRecycleSortType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }   
        public string Category { get; set; }
        public string ContainerName { get; set; }
        public string SortString { get; set; }

    }
}

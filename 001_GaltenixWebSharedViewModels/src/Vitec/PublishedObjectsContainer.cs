/*
 * Shapes for apartment listings. There is a container of raw PublishedObjects with filter values,
 * and a flattened container of ApartmentViewModel items with string areas, tags and types. There
 * is also a small ApartmentTag class holding a name, a short name and an icon name.
 */
namespace Galtenix.Web.Shared.ViewModels.Vitec
{
    public class PublishedObjectsContainer
    {
        /// <summary>
        /// Holds the raw objects together with room counts, areas, object types and price and room
        /// bounds; the bounds are ints that read 0 when unset.
        /// </summary>
        public IEnumerable<PublishedObjects> PublishedObjects { get; set; }
        public IEnumerable<int> Rooms { get; set; }
        public IEnumerable<Area> Areas { get; set; }
        public IEnumerable<Objecttype> ObjectTypes { get; set; }
        public int MinPrice { get; set; }
        public int MaxPrice { get; set; }
        public int MinRooms { get; set; }
        public int MaxRooms { get; set; }
    }

    /// <summary>
    /// Has the same range fields as PublishedObjectsContainer, but Areas are plain strings and the
    /// items are ApartmentViewModel rather than PublishedObjects.
    /// </summary>
    public class ApartmentsContainerModel
    {
        public IEnumerable<int> Rooms { get; set; }
        public int MinPrice { get; set; }
        public int MaxPrice { get; set; }
        public int MinRooms { get; set; }
        public int MaxRooms { get; set; }
        public IEnumerable<string> Areas { get; set; }

        public IEnumerable<ApartmentViewModel> PublishedObjects { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IEnumerable<string> Types { get; set; }
    }

    /// <summary>
    /// Flat PascalCase item view. Rooms is a non-nullable int while PublishedObjects.rooms is int?,
    /// so filling it from that type means choosing a value for null. Images is a list here, where
    /// PublishedObjects exposes a single imageurl.
    /// </summary>
    public class ApartmentViewModel
    {
        public string Address { get; set; }
        public string Image { get; set; }
        public string Url { get; set; }
        public int? Size { get; set; }
        public int Rooms { get; set; }
        public int? Floor { get; set; }
        public int Buildyear { get; set; }
        public string Building { get; set; }
        public string ObjectId { get; set; }
        public string Area { get; set; }
        public int Cost { get; set; }
        public int UserCount { get; set; }
        public int MaxScore { get; set; }
        public DateTime? MoveInDate { get; set; }
        public DateTime? ShowEndDate { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public string Description { get; set; }
        public string PlanningDescription { get; set; }
        public string ExtraDescription { get; set; }
        public IEnumerable<string> Information { get; set; }
        public IEnumerable<string> Images { get; set; }
        public string PlanImage { get; set; }
        public string Type { get; set; }
        public string RoomsDescription { get; set; }
        public string DocumentLink { get; set; }
    }

    public class ApartmentTag
    {
        /// <summary>
        /// Stores the three strings exactly as given, null included; all three properties stay
        /// settable afterwards.
        /// </summary>
        public ApartmentTag(string name, string shortName, string iconName)
        {
            Name = name;
            ShortName = shortName;
            IconName = iconName;
        }

        public string Name { get; set; }
        public string ShortName { get; set; }
        public string IconName { get; set; }
    }
}

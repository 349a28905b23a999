namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class NeighborhoodListItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Where the area's pin goes on the neighbourhood map.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

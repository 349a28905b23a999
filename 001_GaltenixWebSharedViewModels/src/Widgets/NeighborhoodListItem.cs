namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class NeighborhoodListItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
    }
}

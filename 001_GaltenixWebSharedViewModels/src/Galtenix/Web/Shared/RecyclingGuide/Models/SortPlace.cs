/*
 * Describes one sort place for an item through its text, icon and container.
 */
namespace Galtenix.Web.Shared.RecyclingGuide.Models
{
    public class SortPlace
    {
        public string PlaceText { get; set; }
        public string Icon { get; set; }
        public string Container { get; set; }
    }
}

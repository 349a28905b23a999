/*
 * Describes a recycling station map block, registered under the plural name
 * RecyclingStationMapsBlock, with a station page link, a title and a compact-view flag.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "RecyclingStationMapsBlock")]
    public class RecyclingStationMapBlockViewModel : BlockBaseViewModel
    {
        public SimpleLinkItemViewModel StationPage { get; set; }
        public string Title { get; set; }
        public bool CompactView { get; set; }
    }
}

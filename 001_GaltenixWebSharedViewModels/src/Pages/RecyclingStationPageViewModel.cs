/*
 * Recycling station page model implementing IDynamicItemPage, with a tab link, an item id, a
 * missing-date text and two left-side block areas.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class RecyclingStationPageViewModel : LowerContentPageBaseViewModel, IDynamicItemPage
    {
        /// <summary>
        /// TabLink and ItemId also appear on PressReleasePageViewModel, which implements the same
        /// interface.
        /// </summary>
        public SimpleLinkItemViewModel? TabLink { get; set; }
        public string? ItemId { get; set; }
        public string? MissingDateText { get; set; }
        public IEnumerable<BlockBaseViewModel>? LeftContentArea { get; set; }
        public IEnumerable<BlockBaseViewModel>? LeftContentArea2 { get; set; }
    }
}

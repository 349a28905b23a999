/*
 * Recycling guide result page model carrying labels for back, map, hits and sorting, a rich
 * no-results text, area map blocks and the same MySortingValues type as the guide page.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class RecyclingGuideResultPageViewModel : PageBaseViewModel
    {
        public string? Title { get; set; }
        public string? BackText { get; set; }
        public SimpleLinkItemViewModel? TabLink { get; set; }
        public string? MapText { get; set; }
        public string? HitsText { get; set; }
        /// <summary>
        /// Rich text, so it should be checked with HasValue before rendering rather than only
        /// tested for null.
        /// </summary>
        public XHtmlString? NoResultsText { get; set; }
        public string? SortAsText { get; set; }
        public string? SortPlacesText { get; set; }
        public IEnumerable<RecycleCentralAreaMapsViewModel>? AreaMapsContentArea { get; set; }
        /// <summary>
        /// Same fully qualified type as on RecyclingGuidePageViewModel.
        /// </summary>
        public Web.Shared.ViewModels.RecyclingGuide.MySortingValues? MySortingValues { get; set; }
    }
}

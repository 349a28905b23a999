/*
 * Recycling guide page model with a title, an image, search texts and colors, common queries, rich
 * content, a result page link and sorting values. It also declares CommonValue, which wraps a
 * nullable list of strings.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class RecyclingGuidePageViewModel : LowerContentPageBaseViewModel
    {
        public string? Title { get; set; }
        public ImageViewModel? IVImage { get; set; }

        public string? BackgroundColor { get; set; }
        public SimpleLinkItemViewModel? ResultPage { get; set; }
        public string? SearchTitle { get; set; }
        /// <summary>
        /// XHtmlString fields expose HasValue, which is true when their Content list has at least
        /// one entry.
        /// </summary>
        public XHtmlString? SearchContent { get; set; }
        public string? SearchPlaceHolder { get; set; }
        public string? SearchBackgroundColor { get; set; }
        public List<string>? CommonQueries { get; set; }
        public XHtmlString? Content { get; set; }
        /// <summary>
        /// Fully qualified type from the RecyclingGuide namespace, also used by
        /// RecyclingGuideResultPageViewModel.
        /// </summary>
        public Web.Shared.ViewModels.RecyclingGuide.MySortingValues? MySortingValues { get; set; }
    }

    /// <summary>
    /// Wrapper that holds only a nullable list of strings.
    /// </summary>
    public class CommonValue
    {
        public List<string>? Value { get; set; }
    }


}

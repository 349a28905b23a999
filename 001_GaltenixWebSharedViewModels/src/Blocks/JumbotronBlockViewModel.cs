/*
 * Describes a page jumbotron with an image, desktop and mobile full-width images, a dark-text
 * flag, a title and markup text, search facet settings with common search term links, video
 * sources and colour strings.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    /// <summary>
    /// This class stands alone, without the block base class.
    /// </summary>
    public class JumbotronBlockViewModel
    {
        public ImageViewModel IVImage { get; set; }
        public ImageViewModel FullWidthImage { get; set; }
        public ImageViewModel FullWidthImageMobile { get; set; }
        public bool DarkText { get; set; }
        public string Title { get; set; }
        public MarkupString Text { get; set; }
        public string SearchFacet { get; set; }
        public string SearchFacetId { get; set; }
        public bool SearchBorder { get; set; }
        public IEnumerable<SimpleLinkViewModel> CommonSearchTerms { get; set; }
        public string YoutubeUrl { get; set; }
        public string Mp4VideoUrl { get; set; }
        public string TeaserColor { get; set; }
        public string ImageColor { get; set; }
    }
}

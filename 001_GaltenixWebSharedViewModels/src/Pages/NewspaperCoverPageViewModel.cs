/*
 * Newspaper cover page model with a title, the cover data, a cover image and three nullable lists
 * of articles, one for each column region.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Newspaper;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class NewspaperCoverPageViewModel : PageBaseViewModel
    {
        public string? Title { get; set; }
        public NewspaperCover? NewspaperCover { get; set; }
        public ImageViewModel? CoverImage { get; set; }
        /// <summary>
        /// Each column region is its own list; a null list and an empty list both have to be
        /// handled by whatever reads them.
        /// </summary>
        public List<NewspaperArticleViewModel>? LeftColumnContentArea { get; set; }
        public List<NewspaperArticleViewModel>? RightColumnContentArea { get; set; }
        public List<NewspaperArticleViewModel>? RightColumnDownContentArea { get; set; }
    }
}

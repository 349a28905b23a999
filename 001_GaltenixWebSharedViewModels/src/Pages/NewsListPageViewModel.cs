/*
 * News list page model with a title, a right block area, news categories, a list type string, a
 * tab link, a press release page link, an external link URL and text, and an extra block area with
 * its background color. HideFilter is a nullable flag with no null-to-false conversion.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class NewsListPageViewModel : LowerContentPageBaseViewModel
    {
        public string Title { get; set; }
        public IEnumerable<BlockBaseViewModel> RightContentArea { get; set; }
        public IEnumerable<EpiCategory> NewsCategories { get; set; }
        public bool? HideFilter { get; set; }
        public string NewsListType { get; set; }
        public SimpleLinkItemViewModel TabLink { get; set; }
        public SimpleLinkItemViewModel PressReleasePage { get; set; }
        public string   CisionLinkUrl { get; set; }
        public string CisionLinkText { get; set; }
        public IEnumerable<BlockBaseViewModel> ContentArea { get; set; }
        public string ContentAreaBackgroundColor { get; set; }
    }
}

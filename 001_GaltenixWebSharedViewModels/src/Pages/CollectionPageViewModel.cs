/*
 * Collection page model with a jumbotron, a tab link, a main block area with its background color
 * and a nullable HideTabNav flag, plus one inherited lower area.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class CollectionPageViewModel : LowerContentPageBaseViewModel
    {
        public JumbotronBlockViewModel JumbotronBlock { get; set; }
        public SimpleLinkItemViewModel TabLink { get; set; }
        public IEnumerable<BlockBaseViewModel> MainContentArea { get; set; }
        public string MainContentBackgroundColor { get; set; }
        public bool? HideTabNav { get; set; }
    }
}

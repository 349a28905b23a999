/*
 * Campaign page model that adds a jumbotron block, rich-text content, left and right column block
 * lists and a content background color. These sit alongside the main and four lower areas
 * inherited from LowerContentAreaPageBaseViewModel.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class CampaignPageViewModel : LowerContentAreaPageBaseViewModel
    {
        public CampaignJumbotronBlockViewModel JumbotronBlock { get; set; }
        public XHtmlString Content { get; set; }
        public IEnumerable<BlockBaseViewModel> LeftColumnContentArea { get; set; }
        public IEnumerable<BlockBaseViewModel> RightColumnContentArea { get; set; }
        public string ContentBackgroundColor { get; set; }
    }

}

/*
 * Newspaper article block. Its model is the shared newspaper article type, also marked as a block
 * view model, and it is loaded when the component initializes. The base class also exposes three
 * column flags, all off by default.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Threading.Tasks;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NewspaperArticleBlockBase : BlockBase<NewspaperArticleBlockModel>
    {
        public bool LeftColumn { get; set; } = false;
        public bool RightColumn { get; set; } = false;
        public bool RightColumn2 { get; set; } = false;

        protected override async Task OnInitializedAsync()
        {
            ViewModel = await GetViewModel();
            // The flag is set only once the awaited view model has been assigned.
            RenderedFirstTime = true;
        }
    }

    public class NewspaperArticleBlockModel : NewspaperArticle, IBlockViewModel
    {

    }
}

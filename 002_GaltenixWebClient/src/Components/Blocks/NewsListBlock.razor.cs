/*
 * Loads the news list block's view model when the component initializes and then marks the first
 * render. The model carries only a header.
 */
using System.Threading.Tasks;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NewsListBlockBase : BlockBase<NewsListBlockModel>
    {
        public XHtmlString Header { get; set; }


        protected override async Task OnInitializedAsync()
        {
            ViewModel = await GetViewModel();
            // The flag is set only after the view model has been awaited.
            RenderedFirstTime = true;
        }
    }

    public class NewsListBlockModel : IBlockViewModel
    {
        public XHtmlString Header { get; set; }

    }
}

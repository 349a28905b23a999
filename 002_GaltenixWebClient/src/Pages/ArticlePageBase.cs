/*
 * Base class for pages that show an ArticlePageViewModel. Both lifecycle overrides only return the
 * base implementation, so all loading and rendering behaviour comes from PageComponentBase.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class ArticlePageBase : PageComponentBase<ArticlePageViewModel>
    { 
        protected override Task OnInitializedAsync()
        {
            return base.OnInitializedAsync();
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            return base.OnAfterRenderAsync(firstRender);
        }
    }
}

/*
 * Page component for the not-found page: on a request that is not a WebAssembly request it asks
 * the injected status handler to handle the response as not found, then runs the base
 * initialisation.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Pages;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class PageNotFoundBase : PageComponentBase<PageNotFoundViewModel>
    {
        [Inject]
        private IResponseStatusHandler ContextAccessor { get; set; }

        /// <summary>
        /// Overrides the base after-render hook with an empty body, so no after-render work from
        /// the base class runs on this page.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {

        }

        protected override void OnInitialized()
        {
            if (!InfrastructureExtensions.WasmRequest())
            {
                ContextAccessor?.HandleNotFound();
            }
            base.OnInitialized();
        }
    }
}

/*
 * Backs the recycling guide search page. DoSearch passes a non-empty term to the recycling guide
 * service, then navigates to the configured result page if there is one. A ShowCart flag can be
 * toggled for the view.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;
using System;
using System.Net.WebSockets;
using System.Text.Json;
using System.Threading.Tasks;

namespace Galtenix.Web.Client.Pages
{
    public class RecyclingGuidePageBase : PageComponentBase<RecyclingGuidePageViewModel>
    {
        [Inject]
        public IRecyclingGuideService RecyclingGuideService { get; set; }

        [Inject]
        protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }

        [Inject]
        private NavigationManager navManager { get; set; }

        /// <summary>
        /// An empty or null term does nothing. Navigation happens only after the search call
        /// completes and only when ResultPage is set. It uses client-side navigation without
        /// force-loading and adds a new history entry rather than replacing the current one.
        /// </summary>
        public async Task DoSearch(string searchTerm)
        {
            if(!string.IsNullOrEmpty(searchTerm))
            {
                await RecyclingGuideService.Search(searchTerm, false);

                if(ViewModel.ResultPage != null)
                {
                    navManager.NavigateTo(ViewModel.ResultPage.Url, false, false);
                }
            }
        }

        protected bool ShowCart { get; set; } = false;

        /// <summary>
        /// Unlike the result page's version, this does not call StateHasChanged, so the flag only
        /// appears once a re-render happens.
        /// </summary>
        protected void SetShowCart(bool showCart)
        {
            ShowCart = showCart;
        }
    }
}

/*
 * Backs the recycling guide result page. After base initialisation it replaces the two default map
 * headings with the texts of the first item in the area maps content area, if there is one. After
 * every render it calls a JavaScript height routine, and it exposes a ShowCart flag that forces a
 * re-render when it changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text.Json;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages
{
    public class RecyclingGuideResultPageBase : PageComponentBase<RecyclingGuideResultPageViewModel>
    {
        protected bool ShowCart { get; set; } = false;

        /// <summary>
        /// StateHasChanged makes the toggle visible at once, even when this is called from outside
        /// a Blazor event handler.
        /// </summary>
        protected void SetShowCart(bool showCart)
        {
            ShowCart = showCart;
            StateHasChanged();
        }

        protected List<SortContainer> TvetaContainers { get; set; }
        protected List<SortContainer> ReturenContainers { get; set; }

        protected string ReturenHeading = "Returen";
        protected string TvetaHeading = "Tveta";

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            
            if(ViewModel?.AreaMapsContentArea != null)
            {
                // An empty content area keeps the default headings.
                var item = ViewModel.AreaMapsContentArea.ToList().FirstOrDefault();

                if (item != null)
                {
                    // Both headings are taken from the item as they are, so empty or null texts on
                    // the item replace the defaults too.
                    ReturenHeading = item.MapReturenText;
                    TvetaHeading = item.MapTvetaText;
                }
            }
        }

        [Inject]
        public IJSRuntime jsRuntime { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            // Runs after every render, not only the first, so the height is recalculated whenever
            // the page re-renders.
            await jsRuntime.InvokeVoidAsync("fullheight.initHeight");
        }
    }
}

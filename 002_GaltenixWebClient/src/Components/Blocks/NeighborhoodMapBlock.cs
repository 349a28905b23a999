/*
 * Shows neighborhoods either as a static image or on a JavaScript map, chosen by MapView.
 * Initialization loads the neighborhood list into the shared NeighbourhoodStateContainerService
 * and skips the fetch when that state is already initialized. After the first render, the
 * component hands the map script a .NET reference, so the script can call UIUpdate to set
 * ActivePin. Window resizes at 576px and wider, and switching to the map view, redraw the map from
 * the stored list. Dispose detaches the resize handler and releases the reference.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NeighborhoodMapBlockBase : ComponentBase, IDisposable
    {
        [Inject] protected NeighbourhoodStateContainerService NeighborhoodsState { get; set; } = null!;
        [Inject] private ResizeListener resizeListener { get; set; } = null!;
        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;
        [Inject] public IJSRuntime jsRuntime { get; set; } = null!;
        [Parameter] public NeighborhoodMapBlockViewModel ViewModel { get; set; } = null!;
        [Parameter] public NeighborhoodMapBlockViewEnum MapView { get; set; } = NeighborhoodMapBlockViewEnum.Png;
        /// <summary>
        /// The pin id last reported by the map script through NeighborhoodMapGuiHelper; it stays 0
        /// until the first report.
        /// </summary>
        public int ActivePin { get; set; } = 0;
        /// <summary>
        /// Created on the first render and disposed in Dispose; it keeps the helper reachable from
        /// JavaScript.
        /// </summary>
        private DotNetObjectReference<NeighborhoodMapGuiHelper>? _helperReference;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            // Subscribed here and removed in Dispose. Without the removal, the listener would keep
            // calling into a component that is gone.
            resizeListener.OnResized += ResizeListener_OnResized;

            // A fresh state marked Loading keeps the resize handler from drawing before the list
            // arrives.
            if (NeighborhoodsState?.ViewModel == null)
            {
                NeighborhoodsState.Set(new NeighborhoodsState { Loading = true });
            }

            // The fetch runs only until an initialized list is stored. A null reply or model
            // leaves Initialized unset, so a later instance tries again.
            if (NeighborhoodsState?.ViewModel?.Initialized != true)
            {
                var response = await RequestService.GetAsync<List<NeighborhoodListItem>>($"api/neighborhood/GetAll/{ViewModel.NeighborhoodParent.Id}", false, JsonOptionsMode.None, false);
                if (response?.Model != null)
                {
                    var neighborhoodsState = NeighborhoodsState?.ViewModel ?? new NeighborhoodsState();
                    // The with expression copies the record with these three values changed and
                    // keeps any other properties of an existing state. The neighborhoods are
                    // ordered by Title.
                    neighborhoodsState = neighborhoodsState with
                    {
                        Initialized = true,
                        Loading = false,
                        Neighborhoods = response.Model.OrderBy(x => x.Title)
                    };

                    NeighborhoodsState.Set(neighborhoodsState);
                    // The first render drew no map, as the list was still loading: it is drawn now.
                    await jsRuntime.InvokeVoidAsync("maps.initMapMultiple", neighborhoodsState.Neighborhoods);
                }
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render, so the script loader is invoked each time and before the
            // first-render setup.
            await jsRuntime.InvokeVoidAsync("maps.loadScript");

            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                // The state was set before the first await in initialization, so ViewModel exists
                // here even while the list is still loading.
                var neighborhoods = NeighborhoodsState.ViewModel.Neighborhoods;
                _helperReference = DotNetObjectReference.Create(new NeighborhoodMapGuiHelper(this));
                // The helper is registered with the map script before drawing, so callbacks from
                // the map have a target.
                await jsRuntime.InvokeAsync<object>("maps.neighborhoodMapGuiHelperInstanceUpdate", _helperReference);
                await jsRuntime.InvokeVoidAsync("maps.initMapMultiple", neighborhoods);
            }
        }

        private async void ResizeListener_OnResized(object? sender, BrowserWindowSize e)
        {
            // Windows narrower than 576px are skipped. Wider ones redraw only once loading has
            // finished.
            if (await resizeListener.MatchMedia("(min-width: 576px)"))
            {
                if (!NeighborhoodsState.ViewModel.Loading)
                {
                    var neighborhoods = NeighborhoodsState.ViewModel.Neighborhoods;
                    await jsRuntime.InvokeVoidAsync("maps.loadScript");
                    await jsRuntime.InvokeVoidAsync("maps.initMapMultiple", neighborhoods);
                }
            }
        }

        public async Task SetView(NeighborhoodMapBlockViewEnum neighborhoodMapBlockView)
        {
            MapView = neighborhoodMapBlockView;

            // Only the Map view needs the script to draw; any other view just changes MapView for
            // the next render.
            if (neighborhoodMapBlockView == NeighborhoodMapBlockViewEnum.Map)
            {
                var neighborhoods = NeighborhoodsState.ViewModel.Neighborhoods;
                await jsRuntime.InvokeVoidAsync("maps.initMapMultiple", neighborhoods);
            }
        }

        public void UpdateUI()
        {
            // A public wrapper so the helper, which lives outside the component, can request a
            // re-render; StateHasChanged itself is protected.
            StateHasChanged();
        }

        public void Dispose()
        {
            resizeListener.OnResized -= ResizeListener_OnResized;
            _helperReference?.Dispose();
        }
    }

    /// <summary>
    /// The object exposed to JavaScript through DotNetObjectReference; it holds the component and
    /// forwards script calls to it.
    /// </summary>
    public class NeighborhoodMapGuiHelper
    {
        private readonly NeighborhoodMapBlockBase _component;
        public NeighborhoodMapGuiHelper(NeighborhoodMapBlockBase component)
        {
            _component = component;
        }

        /// <summary>
        /// The script invokes this method by the name "UIUpdate"; the method stores the pin id on
        /// the component and re-renders it.
        /// </summary>
        [JSInvokable("UIUpdate")]
        public void UIUpdate(int pinId)
        {
            _component.ActivePin = pinId;
            _component.UpdateUI();
        }
    }
}

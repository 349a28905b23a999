/*
 * Shows a map of recycling locations with a dialog for the selected one, and connects Blazor to
 * JavaScript. Locations are fetched from "api/RecyclingGuide/GetMap" and cached, keeping only
 * entries that have both coordinates. After the first render, the cached list, the element id
 * "recyclingguidemap" and a .NET reference go to the JavaScript map. The map calls SetInfoWindow
 * with a location id when a marker is picked. SetInfoWindow and CloseInfoWindow set or clear
 * ActiveMarker, which feeds MapDialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;
using static Galtenix.Web.Client.Extensions.InfrastructureExtensions;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public class RecyclingGuideMap : ComponentBase, IDisposable
    {
        /// <summary>
        /// Created once, on the first render, so JavaScript can call SetInfoWindow on this
        /// instance; it is released in Dispose.
        /// </summary>
        private DotNetObjectReference<RecyclingGuideMap> dotNetHelper;
        private RecyclingGuideMapLocation ActiveMarker;
        [Inject]
        public IRecyclingGuideService RecyclingGuideService { get; set; }
        [Inject]
        protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }
        [Inject]
        protected IApiRequestService<ApiManagementType> RequestService { get; set; }
        [Inject] private ICookieService CookieService { get; set; }
        [Inject]

        public IJSRuntime jsRuntime { get; set; }

        /// <summary>
        /// GetLocations fills this cache. It stays null when the request yields no model, so the
        /// next call requests again.
        /// </summary>
        private RecyclingGuideMapLocation[]? _locations;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "recyclingguidemap");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "map__container");
            builder.AddMarkupContent(4, "<div id=\"recyclingguidemap\" class=\"googlemap count-fullheight content-fullheight\"></div>\n        ");
            builder.OpenComponent<MapDialog>(5);
            builder.AddAttribute(6, "ActiveMarker", ActiveMarker);
            // The callback is created with this component as receiver, so the component rerenders
            // after CloseInfoWindow and MapDialog receives the cleared marker.
            builder.AddAttribute(7, "CloseClick", EventCallback.Factory.Create(this, CloseInfoWindow));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private async Task<RecyclingGuideMapLocation[]?> GetLocations()
        {
            if (_locations == null)
            {
                // The cookie service is asked only when WasmRequest() is true, and consent is true
                // only if both checks are true.
                var consent = WasmRequest() && await CookieService.GetOfflineConsent() == true;
                var locationResult = await RequestService.GetAsync<RecyclingGuideMapLocation[]?>("api/RecyclingGuide/GetMap", consent);
                // Entries missing Latitud or Longitud are dropped; for example, three results with
                // one lacking Longitud leave two locations.
                _locations = locationResult?.Model?.Where(x => x.Latitud != null && x.Longitud != null)?.ToArray();

                return _locations;
            }

            return _locations;
        }

        protected override async Task OnInitializedAsync()
        {
            // The handler is attached with += and detached in Dispose.
            RecyclingGuideState.OnStateChange += OnStateChange;

            await GetLocations();

            await base.OnInitializedAsync();
        }

        protected async Task CloseInfoWindow()
        {
            ActiveMarker = null;
            if (WasmRequest())
            {
                await jsRuntime.InvokeVoidAsync("maps.resetActiveIcons");
            }


        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This runs after every render, not only the first.
            await jsRuntime.InvokeVoidAsync("maps.loadScript");

            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                var pointsOfInterest = await GetLocations();
                dotNetHelper = DotNetObjectReference.Create(this);
                if (WasmRequest())
                {
                    await jsRuntime.InvokeVoidAsync("maps.initMapRecycle", dotNetHelper, pointsOfInterest, "recyclingguidemap",
                        "SetInfoWindow", null);
                }
                
            }
        }

        [JSInvokable]
        public async Task SetInfoWindow(int id)
        {
            var pointsOfInterest = await GetLocations();
            // An id with no match leaves ActiveMarker null, the same as CloseInfoWindow does.
            ActiveMarker = pointsOfInterest.FirstOrDefault(x => x.Id == id);

            // Calls from JavaScript are not Blazor UI events, so the rerender must be requested
            // here for MapDialog to get the new marker.
            StateHasChanged();
        }

        private void OnStateChange()
        {
            if (WasmRequest())
            {
                StateHasChanged();
            }
        }

        public void Dispose()
        {
            RecyclingGuideState.OnStateChange -= OnStateChange;
            dotNetHelper?.Dispose();
        }
    }
}

/*
 * Renders a recycling-station block with a map and a station list, in one of two layouts. Station
 * data is loaded once through RecyclingStationService and then read from the shared
 * RecyclingStationState container, keeping only stations that have coordinates. Rendering happens
 * first. OnAfterRenderAsync then hands the list to the JS `maps` module, which draws markers into
 * the `recylingstationsmap` div. The JS module calls back into SetSelectItem and SetHoverItem
 * through a DotNetObjectReference. The `_tabChanged` flag is set when the layout, tab or URL
 * changes, and it makes the next render set up the map again. Search narrows `filteredLocations`,
 * and clearing the search reloads everything.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets.Search;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    /// <summary>
    /// The event subscriptions made in OnInitializedAsync are removed in Dispose, so the two must
    /// stay paired.
    /// </summary>
    public class RecyclingStationMapBlock : ComponentBase, IDisposable
    {
        /// <summary>
        /// Nothing is rendered inside the outer div until both this and the station list are
        /// non-null.
        /// </summary>
        [Parameter] public RecyclingStationMapBlockViewModel ViewModel { get; set; }

        [Inject] public IRecyclingStationService RecyclingStationService { get; set; }
        [Inject] protected RecyclingstationsStateContainerService RecyclingStationState { get; set; }
        [Inject] private ICookieService CookieService { get; set; }
        [Inject] protected NavigationManager NavManager { get; set; }
        [Inject] public IJSRuntime jsRuntime { get; set; }
        /// <summary>
        /// A new reference is created each time the map is set up, so the JS callbacks always
        /// target this component instance.
        /// </summary>
        private DotNetObjectReference<RecyclingStationMapBlock> dotNetHelper;

        /// <summary>
        /// Set by layout changes, tab changes and navigation; OnAfterRenderAsync sets up the map
        /// again and then clears this flag.
        /// </summary>
        private bool _tabChanged;

        /// <summary>
        /// Sequence numbers are hard-coded and tied to their place in the source so Blazor's
        /// diffing can match frames between renders. When editing, each call site must keep a
        /// unique, stable number, and every Open call must stay matched with its Close call.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "recyclingstationmaps");

            if (ViewModel != null && locations != null)
            {
                // Compact view shows only the map and a collapsible picker that lists every
                // station, with no search. The full view adds a searchable list that has a
                // responsive layout.
                if (ViewModel.CompactView)
                {
                    // Each branch renders a div with the id `recylingstationsmap`, because that id
                    // is passed to maps.initMapRecycle as the map container.
                    builder.AddMarkupContent(2, "<div class=\"map__container\"><div id=\"recylingstationsmap\" class=\"content-fullheight googlemap\"></div></div>\n");
                    builder.OpenElement(3, "div");
                    builder.AddAttribute(4, "class", "station-select-container");
                    builder.OpenElement(5, "h4");
                    builder.AddAttribute(6, "class", "mt-4 mb-3");
                    builder.AddContent(7, ViewModel.Title);
                    builder.CloseElement();
                    builder.AddMarkupContent(8, "\n");
                    builder.OpenElement(9, "div");
                    builder.AddAttribute(10, "class", "expandable-block station-select nobgcolor");
                    builder.OpenElement(11, "div");
                    builder.AddAttribute(12, "class", "toggleitem");
                    // These attributes drive a Bootstrap collapse that opens and closes the
                    // `options-station` list below.
                    builder.AddAttribute(13, "href", "#options-station");
                    builder.AddAttribute(14, "data-bs-toggle", "collapse");
                    builder.AddAttribute(15, "role", "button");
                    builder.AddAttribute(16, "aria-expanded", "false");
                    builder.AddAttribute(17, "aria-controls", "options-station");
                    builder.OpenElement(18, "span");
                    builder.AddAttribute(19, "class", "text-light");
                    // This shows the station currently held in shared state. Compact view assumes
                    // CurrentStation is already set here.
                    builder.AddContent(20, RecyclingStationState.ViewModel.CurrentStation.Address);
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\n<i class=\"icon-arrow-down\"></i>\n");
                    builder.OpenElement(22, "ul");
                    builder.AddAttribute(23, "class", "collapse station-select__options expandable-block__content");
                    builder.AddAttribute(24, "id", "options-station");

                    // The picker iterates the full `locations`, not `filteredLocations`, because
                    // compact view has no search box to narrow it.
                    foreach (var station in locations)
                    {
                        builder.OpenElement(25, "li");
                        builder.OpenComponent<NavLink>(26);
                        builder.AddAttribute(27, "href", GetStationUrl(station));
                        builder.AddAttribute(28, "ChildContent", (RenderFragment)(link =>
                        {
                            link.OpenElement(29, "span");
                            link.AddContent(30, station.Address);
                            link.CloseElement();
                        }));
                        builder.CloseComponent();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(31, "h2");
                    // Here the title is cast to MarkupString, so it renders as raw HTML; the
                    // compact branch adds it as escaped text instead.
                    builder.AddContent(32, (MarkupString)ViewModel.Title);
                    builder.CloseElement();
                    builder.AddMarkupContent(33, "\n");
                    builder.OpenElement(34, "div");
                    builder.AddAttribute(35, "class", "row");
                    builder.OpenComponent<MediaQuery>(36);
                    // Below 992px wide, the Matched fragment renders tabs; at wider sizes, the
                    // Unmatched fragment renders the map and the list side by side. Crossing this
                    // width raises MatchesChanged and sets `_tabChanged`, so the map is drawn
                    // again into the new container.
                    builder.AddAttribute(37, "Media", "(max-width: 991.98px)");
                    builder.AddAttribute(38, "MatchesChanged", EventCallback.Factory.Create<bool>(this, TabChanged));
                    builder.AddAttribute(39, "Matched", (RenderFragment)(matched =>
                    {
                        matched.OpenComponent<Tabs>(40);
                        matched.AddAttribute(41, "CssClass", "area-view-tabs");
                        matched.AddAttribute(42, "NavTop", true);
                        // Switching tabs swaps the map div in and out, so the flag makes
                        // OnAfterRenderAsync set up the map again in the new div.
                        matched.AddAttribute(43, "OnTabChanged", EventCallback.Factory.Create<Tab>(this, TabChanged));
                        matched.AddAttribute(44, "ChildContent", (RenderFragment)(tabs =>
                        {
                            tabs.OpenComponent<Tab>(45);
                            tabs.AddAttribute(46, "Text", "Lista");
                            tabs.AddAttribute(47, "Active", true);
                            tabs.AddAttribute(48, "ChildContent", (RenderFragment)(list =>
                            {
                                list.OpenElement(49, "div");
                                list.AddAttribute(50, "class", "col-12");
                                list.OpenComponent<SearchInput>(51);
                                list.AddAttribute(52, "Id", "stationsearch-mobile");
                                list.AddAttribute(53, "AutoFilter", true);
                                list.AddAttribute(54, "PlaceHolder", "Sök på stationsnamn eller ID");
                                list.AddAttribute(55, "OnClear", EventCallback.Factory.Create<string>(this, DoClear));
                                list.AddAttribute(56, "OnSubmit", EventCallback.Factory.Create<string>(this, DoSearch));
                                list.CloseComponent();
                                list.AddMarkupContent(57, "\n");
                                list.OpenElement(58, "ul");
                                list.AddAttribute(59, "class", "location-list");

                                // Marks the list item whose Id equals FocusMarker as active, so a
                                // marker hovered on the map is highlighted here.
                                foreach (var item in filteredLocations)
                                {
                                    list.OpenElement(60, "li");
                                    list.AddAttribute(61, "class", item.Id == FocusMarker ? "active" : "");
                                    list.OpenComponent<NavLink>(62);
                                    list.AddAttribute(63, "href", GetStationUrl(item));
                                    list.AddAttribute(64, "ChildContent", (RenderFragment)(link =>
                                    {
                                        link.OpenElement(65, "div");
                                        link.AddAttribute(66, "class", "d-flex align-items-start justify-content-between");
                                        link.AddContent(67, item.Address);
                                        link.AddMarkupContent(68, "\n<i class=\"icon-arrow-dash-right\"></i>");
                                        link.CloseElement();
                                        link.AddMarkupContent(69, "\n");
                                        link.OpenElement(70, "div");
                                        link.AddAttribute(71, "class", "fraction-list-container");
                                        link.OpenElement(72, "ul");
                                        link.AddAttribute(73, "class", "fraction-list");

                                        foreach (var fraction in item.Fractions)
                                        {
                                            link.OpenElement(74, "li");
                                            link.OpenElement(75, "img");
                                            link.AddAttribute(76, "width", "40");
                                            link.AddAttribute(77, "height", "40");
                                            // The icon URL goes into data-src rather than src, so
                                            // this markup alone never makes the browser fetch it.
                                            link.AddAttribute(78, "data-src", GetImage(fraction.Avftyp));
                                            link.AddAttribute(79, "alt", fraction.Avftyp);
                                            link.AddAttribute(80, "loading", "lazy");
                                            link.AddAttribute(81, "class", "lazyimage lazyload");
                                            link.CloseElement();
                                            link.CloseElement();
                                        }

                                        link.CloseElement();
                                        link.CloseElement();
                                    }));
                                    list.CloseComponent();
                                    list.CloseElement();
                                }

                                list.CloseElement();
                                list.CloseElement();
                            }));
                            tabs.CloseComponent();
                            tabs.AddMarkupContent(82, "\n");
                            tabs.OpenComponent<Tab>(83);
                            tabs.AddAttribute(84, "Text", "Karta");
                            tabs.AddAttribute(85, "ChildContent", (RenderFragment)(map =>
                            {
                                map.AddMarkupContent(86, "<div class=\"col-12\"><div class=\"map-container\"><div id=\"recylingstationsmap\" class=\"googlemap content-fullheight\"></div></div></div>");
                            }));
                            tabs.CloseComponent();
                        }));
                        matched.CloseComponent();
                    }));
                    builder.AddAttribute(87, "Unmatched", (RenderFragment)(unmatched =>
                    {
                        unmatched.AddMarkupContent(88, "<div class=\"col-lg-8 col-12 col-md-8\"><div class=\"map-container\"><div id=\"recylingstationsmap\" class=\"googlemap\"></div></div></div>\n");
                        unmatched.OpenElement(89, "div");
                        unmatched.AddAttribute(90, "class", "col-lg-4 col-12 col-md-4");
                        unmatched.OpenElement(91, "div");
                        unmatched.AddAttribute(92, "class", "locationlist-container");
                        // The list container is captured only in this desktop branch; SetHoverItem
                        // passes it to JS so the list scrolls to the hovered station.
                        unmatched.AddElementReferenceCapture(93, value => referenceListContainer = value);
                        unmatched.OpenComponent<SearchInput>(94);
                        unmatched.AddAttribute(95, "Id", "stationsearch-desktop");
                        unmatched.AddAttribute(96, "AutoFilter", true);
                        unmatched.AddAttribute(97, "PlaceHolder", "Sök på stationsnamn eller ID");
                        unmatched.AddAttribute(98, "OnClear", EventCallback.Factory.Create<string>(this, DoClear));
                        unmatched.AddAttribute(99, "OnSubmit", EventCallback.Factory.Create<string>(this, DoSearch));
                        unmatched.CloseComponent();
                        unmatched.AddMarkupContent(100, "\n");
                        unmatched.OpenElement(101, "ul");
                        unmatched.AddAttribute(102, "class", "location-list");

                        foreach (var station in filteredLocations)
                        {
                            unmatched.OpenElement(103, "li");
                            unmatched.AddAttribute(104, "class", station.Id == FocusMarker ? "active" : "");
                            unmatched.OpenElement(105, "a");
                            // Hovering a row highlights the matching marker through the JS `maps`
                            // module, and leaving the row resets all icons.
                            unmatched.AddAttribute(106, "onmouseover", "maps.selectMarkerById('" + station.Id + "', true, false);");
                            unmatched.AddAttribute(107, "onmouseout", "maps.resetActiveIcons();");
                            unmatched.AddAttribute(108, "href", GetStationUrl(station));
                            unmatched.OpenElement(109, "div");
                            unmatched.AddAttribute(110, "class", "d-flex align-items-start justify-content-between");
                            unmatched.AddContent(111, station.Address);
                            unmatched.AddMarkupContent(112, "\n<i class=\"icon-arrow-dash-right\"></i>");
                            unmatched.CloseElement();
                            unmatched.AddMarkupContent(113, "\n");
                            unmatched.OpenElement(114, "div");
                            unmatched.AddAttribute(115, "class", "fraction-list-container");
                            unmatched.OpenElement(116, "ul");
                            unmatched.AddAttribute(117, "class", "fraction-list");

                            foreach (var fraction in station.Fractions)
                            {
                                unmatched.OpenElement(118, "li");
                                unmatched.OpenElement(119, "img");
                                unmatched.AddAttribute(120, "width", "40");
                                unmatched.AddAttribute(121, "height", "40");
                                unmatched.AddAttribute(122, "data-src", GetImage(fraction.Avftyp));
                                unmatched.AddAttribute(123, "alt", fraction.Avftyp);
                                unmatched.AddAttribute(124, "loading", "lazy");
                                unmatched.AddAttribute(125, "class", "lazyimage lazyload");
                                unmatched.CloseElement();
                                unmatched.CloseElement();
                            }

                            unmatched.CloseElement();
                            unmatched.CloseElement();
                            unmatched.CloseElement();
                            unmatched.CloseElement();
                        }

                        unmatched.CloseElement();
                        unmatched.CloseElement();
                        unmatched.CloseElement();
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Called from JS when a marker is clicked. The name must match the "SetSelectItem" string
        /// passed to maps.initMapRecycle.
        /// </summary>
        [JSInvokable]
        public async Task SetSelectItem(string id)
        {
            ActiveMarker = locations.FirstOrDefault(x => x.Id == id);
            // Unlike GetStationUrl, this URL is the station page URL followed by the Id alone,
            // with no slug.
            NavManager.NavigateTo(ViewModel.StationPage.Url + ActiveMarker.Id, false);
        }

        /// <summary>
        /// Called from JS when a marker is hovered. Despite its name, `index` is compared with
        /// station Ids during rendering. With `over` false, the highlight is cleared by setting
        /// FocusMarker to empty.
        /// </summary>
        [JSInvokable]
        public async Task SetHoverItem(string index, bool over)
        {
            FocusMarker = over ? index : string.Empty;
            // The component re-renders first so the active class is on the right item before the
            // list scrolls.
            this.StateHasChanged();

            await jsRuntime.InvokeVoidAsync("scrollParentToElement", referenceListContainer);
        }

        /// <summary>
        /// Subscribes before loading the stations, so state changes raised during loading also
        /// trigger a re-render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            RecyclingStationState.OnStateChange += OnStateChange;
            NavManager.LocationChanged += LocationChanged;
            await GetLocations();
            await base.OnInitializedAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The map is set up on the first render and again after any change that can replace
            // the map div.
            if (firstRender || _tabChanged)
            {
                await jsRuntime.InvokeVoidAsync("maps.loadScript");

                if (!ViewModel.CompactView)
                {
                    // In the full view, null is passed to the shared state's SetObject each time
                    // the map is set up.
                    RecyclingStationState.SetObject(null);                    
                }

                dotNetHelper?.Dispose();
                dotNetHelper = DotNetObjectReference.Create(this);
                _tabChanged = false;

                // The JS interop calls below run only when InfrastructureExtensions.WasmRequest()
                // is true.
                if (InfrastructureExtensions.WasmRequest())
                {
                    // The last two strings are the names of the [JSInvokable] methods that JS
                    // calls back, so renaming those methods breaks marker clicks and hovers.
                    await jsRuntime.InvokeVoidAsync("maps.initMapRecycle", dotNetHelper, locations, "recylingstationsmap", "SetSelectItem", "SetHoverItem", true);

                    // In compact view, the map starts focused on the current station: icons are
                    // reset, that marker is selected and the map zooms to level 14.
                    if (ViewModel.CompactView)
                    {
                        if (!string.IsNullOrEmpty(RecyclingStationState.ViewModel.CurrentStation?.Id))
                        {
                            await jsRuntime.InvokeVoidAsync("maps.resetActiveIcons");
                            await jsRuntime.InvokeVoidAsync("maps.selectMarkerById", RecyclingStationState.ViewModel.CurrentStation?.Id, true, true);
                            await jsRuntime.InvokeVoidAsync("maps.zoomToMarker", RecyclingStationState.ViewModel.CurrentStation?.Id, 14);
                        }
                    }
                }
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Builds a link such as Url "/stationer/", Id "12" and Slug "norra" giving
        /// "/stationer/12-norra". It returns an empty string when no station page is set or the
        /// station is null.
        /// </summary>
        private string GetStationUrl(RecyclingStationViewModel vm)
        {
            if (ViewModel.StationPage == null || vm == null)
            {
                return string.Empty;
            }

            return ViewModel.StationPage.Url + vm.Id + "-" + vm.Slug;
        }

        ElementReference referenceListContainer;
        /// <summary>
        /// Holds the Id of the station hovered on the map, or an empty string when none is hovered;
        /// rendering compares it with each station's Id.
        /// </summary>
        string FocusMarker = string.Empty;
        /// <summary>
        /// Holds every station that has coordinates, sorted by address; it stays null until the
        /// first load succeeds.
        /// </summary>
        List<RecyclingStationViewModel> locations;
        /// <summary>
        /// Holds the stations the list currently shows; after loading or clearing it points to the
        /// same list as `locations`.
        /// </summary>
        List<RecyclingStationViewModel> filteredLocations;
        RecyclingStationViewModel ActiveMarker;

        /// <summary>
        /// The address match ignores case, but the Id match does not: the term "a1" matches an Id
        /// of "A12" only if some address also contains "a1".
        /// </summary>
        private void DoSearch(string searchTerm)
        {
            filteredLocations = locations.Where(x => 
                x.Address.Contains(searchTerm, System.StringComparison.InvariantCultureIgnoreCase) ||
                x.Id.Contains(searchTerm)
                ).ToList();

            this.StateHasChanged();
        }

        /// <summary>
        /// Clearing reloads from the service with force set, rather than just resetting the filter,
        /// and the reload also sets `filteredLocations` back to the full list.
        /// </summary>
        private async Task DoClear()
        {
            await GetLocations(true);
            this.StateHasChanged();
        }

        private void TabChanged()
        {
            _tabChanged = true;
        }

        /// <summary>
        /// Loads only when nothing is loaded yet or when force is set, so repeated initialisation
        /// does not reload the data.
        /// </summary>
        private async Task GetLocations(bool force = false)
        {            
            if (locations == null || force)
            {
                bool isOfflineVisitor = false;
                if (InfrastructureExtensions.WasmRequest())
                {
                    isOfflineVisitor = await CookieService.GetOfflineConsent() == true;
                }
                await RecyclingStationService.LoadAll();

                // Stations missing either coordinate are dropped so that every listed station has
                // a map marker. If the state holds no stations, `locations` stays null and the
                // block renders empty.
                locations = RecyclingStationState.ViewModel?.Stations?.Where(x => x.Latitud != null && x.Longitud != null).OrderBy(x => x.Address).ToList();
                filteredLocations = locations;
            }            
        }

        /// <summary>
        /// Re-renders when the shared station state changes, but only when
        /// InfrastructureExtensions.WasmRequest() is true.
        /// </summary>
        private void OnStateChange()
        {
            if (InfrastructureExtensions.WasmRequest())
                this.StateHasChanged();
        }

        /// <summary>
        /// After navigation the map is set up again on the next render, even when the same
        /// component instance is reused.
        /// </summary>
        private void LocationChanged(object sender, LocationChangedEventArgs e)
        {
            _tabChanged = true;
        }

        /// <summary>
        /// Removes the handlers added in OnInitializedAsync, so the state container and
        /// NavigationManager no longer call into this component after it is removed.
        /// </summary>
        void IDisposable.Dispose()
        {
            NavManager.LocationChanged -= LocationChanged;
            RecyclingStationState.OnStateChange -= OnStateChange;
            dotNetHelper?.Dispose();
        }

        /// <summary>
        /// Maps a fraction code to an icon path. The code is upper-cased with the invariant culture
        /// first, so "textil" gives "/images/recyclingguide/fraktionssymboler/textil.svg". Any code
        /// not listed falls back to the "restavfall" icon.
        /// </summary>
        private string GetImage(string type)
        {
            string _type;

            switch (type.ToUpperInvariant())
            {
                case "FA":
                    _type = "farligtavfall";
                    break;
                case "BGLOF":
                    _type = "ofargadeglasforpackningar";
                    break;
                case "BGLFÄ":
                    _type = "fargadeglasforpackningar";
                    break;
                case "RETURPAPP":
                    _type = "papper";
                    break;
                case "BPLASTFÖRP":
                    _type = "plastforpackningar";
                    break;
                case "BMETFÖRP":
                    _type = "metallforpackningar";
                    break;
                case "BPAPPFÖRP":
                    _type = "pappersforpackningar";
                    break;
                case "SMÅBATTERI":
                    _type = "batterier";
                    break;
                case "TEXTIL":
                    _type = "textil";
                    break;
                default:
                    _type = "restavfall";
                    break;
            }

            return $"/images/recyclingguide/fraktionssymboler/{_type}.svg";
        }
    }
}

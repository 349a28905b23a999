/*
 * Loads recycling places through the API request service, keeps only those with coordinates and,
 * when a place type is set, only that type, sorts them by name, and derives the ordered legend
 * entries from the distinct types found. With no place type it renders a map beside a symbol
 * legend; otherwise a media query switches between list and map tabs on narrow screens and a map
 * beside a hover-linked list on wide ones. After every render it asks the JS side to load the map
 * script, and on first render, after a tab or layout switch, or when the place type differs from
 * the one last loaded, it reloads the locations and initializes the map with a .NET reference.
 * Through that reference the script calls SetSelectItem and SetHoverItem, which set the marker
 * shown in the info window and the highlighted list entry. CloseInfoWindow clears the marker and
 * resets the icons in JS.
 */
using BlazorPro.BlazorSize;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class RecyclingPlaceMap : ComponentBase, IDisposable
{
    /// <summary>
    /// None selects the map-and-legend layout and disables type filtering; any other value is
    /// compared, through ToString, with each location's RecyclePlaceType string.
    /// </summary>
    [Parameter] public RecyclePlaceType RecyclePlaceType { get; set; }
    [Inject] public IRecyclingGuideService RecyclingGuideService { get; set; }
    [Inject] protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }
    [Inject] protected IApiRequestService<ApiManagementType> RequestService { get; set; }
    [Inject] private ICookieService CookieService { get; set; }
    [Inject] public IJSRuntime jsRuntime { get; set; }
    /// <summary>
    /// Legend entries built in GetLocations; null until locations have loaded or when the response
    /// has no model.
    /// </summary>
    protected IList<RecyclePlaceTypeViewModel> PlaceTypeNames { get; set; }
    /// <summary>
    /// Replaced by a new reference each time the map is initialized, and handed to
    /// maps.initMapRecycle so the script can call the JSInvokable methods below.
    /// </summary>
    private DotNetObjectReference<RecyclingPlaceMap> dotNetHelper;
    /// <summary>
    /// Location whose info window is open; null means no info window is rendered.
    /// </summary>
    private RecyclingGuideMapLocation ActiveMarker;
    /// <summary>
    /// Value last reported by SetHoverItem, compared with location.Id in the wide list to mark the
    /// hovered entry; -1 means nothing is hovered.
    /// </summary>
    private int FocusMarker = -1;
    /// <summary>
    /// Place type the cached Locations were loaded for; null before the first load, and a mismatch
    /// with the parameter forces a reload and a new map.
    /// </summary>
    private RecyclePlaceType? CurrenPlaceType;
    /// <summary>
    /// Cached, filtered and name-sorted locations; null until loaded or when the response carried
    /// no model.
    /// </summary>
    protected RecyclingGuideMapLocation[] Locations;
    /// <summary>
    /// Set by TabChanged and consumed by the next OnAfterRenderAsync, which then initializes the
    /// map again, because the map div sits inside tab and media-query fragments and may be a new
    /// element after a switch.
    /// </summary>
    private bool _tabChanged;

    /// <summary>
    /// Sequence numbers are constants tied to each call site and are reused inside loops, as Blazor
    /// diffing expects; a structural change must keep them unique per site and increasing within
    /// the method.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "recyclingguidemap");
        // None layout: a map with an info-window overlay in the wide column, and the place-type
        // legend in the narrow one.
        if (RecyclePlaceType == RecyclePlaceType.None)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row row--margin");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-12 col-xl-9 col-lg-8");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "map__container");
            // All three layouts render a div with this id, but only one at a time, and it is the
            // id passed to maps.initMapRecycle.
            builder.AddMarkupContent(8, "<div id=\"recyclingguidemap\" class=\"googlemap content-fullheight\"></div>");
            if (ActiveMarker != null)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "id", "infoWindow");
                builder.AddAttribute(11, "class", "info-window");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "info-window-content");
                builder.OpenElement(14, "i");
                builder.AddAttribute(15, "class", "icon-close");
                builder.AddAttribute(16, "role", "button");
                builder.AddAttribute(17, "tabindex", "0");
                builder.AddAttribute(18, "aria-label", "Stäng");
                // The close icon runs CloseInfoWindow; since the callback targets this component,
                // Blazor re-renders afterwards, so the now-null ActiveMarker removes the window.
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseInfoWindow));
                builder.CloseElement();
                builder.AddMarkupContent(20, "\n                                ");
                builder.OpenElement(21, "h4");
                builder.AddContent(22, ActiveMarker.Name);
                builder.CloseElement();
                builder.AddMarkupContent(23, "\n                                ");
                builder.OpenElement(24, "p");
                builder.AddContent(25, ActiveMarker.PlaceName);
                builder.CloseElement();
                builder.AddMarkupContent(26, "\n                                ");
                builder.OpenElement(27, "ul");
                // One icon per sort type, with its path from GetImage; the path goes into
                // data-src, not src, so the browser does not fetch it by itself.
                foreach (var sortType in ActiveMarker.RecycleSortTypes)
                {
                    builder.OpenElement(28, "li");
                    builder.OpenElement(29, "img");
                    builder.AddAttribute(30, "width", "40");
                    builder.AddAttribute(31, "height", "40");
                    builder.AddAttribute(32, "data-src", GetImage(sortType.Value));
                    builder.AddAttribute(33, "alt", sortType.Name);
                    builder.AddAttribute(34, "class", "lazyimage lazyload");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(35, "\n            ");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col-12 col-xl-3 col-lg-4 info-pins");
            builder.AddMarkupContent(38, "<h3>Symbolförklaring</h3>");
            // Before locations load only the legend heading shows.
            if (PlaceTypeNames != null)
            {
                foreach (var placeType in PlaceTypeNames)
                {
                    builder.OpenElement(39, "p");
                    builder.OpenElement(40, "img");
                    builder.AddAttribute(41, "src", placeType.Icon);
                    builder.AddAttribute(42, "width", "40");
                    builder.AddAttribute(43, "height", "40");
                    builder.CloseElement();
                    builder.AddContent(44, " ");
                    builder.OpenElement(45, "a");
                    // Inline JS strings, not Blazor events; the interpolated name always comes
                    // from a PlaceTypeLookup key, so it is one of the fixed literals there.
                    builder.AddAttribute(46, "onmouseover", $"maps.hoverType('{placeType.Name}');");
                    builder.AddAttribute(47, "onmouseout", "maps.hoverType();");
                    builder.AddContent(48, placeType.Title);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // Filtered layout: MediaQuery picks the Matched fragment below 991.98px wide and
            // Unmatched otherwise.
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "row");
            builder.OpenComponent<MediaQuery>(51);
            builder.AddAttribute(52, "Media", "(max-width: 991.98px)");
            // A change in the match swaps which fragment holds the map div, so it flags a map
            // re-initialization just like a tab switch.
            builder.AddAttribute(53, "MatchesChanged", EventCallback.Factory.Create<bool>(this, () => TabChanged()));
            builder.AddAttribute(54, "Matched", (RenderFragment)(matchedBuilder =>
            {
                matchedBuilder.OpenComponent<Tabs>(55);
                matchedBuilder.AddAttribute(56, "CssClass", "area-view-tabs");
                matchedBuilder.AddAttribute(57, "NavTop", true);
                matchedBuilder.AddAttribute(58, "OnTabChanged", EventCallback.Factory.Create<Tab>(this, () => TabChanged()));
                matchedBuilder.AddAttribute(59, "ChildContent", (RenderFragment)(tabsBuilder =>
                {
                    tabsBuilder.OpenComponent<Tab>(60);
                    tabsBuilder.AddAttribute(61, "Text", "Lista");
                    // The list tab is the one open at first.
                    tabsBuilder.AddAttribute(62, "Active", true);
                    tabsBuilder.AddAttribute(63, "ChildContent", (RenderFragment)(listBuilder =>
                    {
                        listBuilder.OpenElement(64, "div");
                        listBuilder.AddAttribute(65, "class", "col-12");
                        listBuilder.OpenElement(66, "div");
                        listBuilder.AddAttribute(67, "class", "area__container");
                        listBuilder.OpenElement(68, "div");
                        listBuilder.AddAttribute(69, "class", "arealist");
                        listBuilder.AddMarkupContent(70, "<h2>Områden</h2>");
                        // The narrow list shows name, place and address as plain text, with no
                        // link to the map.
                        if (Locations != null)
                        {
                            foreach (var location in Locations)
                            {
                                listBuilder.OpenElement(71, "div");
                                listBuilder.AddAttribute(72, "class", "area__link");
                                listBuilder.OpenElement(73, "h4");
                                listBuilder.AddContent(74, location.Name);
                                listBuilder.CloseElement();
                                listBuilder.AddMarkupContent(75, "\n                                                    ");
                                listBuilder.OpenElement(76, "p");
                                listBuilder.AddAttribute(77, "class", "text-light");
                                listBuilder.AddContent(78, location.PlaceName);
                                listBuilder.AddMarkupContent(79, "<br>");
                                listBuilder.AddContent(80, location.Address);
                                listBuilder.CloseElement();
                                listBuilder.CloseElement();
                            }
                        }
                        listBuilder.CloseElement();
                        listBuilder.CloseElement();
                        listBuilder.CloseElement();
                    }));
                    tabsBuilder.CloseComponent();
                    tabsBuilder.AddMarkupContent(81, "\n                        ");
                    tabsBuilder.OpenComponent<Tab>(82);
                    tabsBuilder.AddAttribute(83, "Text", "Karta");
                    tabsBuilder.AddAttribute(84, "ChildContent", (RenderFragment)(mapBuilder =>
                    {
                        mapBuilder.OpenElement(85, "div");
                        mapBuilder.AddAttribute(86, "class", "col-12");
                        mapBuilder.OpenElement(87, "div");
                        mapBuilder.AddAttribute(88, "class", "map__container");
                        mapBuilder.AddMarkupContent(89, "<div id=\"recyclingguidemap\" class=\"googlemap content-fullheight\"></div>\n                                    ");
                        mapBuilder.OpenElement(90, "p");
                        // Shows the active marker's Id, or nothing when no marker is active.
                        mapBuilder.AddContent(91, ActiveMarker?.Id);
                        mapBuilder.CloseElement();
                        if (ActiveMarker != null)
                        {
                            mapBuilder.OpenElement(92, "div");
                            mapBuilder.AddAttribute(93, "id", "infoWindow");
                            mapBuilder.AddAttribute(94, "class", "info-window");
                            mapBuilder.OpenElement(95, "div");
                            mapBuilder.AddAttribute(96, "class", "info-window-content");
                            mapBuilder.OpenElement(97, "i");
                            mapBuilder.AddAttribute(98, "class", "icon-close");
                            mapBuilder.AddAttribute(99, "role", "button");
                            mapBuilder.AddAttribute(100, "tabindex", "0");
                            mapBuilder.AddAttribute(101, "aria-label", "Stäng");
                            mapBuilder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseInfoWindow));
                            mapBuilder.CloseElement();
                            mapBuilder.AddMarkupContent(103, "\n                                                ");
                            mapBuilder.OpenElement(104, "h4");
                            mapBuilder.AddContent(105, ActiveMarker.Name);
                            mapBuilder.CloseElement();
                            mapBuilder.AddMarkupContent(106, "\n                                                ");
                            mapBuilder.OpenElement(107, "p");
                            mapBuilder.AddContent(108, ActiveMarker.PlaceName);
                            mapBuilder.CloseElement();
                            mapBuilder.AddMarkupContent(109, "\n                                                ");
                            mapBuilder.OpenElement(110, "ul");
                            foreach (var sortType in ActiveMarker.RecycleSortTypes)
                            {
                                mapBuilder.OpenElement(111, "li");
                                mapBuilder.OpenElement(112, "img");
                                mapBuilder.AddAttribute(113, "width", "40");
                                mapBuilder.AddAttribute(114, "height", "40");
                                mapBuilder.AddAttribute(115, "data-src", GetImage(sortType.Value));
                                mapBuilder.AddAttribute(116, "alt", sortType.Name);
                                mapBuilder.AddAttribute(117, "loading", "lazy");
                                mapBuilder.AddAttribute(118, "class", "lazyimage lazyload");
                                mapBuilder.CloseElement();
                                mapBuilder.CloseElement();
                            }
                            mapBuilder.CloseElement();
                            mapBuilder.CloseElement();
                            mapBuilder.CloseElement();
                        }
                        mapBuilder.CloseElement();
                        mapBuilder.CloseElement();
                    }));
                    tabsBuilder.CloseComponent();
                }));
                matchedBuilder.CloseComponent();
            }));
            builder.AddAttribute(119, "Unmatched", (RenderFragment)(unmatchedBuilder =>
            {
                unmatchedBuilder.OpenElement(120, "div");
                unmatchedBuilder.AddAttribute(121, "class", "col-lg-8 col-12 col-md-8");
                unmatchedBuilder.OpenElement(122, "div");
                unmatchedBuilder.AddAttribute(123, "class", "map__container");
                unmatchedBuilder.AddMarkupContent(124, "<div id=\"recyclingguidemap\" class=\"content-fullheight googlemap\"></div>\n\n                            ");
                // On wide screens the info window is delegated to MapDialog, which receives the
                // marker and the close callback.
                unmatchedBuilder.OpenComponent<MapDialog>(125);
                unmatchedBuilder.AddAttribute(126, "ActiveMarker", ActiveMarker);
                unmatchedBuilder.AddAttribute(127, "CloseClick", EventCallback.Factory.Create(this, CloseInfoWindow));
                unmatchedBuilder.CloseComponent();
                unmatchedBuilder.CloseElement();
                unmatchedBuilder.CloseElement();
                unmatchedBuilder.AddMarkupContent(128, "\n                    ");
                unmatchedBuilder.OpenElement(129, "div");
                unmatchedBuilder.AddAttribute(130, "class", "col-lg-4 col-12 col-md-4");
                unmatchedBuilder.OpenElement(131, "div");
                unmatchedBuilder.AddAttribute(132, "class", "area__container");
                unmatchedBuilder.OpenElement(133, "div");
                unmatchedBuilder.AddAttribute(134, "class", "arealist");
                if (Locations != null)
                {
                    foreach (var location in Locations)
                    {
                        unmatchedBuilder.OpenElement(135, "div");
                        unmatchedBuilder.AddAttribute(136, "class", "area__link");
                        unmatchedBuilder.OpenElement(137, "a");
                        // Ids are interpolated as numbers into inline JS calls, so hovering and
                        // clicking drive the map script directly; the script reports back through
                        // SetHoverItem and SetSelectItem.
                        unmatchedBuilder.AddAttribute(138, "onmouseover", $"maps.hoverItem({location.Id});");
                        unmatchedBuilder.AddAttribute(139, "onmouseout", "maps.resetHoverIcons();");
                        unmatchedBuilder.AddAttribute(140, "onclick", $"maps.activeItem({location.Id});");
                        // An entry gets the active class when its Id equals the value last passed
                        // to SetHoverItem.
                        unmatchedBuilder.AddAttribute(141, "class", location.Id == FocusMarker ? "active" : "");
                        unmatchedBuilder.AddContent(142, location.Name);
                        unmatchedBuilder.CloseElement();
                        unmatchedBuilder.AddMarkupContent(143, "\n                                            ");
                        unmatchedBuilder.OpenElement(144, "span");
                        unmatchedBuilder.AddAttribute(145, "class", "text-light");
                        unmatchedBuilder.AddContent(146, location.PlaceName);
                        unmatchedBuilder.CloseElement();
                        unmatchedBuilder.CloseElement();
                    }
                }
                unmatchedBuilder.CloseElement();
                unmatchedBuilder.CloseElement();
                unmatchedBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
    
    /// <summary>
    /// Builds a lowercased icon path, e.g. "Glas" gives
    /// "/images/recyclingguide/fraktionssymboler/glas.svg"; a null value yields the file name
    /// ".svg".
    /// </summary>
    private string GetImage(string image)
    {
        return $"/images/recyclingguide/fraktionssymboler/{image?.ToLowerInvariant()}.svg";
    }

    /// <summary>
    /// Returns the cached array unless forceReload is true; a reload also rebuilds the legend and
    /// records which place type the cache belongs to.
    /// </summary>
    private async Task<RecyclingGuideMapLocation[]> GetLocations(bool forceReload)
    {
        if (Locations != null && !forceReload)
        {
            return Locations;
        }

        // Offline mode is requested only when WasmRequest is true and the cookie consent is true;
        // a null consent counts as false.
        var isOffline = InfrastructureExtensions.WasmRequest() && (await CookieService.GetOfflineConsent() ?? false);
        var locations = await RequestService.GetAsync<RecyclingGuideMapLocation[]>("api/RecyclingGuide/GetMap", isOffline);
        // Drops locations missing either coordinate, keeps all types for None or only the exact
        // ToString match otherwise, then sorts by Name; a null response or model leaves Locations
        // null.
        Locations = locations?.Model?.Where(x => x.Latitud != null && x.Longitud != null && (RecyclePlaceType == RecyclePlaceType.None ||
                                                                                             x.RecyclePlaceType == RecyclePlaceType.ToString()))
            ?.OrderBy(x => x.Name)?.ToArray();
        // Null locations give a null legend; otherwise each distinct type string is looked up
        // once.
        PlaceTypeNames = MapPlaceTypes(Locations?.Select(x => x.RecyclePlaceType)?.Distinct());
        // After this, the forceReload and forceRender checks see no mismatch until the parameter
        // changes again.
        CurrenPlaceType = RecyclePlaceType;
        return Locations;
    }

    /// <summary>
    /// Keys are the raw type strings carried by locations, matched case-sensitively by the default
    /// comparer; "medicin" and "mediciner" both map to the title "Mediciner" with sort order 5, and
    /// each keeps its own icon name.
    /// </summary>
    private static IDictionary<string, RecyclePlaceTypeViewModel> PlaceTypeLookup = new Dictionary<string, RecyclePlaceTypeViewModel>
    {
        { "station", new RecyclePlaceTypeViewModel("station", "Återvinningsstation", 1) },
        { "central", new RecyclePlaceTypeViewModel("central", "Återvinningscentral", 2) },
        { "rullande", new RecyclePlaceTypeViewModel("rullande", "Rullande återvinning", 3) },
        { "matfett", new RecyclePlaceTypeViewModel("matfett", "Matfett", 4) },
        { "medicin", new RecyclePlaceTypeViewModel("medicin", "Mediciner", 5) },
        { "mediciner", new RecyclePlaceTypeViewModel("mediciner", "Mediciner", 5) },
        { "gran", new RecyclePlaceTypeViewModel("gran", "Julgranar", 6) },
        { "textil", new RecyclePlaceTypeViewModel("textil", "Textilinsamling", 7) },
    };

    /// <summary>
    /// Keeps only known types and orders them by SortOrder, e.g. "central", "station" and an
    /// unlisted string give station (1) then central (2); null input returns null, and an empty
    /// input gives an empty list.
    /// </summary>
    private IList<RecyclePlaceTypeViewModel> MapPlaceTypes(IEnumerable<string> places)
    {
        if (places == null)
        {
            return null;
        }
        var items = new List<RecyclePlaceTypeViewModel>();
        foreach (var place in places)
        {
            if (PlaceTypeLookup.TryGetValue(place, out var value))
            {
                items.Add(value);
            }
        }
        return items.OrderBy(x => x.SortOrder).ToList();
    }

    protected class RecyclePlaceTypeViewModel
    {
        public RecyclePlaceTypeViewModel(string name, string title, int sortOrder)
        {
            Name = name;
            SortOrder = sortOrder;
            Title = title;
        }
        public string Name { get; set; }
        /// <summary>
        /// Derived from Name, e.g. "station" gives
        /// "/images/recyclingguide/pininfo/station_pin_info.svg".
        /// </summary>
        public string Icon => $"/images/recyclingguide/pininfo/{Name}_pin_info.svg";
        public string Title { get; set; }
        public int SortOrder { get; set; }
    }

    /// <summary>
    /// Subscribes to the shared state container so its changes re-render this component;
    /// CurrenPlaceType is always null on a new instance here, so the first load always fetches from
    /// the server.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        RecyclingGuideState.OnStateChange += OnStateChange;
        var forceReload = !CurrenPlaceType.HasValue || CurrenPlaceType.Value != RecyclePlaceType;
        await GetLocations(forceReload);
        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Clears the marker first so the re-render drops the info window; resetting the marker icons
    /// in JS happens only when WasmRequest is true.
    /// </summary>
    protected async Task CloseInfoWindow()
    {
        ActiveMarker = null;

        if (InfrastructureExtensions.WasmRequest())
        {
            await jsRuntime.InvokeVoidAsync("maps.resetActiveIcons");
        }
    }

    /// <summary>
    /// forceRender is true when the place type parameter differs from the one the cache was loaded
    /// for; maps.loadScript runs after every render regardless of WasmRequest.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        var forceRender = !CurrenPlaceType.HasValue || CurrenPlaceType.Value != RecyclePlaceType;
        await jsRuntime.InvokeVoidAsync("maps.loadScript");
        if (firstRender || _tabChanged || forceRender)
        {
            // The flag is cleared before any await, so one tab switch causes only one
            // re-initialization.
            _tabChanged = false;
            var locations = await GetLocations(forceRender);
            // A fresh reference per initialization goes with the new map instance.
            dotNetHelper?.Dispose();
            dotNetHelper = DotNetObjectReference.Create(this);
            if (InfrastructureExtensions.WasmRequest())
            {
                // Passes the method names as strings, so renaming SetSelectItem or SetHoverItem
                // requires changing them here too.
                await jsRuntime.InvokeVoidAsync("maps.initMapRecycle", dotNetHelper, locations, "recyclingguidemap", "SetSelectItem", "SetHoverItem");
            }
        }

        // After a forced reload CurrenPlaceType matches the parameter, so this extra render's own
        // after-render sees forceRender false and the cycle stops there.
        if (forceRender)
        {
            StateHasChanged();
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Only sets the flag; the re-render that reaches OnAfterRenderAsync comes from the
    /// EventCallback targeting this component.
    /// </summary>
    protected async Task TabChanged()
    {
        _tabChanged = true;
    }

    /// <summary>
    /// Called from the map script; it looks the Id up in the cached locations, and an unknown Id
    /// sets ActiveMarker to null, closing the info window. StateHasChanged is needed because
    /// JS-invoked calls do not re-render on their own.
    /// </summary>
    [JSInvokable]
    public async Task SetSelectItem(int id)
    {
        var locations = await GetLocations(false);
        ActiveMarker = locations?.FirstOrDefault(x => x.Id == id);
        StateHasChanged();
    }

    /// <summary>
    /// Stores the reported value while the pointer is over an item and -1 when it leaves, then
    /// re-renders so the wide list moves its active class.
    /// </summary>
    [JSInvokable]
    public async Task SetHoverItem(int index, bool over)
    {
        FocusMarker = over ? index : -1;
        StateHasChanged();
    }

    /// <summary>
    /// Handler for the state container's change event; it re-renders only when WasmRequest is true.
    /// </summary>
    private void OnStateChange()
    {
        if (InfrastructureExtensions.WasmRequest())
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

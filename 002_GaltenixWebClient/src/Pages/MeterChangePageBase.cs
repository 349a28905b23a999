/*
 * Shows meter replacement zones on a map and in summary text. It loads every zone through the API,
 * then starts the map through JavaScript on the first render in the browser, and again on window
 * resize and tab changes. The JavaScript map calls back through a DotNetObjectReference to report
 * the selected zone and search results, and both update the displayed state. Status codes 0, 1 and
 * 2 are planned, ongoing and completed, and meter type codes 0 to 2 index the lookup tables.
 * Dispose must run to detach the resize handler and release the JavaScript reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Properties;
using BlazorPro.BlazorSize;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Pages;

public class MeterChangePageBase : PageComponentBase<MeterChangePageViewModel>, IDisposable
{
    protected const string SearchPlaceHolder = "Sök på adress eller område";

    [Inject]
    ResizeListener? resizeListener { get; set; }
    protected bool ShowMap { get; set; }

    [Inject]
    protected IApiRequestService<ApiManagementType> RequestService { get; set; }

    /// <summary>
    /// The three flags decide which statuses FilterByStatus sends to the map, and all start on.
    /// </summary>
    protected bool ShowOngoing { get; set; } = true;
    protected bool ShowPlanned { get; set; } = true;
    protected bool ShowComplete { get; set; } = true;
    /// <summary>
    /// Message HTML shown after a search. It is rendered as markup, and SearchCallback fills it
    /// from the editor text.
    /// </summary>
    protected MarkupString? SearchStatusContent { get; set; }

    /// <summary>
    /// Meter type code to full label. MapMeterInfo indexes this with zone.type, so a type outside 0
    /// to 2 throws KeyNotFoundException.
    /// </summary>
    protected static IDictionary<int, string> MeterTypeLookup = new Dictionary<int, string>()
    {
        {0, "Elmätare" },
        {1, "Fjärrvärmemätare" },
        {2, "Vattenmätare" }
    };

    protected static IDictionary<int,string> MeterTypeLookupShort = new Dictionary<int, string>()
    {
        {0, "El" },
        {1, "Fjärrvärme" },
        {2, "Vatten" }
    };

    protected ZoneInfo? SelectedZone { get; set; }


    public class ZoneInfo
    {
        public string name { get; set; }
        public int status { get; set; }
        public string displayName { get; set; }
        public DateTime? start { get; set; }
        public DateTime? end { get; set; }
        public int total { get; set; }
        public int Completed { get; set; }
        public int type { get; set; }
    }


    /// <summary>
    /// Meter types offered at start; the first entry is the map type used before any tab change.
    /// </summary>
    protected int[] MeterTypes { get; } = new[]
    {
        0
    };

    /// <summary>
    /// All zones from the API, used for the overall totals; null when the request gave no model.
    /// </summary>
    protected List<ZoneInfo> TotalZone { get; set; }

    /// <summary>
    /// Swedish culture used by the number formatting. The space in the "# ###" patterns is a
    /// literal character, so 12345 becomes "12 345".
    /// </summary>
    protected System.Globalization.CultureInfo swedishCulture = new("sv-SE")
    {
        NumberFormat = new System.Globalization.NumberFormatInfo()
        {
            NumberDecimalSeparator = ",",
            NumberGroupSeparator = " "
        }
    };

    [Inject]
    public IJSRuntime? jsRuntime { get; set; }

    /// <summary>
    /// Created on first render and passed to the map script so it can call SetSelectItem; released
    /// in Dispose.
    /// </summary>
    private DotNetObjectReference<MeterChangePageBase>? dotNetHelper;

    /// <summary>
    /// Type of the map currently shown, so a resize rebuilds the same map. Null until InitMap first
    /// runs.
    /// </summary>
    private int? currentMeterType;

    /// <summary>
    /// Fetches zones before base initialization, then subscribes to resizes; Dispose removes that
    /// subscription.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        var result = await RequestService.GetAsync<List<ZoneInfo>>("api/MeterChange/GetAll");

        TotalZone = result?.Model;

        await base.OnInitializedAsync();

        resizeListener.OnResized += ResizeListener_OnResized;
    }

    protected async Task SetShowMap(bool show)
    {
        ShowMap = show;
    }

    protected string GetDateFormat(int status, DateTime? start)
    {
        return start == null ? "-" : start.Value.ToRealLocalMonthString();
    }

    /// <summary>
    /// Maps the checked flags to status codes (planned 0, ongoing 1, completed 2) and has the map
    /// show only those. Example: only planned and completed checked sends [0, 2].
    /// </summary>
    protected async Task FilterByStatus()
    {
        var statuses = new List<int>();
        if (ShowPlanned)
        {
            statuses.Add(0);
        }

        if (ShowOngoing)
        {
            statuses.Add(1);
        }

        if (ShowComplete)
        {
            statuses.Add(2);
        }

        await jsRuntime.InvokeVoidAsync("maps.filterGeoMap", "geogoogle-map", statuses);
    }

    public class SearchStatus
    {
        public string placeName { get; set; }
        public bool clear { get; set; }
        public bool unknown { get; set; }
    }

    /// <summary>
    /// Called from JavaScript when a zone is picked, or with null to clear. Picking a zone hides
    /// any search message, while clearing leaves it as it is. StateHasChanged is needed because the
    /// call comes from outside Blazor's event handling.
    /// </summary>
    [JSInvokable]
    public async Task SetSelectItem(ZoneInfo id)
    {
        Console.WriteLine($"SetSelectItem: {id?.name} {id?.total}  {id?.Completed}", id);

        if (id != null)
        {
            SearchStatusContent = null;
        }

        SelectedZone = id;

        StateHasChanged();
    }

    /// <summary>
    /// Callable from JavaScript with a search outcome. "clear" removes the message; otherwise an
    /// unknown place chooses the not-found text and a known one the outside-area text. The place
    /// name is HTML-encoded into the token because the result renders as raw markup.
    /// </summary>
    [JSInvokable]
    public async Task SearchCallback(SearchStatus status)
    {
        Console.WriteLine("SearchCallback", status);

        if (status.clear)
        {
            SearchStatusContent = null;
        }
        else
        {
            var containerContent =
                status.unknown ? ViewModel.SearchPlaceNotFoundText : ViewModel.SearchPlaceOutsideText;

            var h = containerContent.Value;


            SearchStatusContent = (MarkupString?)h.Replace("##plats##", System.Net.WebUtility.HtmlEncode(status.placeName));
        }

        StateHasChanged();
    }

    /// <summary>
    /// The map script load and height setup run on every render. Map creation runs only on the
    /// first render and only in the browser, with recording paused around a 500 ms wait before the
    /// map starts.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Load google maps script
        await jsRuntime!.InvokeVoidAsync("maps.loadScript");

        await jsRuntime.InvokeVoidAsync("fullheight.initHeight");

        Console.WriteLine($"[MC] OnAfterRenderAsync {firstRender}");

        if (firstRender)
        {
            dotNetHelper = DotNetObjectReference.Create(this);

            if (InfrastructureExtensions.WasmRequest())
            {
                {
                    await jsRuntime.InvokeVoidAsync("matomo.disableRecording");

                    Console.WriteLine("[MC] OnAfterRenderAsync delay..");

                    await Task.Delay(500);

                    Console.WriteLine("[MC] OnAfterRenderAsync go");

                    await InitMap(MeterTypes.First());
                    await jsRuntime.InvokeVoidAsync("matomo.enableRecording");
                }
            }
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// Records the type, then starts the map for that type's GeoJSON endpoint with a fixed zoom and
    /// centre. The callback name must match the JSInvokable SetSelectItem.
    /// </summary>
    private async Task InitMap(int type)
    {
        Console.WriteLine($"[MC] InitMap {type}");

        currentMeterType = type;

        var mapConfig = new
        {
            server = $"/api/meterchange/geojson/{type}",
            zoom = 11,
            lat = 59.19,
            lon = 17.48,
        };

        await jsRuntime!.InvokeVoidAsync("metermaps.initGeoMap", dotNetHelper, "geogoogle-map", mapConfig, "SetSelectItem");
    }

    /// <summary>
    /// An async void event handler, since the event cannot await. It reloads the script and, in the
    /// browser, rebuilds the map for the remembered type, or the first type when none has been
    /// shown. The media query result is only logged.
    /// </summary>
    private async void ResizeListener_OnResized(object? sender, BrowserWindowSize e)
    {
        var isSmallWindow = await resizeListener!.MatchMedia("(min-width: 576px)");

        Console.WriteLine($"[MC] ResizeListener_OnResized {e.Height} {isSmallWindow}", sender);

        await jsRuntime.InvokeVoidAsync("maps.loadScript");

        if (InfrastructureExtensions.WasmRequest())
        {
            await InitMap(currentMeterType ?? MeterTypes.First());
        }
    }

    /// <summary>
    /// A tab value that does not parse as an integer falls back to type 0. The selection is cleared
    /// before the map for the new type is built.
    /// </summary>
    public async Task TabChange(Tab tab)
    {
        Console.WriteLine("[MC] Tab Changed " + tab?.Value);
        var val = 0;
        if (!int.TryParse(tab.Value, out val))
        {
            val = 0;
        }

        await SetSelectItem(null);

        await InitMap(val);
    }

    /// <summary>
    /// Builds the info card for a zone from its status: 0 uses the planned texts, 1 the ongoing
    /// texts with "completed of total", and any other value the completed texts. Dates show "-"
    /// when missing.
    /// </summary>
    protected MeterInfo MapMeterInfo(ZoneInfo zone)
    {
        if (zone.status == 0)
        {
            var total = zone.total.ToString("# ###", swedishCulture);

            return new MeterInfo()
            {
                Header = ViewModel.PlannedHeader,
                Description = ViewModel.PlannedContentHtml,
                Name = zone.name,
                Icon = "icon-planned",
                PreHeader = MeterTypeLookup[zone.type],
                Status = "Planerad",
                Info = new()
                {
                    new("Planerad start:", GetDateFormat(zone.status, zone.start)),
                    new("Beräknas klart:", GetDateFormat(zone.status, zone.end)),
                    new("Antal byten:", $"{total} st")
                }
            };
        }

        if (zone.status == 1)
        {
            var total = zone.total.ToString("# ###", swedishCulture);
            var ok = zone.Completed.ToString("# ###", swedishCulture);

            return new MeterInfo()
            {
                Header = ViewModel.OngoingHeader,
                Description = ViewModel.OngoingContentHtml,
                Name = zone.name,
                Icon = "icon-ongoing",
                PreHeader = MeterTypeLookup[zone.type],
                Status = "Pågående",
                Info = new()
                {
                    new("Startade:", GetDateFormat(zone.status, zone.start)),
                    new("Beräknas klart:", GetDateFormat(zone.status, zone.end)),
                    new("Antal byten:", $"{ok} av {total} st")
                }
            };
        }
        else
        {
            var total = zone.total.ToString("# ###", swedishCulture);
            
            return new MeterInfo()
            {
                Header = ViewModel.CompletedHeader,
                Description = ViewModel.CompletedContentHtml,
                Name = zone.name,
                Icon = "icon-complete",
                PreHeader = MeterTypeLookup[zone.type],
                Status = "Avslutad",
                Info = new()
                {
                    new("Start:", GetDateFormat(zone.status, zone.start)),
                    new("Klart:", GetDateFormat(zone.status, zone.end)),
                    new("Antal byten:", $"{total} st")
                }
            };
        }
    }

    /// <summary>
    /// Sums completed and total counts over all zones; a null or empty list gives zero for both.
    /// The result is HTML with bold spans, for rendering as markup.
    /// </summary>
    protected string GetTotalInfo()
    {
        int completed = 0;
        int total = 0;
        if (TotalZone?.Any() == true)
        {
            foreach (var zone in TotalZone)
            {
                completed += zone.Completed;
                total += zone.total;
            }
        }

        var okString = completed.ToString("# ###", swedishCulture);
        var totalString = total.ToString("# ###", swedishCulture);

        return $"Hittills har vi bytt <span class=\"text-bold\">{okString}</span> av <span class=\"text-bold\">{totalString}</span> mätare";
    }

    public void Dispose()
    {
        resizeListener.OnResized -= ResizeListener_OnResized;
        dotNetHelper?.Dispose();
    }
}

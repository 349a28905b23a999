/*
 * Shows outage info and stats from the API and draws a map with KML layers through script calls.
 * Data is fetched at init and again after the first render, once the map script is loaded and the
 * element exists. Both steps run only in WebAssembly. Reload clears the map's KML layers first,
 * then fetches and redraws.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class OutageMapBase : ComponentBase
{
    [Parameter]
    public OutageBlockViewModel? ViewModel { get; set; }

    [Inject]
    public IJSRuntime jsRuntime { get; set; } = default!;

    [Inject]
    public IApiRequestService<ApiManagementType> RequestService { get; set; } = default!;

    public List<OutageStatsModel>? OutageStats { get; set; }

    public List<OutageInfoModel>? OutageInfo { get; set; }
    private List<string>? KmlUrls { get; set; }

    protected override async Task OnInitializedAsync()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            await GetData();
        }
        await base.OnInitializedAsync();
    }

    private async Task GetData()
    {
        // A null response or model leaves all three lists null.
        var data = await RequestService.GetAsync<OutageModel>("api/Outage/Get");
        OutageInfo = data?.Model?.Info;
        OutageStats = data?.Model?.Stats;
        KmlUrls = data?.Model?.KmlUrls;
    }
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && InfrastructureExtensions.WasmRequest())
        {
            await jsRuntime.InvokeVoidAsync("maps.loadScript");
            await GetData();
            await InitMap();

        }
    }
    private async Task InitMap()
    {
        var serie = new { number = 10, latitude = 59.130817046213316, longitude = 17.636454145410188 };
        await jsRuntime.InvokeVoidAsync("maps.initStaticMap", "outagemap", serie);

        // When no URLs were fetched, null is passed to the script.
        await jsRuntime.InvokeVoidAsync("maps.setKmlLayers", "outagemap", KmlUrls?.ToArray());
    }

    public async Task Reload()
    {
        await jsRuntime.InvokeVoidAsync("maps.clearKmlLayers", "outagemap");
        await GetData();
        await InitMap();
    }


    /// <summary>
    /// Any status not listed falls back to the same icon as Information.
    /// </summary>
    public static string GetStatusClass(InfoStatus status)
    {
        return status switch
        {
            InfoStatus.Complete => "icon-checkbox-small",
            InfoStatus.Information => "icon-speech-bubble-small",
            InfoStatus.Warning => "icon-warning-small",
            _ => "icon-speech-bubble-small",
        };
    }

}

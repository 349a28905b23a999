/*
 * Draws a map of a single location through script calls, sending latitude, longitude and name as a
 * JSON string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Text.Json;

namespace Galtenix.Web.Client.Components.Blocks;

public class GoogleMapComponentBase : ComponentBase
{
    [Inject]
    public IJSRuntime jsRuntime { get; set; } = default!;

    [Parameter]
    public double Latitude { get; set; } = new();
    [Parameter]
    public double Longitude { get; set; } = new();
    [Parameter]
    public string? Name { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

    }
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // This runs after every render, not only the first, so loading the script and starting the
        // map repeat on each re-render.
        await jsRuntime.InvokeVoidAsync("maps.loadScript");
        var serie = new { Latitude, Longitude, Name };
        // Default System.Text.Json options keep the property casing, which gives
        // {"Latitude":…,"Longitude":…,"Name":…}.
        var serialized = JsonSerializer.Serialize(serie);
        await jsRuntime.InvokeVoidAsync("maps.initSingleItemMap", serialized);

    }
}

/*
 * Shows property listings from a shared state container, either as an image list or as a table
 * with a map. On init the component subscribes to the container's change event and asks the
 * service to load, and each change re-renders only in WebAssembly. Switching to the table view
 * loads the map script and hands the state's places to script, and hover events highlight the
 * matching marker.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ObjektvisionBlockBase : ComponentBase, IDisposable
{
    [Inject]
    public ObjektvisionStateContainerService ObjektvisionState { get; set; } = default!;
    [Inject]
    private IObjektvisionService ObjektvisionService { get; set; } = default!;
    [Parameter]
    public ObjektvisionBlockViewModel? ViewModel { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The handler is attached before Load, so changes raised during loading are seen.
        ObjektvisionState.OnStateChange += StateChanged;
        await ObjektvisionService.Load();
        await base.OnInitializedAsync();
    }

    private void StateChanged()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            StateHasChanged();
        }
    }

    public void Dispose()
    {
        ObjektvisionState.OnStateChange -= StateChanged;
    }

    [Inject]
    private IJSRuntime _js { get; set; } = default!;
    protected bool ShowImageList = true;
    /// <summary>
    /// Each code is looked up in the constant table, codes not in the table are dropped, and the
    /// labels are sorted and joined with ", ".
    /// </summary>
    protected string GetTypes(List<string> types)
    {
        var keyValue = Constants.ObjektvisionTypesList;
        var list = new List<string>();

        foreach (var item in types)
        {
            if (keyValue.ContainsKey(item))
            {
                list.Add(keyValue[item]);
            }
        }
        list.Sort();
        return string.Join(", ", list);
    }
    /// <summary>
    /// Minimum 120 and usable 300 gives "120-300 kvm"; a minimum of 0 or equal to usable gives only
    /// the usable value with default formatting, such as "300 kvm".
    /// </summary>
    protected string GetArea(double minimum, double usable)
    {
        string area = usable.ToString();

        if (minimum > 0 && minimum != usable)
        {
            area = minimum.ToString("F0") + "-" + usable.ToString("F0");
        }

        return area + " kvm";
    }
    protected void SetImageListType()
    {
        ShowImageList = true;
    }
    protected async void OnMouseOver(string objectId)
    {
        await _js.InvokeVoidAsync("maps.highlightMarker", objectId, true);
    }
    protected async void OnMouseOut(string objectId)
    {
        await _js.InvokeVoidAsync("maps.highlightMarker", objectId, false);
    }
    protected async void SetTableListType()
    {
        ShowImageList = false;
        await _js.InvokeVoidAsync("maps.loadScript");
        var places = ObjektvisionState.ViewModel.Places;
        // The script must be loaded before this call; the element id and the two callback names
        // are passed to script as strings.
        await _js.InvokeVoidAsync("maps.initMapAppartments", places, "apartmentsmap", "SetSelectItem", "SetHoverItem", true);
    }
}

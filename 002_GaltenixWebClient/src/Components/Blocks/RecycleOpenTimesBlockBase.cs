/*
 * Shows recycle centre open times from a shared state container. On init it subscribes to the
 * container's change event and asks the service to load, and each change re-renders only in
 * WebAssembly.
 */
using System;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class RecycleOpenTimesBlockBase : ComponentBase, IDisposable
{
    [Parameter]
    public RecycleOpenTimesBlockViewModel? ViewModel { get; set; }

    [Inject]
    public OpenTimesStateContainerService OpenTimesState { get; set; } = default!;
    [Inject]
    private IOpenTimesService OpenTimesService { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        // The handler is attached before Load, so changes raised during loading are seen.
        OpenTimesState.OnStateChange += StateChanged;
        await OpenTimesService.Load();
        await base.OnInitializedAsync();
    }

    public void Dispose()
    {
        OpenTimesState.OnStateChange -= StateChanged;
    }

    private void StateChanged()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            StateHasChanged();
        }
    }
}

/*
 * Shows an offline notice bar while the offline state reports Offline. In the WebAssembly case,
 * startup may also refresh offline content. OnInitializedAsync subscribes to the offline state's
 * change event, and each change re-renders the bar, so it appears or disappears as the state
 * flips. Dispose removes that handler.
 */
using System;
using System.Threading.Tasks;
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components.Shared;

public class OfflineBanner : ComponentBase, IDisposable
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // A null state or view model counts as online: the == true comparison makes a null Offline
        // render nothing at all.
        if (OfflineState?.ViewModel?.Offline == true)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "container-xxl d-flex offline-banner d-print-none");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "col-12");
            __builder.OpenElement(6, "div");
            __builder.AddMarkupContent(7, "<i class=\"icon-offline\"></i> ");
            __builder.AddMarkupContent(8, "<b>Du är offline.</b> ");
            __builder.OpenElement(9, "span");
            __builder.AddAttribute(10, "class", "hide-mobile");
            __builder.AddMarkupContent(11, "\n                        Men du kan lugnt surfa vidare. Delar av sajten kan dock saknas och se annorlunda ut.\n");
            // The read-more anchor is emitted only for a non-empty URL taken from the global
            // state, so an unset link leaves just the text.
            if (!string.IsNullOrEmpty(State?.ViewModel?.OfflineInfoLink?.Url))
            {
                __builder.OpenElement(12, "a");
                __builder.AddAttribute(13, "href", State?.ViewModel?.OfflineInfoLink?.Url);
                __builder.AddMarkupContent(14, "Läs mer om offlineläge");
                __builder.CloseElement();
            }
            // Closes, innermost first, the span, the inner div, the column, the row and the outer
            // container.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
    [Inject]
    private OfflineStateContainerService OfflineState { get; set; }

    [Inject]
    public GlobalStateContainerService State { get; set; }

    [Inject]
    private ICookieService CookieService { get; set; }

    [Inject]
    public IJSRuntime JS { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Subscribing before the awaits below means a state change raised during the sync already
        // triggers a re-render.
        OfflineState.OnStateChange += OfflineStateChange;
        // The sync check runs only for WebAssembly requests, and only when the stored consent
        // compares equal to true.
        if (InfrastructureExtensions.WasmRequest())
            // Om det är via Wasm.
            if ((await CookieService.GetOfflineConsent()) == true)
            {
                var lastSynced = await CookieService.GetLastOfflineSync();
                // A missing sync time, or one more than 30 minutes old, triggers a sync. For
                // example, a sync 45 minutes ago gives 45 > 30 and syncs, while exactly 30 does
                // not. The subtraction assumes the stored time is UTC.
                if (lastSynced == null || (DateTime.UtcNow - lastSynced.Value).TotalMinutes > 30)
                {
                    await CookieService.SyncOfflineContent();
                }
            }

        base.OnInitialized();
    }

    private void OfflineStateChange()
    {
        StateHasChanged();
    }

    public void Dispose()
    {
        // Removes the handler added in OnInitializedAsync so the state service stops calling
        // StateHasChanged on this instance after it is disposed.
        OfflineState.OnStateChange -= OfflineStateChange;
    }

    protected override bool ShouldRender()
    {
        return base.ShouldRender();
    }
}

/*
 * Holds the selected title and text of an overview block's list. The selection returns to the
 * first item each time parameters are set, and the component scrolls to the block when a selection
 * asks for it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class OverviewBlockBase : ComponentBase
{
    [Parameter]
    public OverviewBlockViewModel? ViewModel { get; set; }
    [Parameter]
    public string? SelectedTitle { get; set; }
    [Parameter]
    public MarkupString SelectedText { get; set; }
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;
    /// <summary>
    /// Each instance gets a new GUID in "N" form (32 hex digits, no hyphens), which makes the
    /// element id "overviewblock-" plus id that the scroll call targets.
    /// </summary>
    protected string id = GetId();
    protected static string GetId() => Guid.NewGuid().ToString("N");
    /// <summary>
    /// This runs on every parameter set, so any user choice resets to the first item, without
    /// scrolling.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        var defultActiveContent = ViewModel!.ListItems?.FirstOrDefault();

        if (defultActiveContent != null)
        {
            await SetContent(defultActiveContent.Title, defultActiveContent.Text, false);
        }
        await base.OnParametersSetAsync();
    }

    private async Task ScrollToTop()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            await JsRuntime.InvokeVoidAsync("elementscroll.overIdScroll", "overviewblock-" + id, 100);
        }
    }

    /// <summary>
    /// No StateHasChanged is called here; when it is called from an event handler, Blazor
    /// re-renders afterwards.
    /// </summary>
    public async Task SetContent(string title, MarkupString text, bool scroll)
    {

        SelectedTitle = title;
        SelectedText = text;
        if (scroll)
        {
            await ScrollToTop();
        }
    }
}

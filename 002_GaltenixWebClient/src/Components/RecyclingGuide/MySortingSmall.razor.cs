/*
 * Renders a clickable icon that shows whether one recycle item is in the user's saved sorting
 * list, and toggles that membership when clicked. Each time parameters are set, it makes sure the
 * shared sorting state has been initialised through the sorting service. It then derives the
 * active flag by comparing ResultItem with each saved item. It subscribes to the shared state
 * container's change event so the component re-renders when that state raises it, and it
 * unsubscribes on dispose. A click flips the local flag first, so the CSS class changes on the
 * next render, and then hands the item to the sorting service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

/// <summary>
/// The component builds its markup by hand in BuildRenderTree and keeps no copy of the saved list,
/// only the derived isActive flag.
/// </summary>
public class MySortingSmall : ComponentBase, IDisposable
{
    /// <summary>
    /// The item whose saved state this icon shows and toggles; ToggleItem reads ResultItem.Id
    /// directly, so the parent must set it before any click.
    /// </summary>
    [Parameter]
    public RecycleItem ResultItem { get; set; } = null!;
    
    [Inject]
    public IMySortingService MySortingService { get; set; } = null!;

    [Inject]
    private IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;

    [Inject] protected MySortingStateContainerService MySortingState { get; set; } = null!;

    /// <summary>
    /// True when ResultItem matches a saved item; it is set from the shared state on each parameter
    /// set and flipped locally on click.
    /// </summary>
    bool isActive { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // With isActive false this gives "mysorting-small " with a trailing space; with true it
        // gives "mysorting-small active".
        builder.AddAttribute(1, "class", "mysorting-small " + activeClass);
        // The callback is created with this component as receiver, so Blazor re-renders this
        // component when the click has been handled.
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleItem));
        // Static icon markup inserted as is; it does not change with isActive, only the wrapping
        // div's class does.
        builder.AddMarkupContent(3, "<svg id=\"e3uvmMgPN5S1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" viewBox=\"0 0 51.2 55.1\" shape-rendering=\"geometricPrecision\" text-rendering=\"geometricPrecision\"><g><path id=\"e3uvmMgPN5S3\" d=\"M23.5,9.1v0C35.9,9.1,46,19.2,46,31.6v0C46,44,35.9,54.1,23.5,54.1v0C11.1,54.1,1,44.1,1,31.6v0C1,19.2,11.1,9.1,23.5,9.1Z\" fill=\"#f2f2f2\"></path><path d=\"M15.9,29h-3.3l-.8-1.8-3.5-1.9c-.7-.4-1-1.3-.6-2s1.3-1,2-.6v0v0L8.2,19l-4-1.5c-.8-.3-1.1-1.2-.9-1.9.2-.6.8-.9,1.4-1c.2,0,.4,0,.5.1l1.2.5-.4-.8c-.3-.7,0-1.6.8-2s1.6,0,2,.8l3,6.8.2-.5c.2-.6.8-1,1.4-1c.8,0,1.5.7,1.5,1.5c0,.2,0,.4-.1.5l-1.2,3.2v0v0L15.9,29v0Z\" fill=\"none\"></path><path d=\"M14.3,27l-1.8-4.1.2-.4v0c0,0,0,0,0,0l1.2-3.2c0-.1,0-.3,0-.4-.1-.1-.1-.2-.3-.3-.1,0-.1,0-.2,0-.2,0-.4.1-.5.3l-1.1,2.8-4-9c-.1-.2-.3-.3-.4-.3s-.1,0-.2,0c-.2.1-.3.3-.2.6l1.3,3-3.5-1.3c-.1,0-.1,0-.2,0-.2,0-.4.1-.5.3c0,.1,0,.3,0,.4.1.1.1.2.3.3l4.4,1.7l2.9,6.5-2.5-1.3c-.1,0-.2-.1-.2-.1-.2,0-.3.1-.4.3s0,.5.2.7l3.7,2.1.7,1.5h1.1m1.6.9h-3.3l-.8-1.8-3.5-1.9c-.7-.4-1-1.3-.6-2c.3-.5.8-.8,1.3-.8.2,0,.5.1.7.2v0L8.2,18l-4-1.5c-.4-.1-.7-.4-.8-.8-.2-.4-.2-.8,0-1.1.2-.6.8-1,1.4-1c.2,0,.4,0,.5.1l1.2.5-.4-.8c-.3-.7,0-1.6.8-2c.2-.1.4-.1.6-.1.6,0,1.1.3,1.4.9l3,6.8.2-.5c.2-.6.8-1,1.4-1c.2,0,.4,0,.5.1.4.1.7.4.8.8.2.4.2.8,0,1.1l-1.2,3.2c0,0,0,0,0,0s0,0,0,0L15.9,28Z\" transform=\"translate(0 0.1)\" fill=\"#222\"></path><rect width=\"28\" height=\"4\" rx=\"0\" ry=\"0\" transform=\"translate(7 28.1)\" fill=\"none\"></rect><path d=\"M8.4,31.2h25.3l-.5,13c0,3.1-2.9,5.7-6.4,5.7h-17.9L8.4,31.2Z\" fill=\"none\"></path><g><g><path d=\"M25.2,43.1c-1,1.2-2.5,1.9-4.1,1.9c0,0,0,0,0,0v0c-.1,0-.1,0-.2,0-2.3,0-4.3-1.7-4.7-4c.6.7,1.4,1.2,2.4,1.2h.3v-.9h-.2c-1.3-.2-2.3-1.2-2.5-2.5v-.2h-.9v.2c-.2,1.3-1.2,2.3-2.5,2.5h-.2v.9h.3c1-.1,1.9-.6,2.4-1.4.3,3,2.7,5.2,5.7,5.2.1,0,.1,0,.2,0c0,0,.1,0,.1,0c1.8,0,3.5-.8,4.7-2.3l.1-.1-.9-.5v0Z\" fill=\"#222\"></path><path d=\"M29.4,38.7c-1,.1-1.9.6-2.4,1.4-.3-2.8-2.8-5-5.6-5-.1,0-.2,0-.2,0-1.9,0-3.6.8-4.8,2.3l-.1.1.7.5.1-.1c1-1.2,2.4-1.9,4-1.9c0,0,.1,0,.1,0c.1,0,.1,0,.2,0c2.4,0,4.4,1.7,4.7,4-.6-.8-1.5-1.3-2.5-1.4h-.3v.9h.2c1.3.2,2.3,1.2,2.6,2.5v.2h.8v-.2c.2-1.3,1.2-2.3,2.5-2.5h.2v-.9l-.2.1Z\" fill=\"#222\"></path></g><g><path d=\"M35,32.1h-28v-4h28v4Zm-27-1h26v-2h-26v2Z\" fill=\"#222\"></path></g><path d=\"M8.9,48h1L9.5,32.2h23.2l-.5,12v0c0,2.6-2.4,4.7-5.4,4.7h-10.6v1h10.6c3.6,0,6.4-2.5,6.4-5.7l.5-13h-25.3L8.9,48Z\" fill=\"#222\"></path></g><g transform=\"translate(-623.102-607.219)\"><g id=\"e3uvmMgPN5S16_tr\" transform=\"translate(663.200012,618.350006) rotate(0)\"><path d=\"M663.2,607.2v22.3\" transform=\"translate(-663.200012,-618.350006)\" fill=\"none\" stroke=\"#222\"></path></g><g id=\"e3uvmMgPN5S17_tr\" transform=\"translate(663.149994,618.299988) rotate(0)\"><path id=\"e3uvmMgPN5S17\" d=\"M674.3,618.3h-22.3\" transform=\"translate(-663.149994,-618.299988)\" fill=\"none\" stroke=\"#222\"></path></g></g><g><polygon points=\"21.5,17 20.4,15.2 17,28.1 18.5,28.1\" fill=\"none\"></polygon><polygon points=\"33.6,18.5 31.8,19.6 29.5,28.1 31,28.1\" fill=\"none\"></polygon><polygon points=\"30.7,19.6 22.4,17.4 19.5,28.1 28.4,28.1\" fill=\"none\"></polygon><polygon points=\"22.2,16.3 31.3,18.7 33,17.7 21.2,14.5\" fill=\"none\"></polygon><path d=\"M19.9,13.1l-4,15h1l3.5-13l1,1.8-3,11.2h1l2.9-10.8l8.3,2.2L28.3,28h1l2.3-8.5l1.8-1.2L31,28.1h1l2.9-11-15-4Zm11.4,5.6l-9.1-2.4-1.1-1.8L33,17.7l-1.7,1Z\" fill=\"#222\"></path></g></g></svg>");
        builder.CloseElement();
    }

    protected override async Task OnParametersSetAsync()
    {
        // A null state or view model counts as not initialised, so Initial runs before SavedItems
        // is read below.
        if (MySortingState?.ViewModel?.Initialized != true)
            await MySortingService.Initial();

        // Comparing with true turns a null state, view model or SavedItems list into false, so the
        // icon starts inactive when there is nothing to compare with.
        isActive = MySortingState?.ViewModel?.SavedItems?.Any(item =>
        {
            return item.RecycleItemEquals(ResultItem);
        }) == true;

        // Removes any earlier subscription before adding it, so the handler is registered only once
        // however often the parameters change; it is removed again on dispose.
        MySortingState.OnStateChange -= MySortingStateStateChanged;
        MySortingState.OnStateChange += MySortingStateStateChanged;
        
        await base.OnParametersSetAsync();
    }

    private void MySortingStateStateChanged()
    {
        // This only re-renders; isActive is not recomputed here, so it keeps the value from the
        // last parameter set or click.
        StateHasChanged();
    }

    /// <summary>
    /// Blazor calls this when the component leaves the render tree; removing the handler stops the
    /// shared state from holding a reference to this instance and calling StateHasChanged on it.
    /// </summary>
    void IDisposable.Dispose()
    {
        MySortingState.OnStateChange -= MySortingStateStateChanged;
    }

    private string activeClass => !isActive ? "" : "active";

    private async Task ToggleItem()
    {
        // The flag flips before the service call, so the second argument, !isActive, is the state
        // the item had before the click: true means it was active.
        isActive = !isActive;
        Console.WriteLine($"[MySortingSmall] toggle {ResultItem.Id} {isActive}");
        await MySortingService.ToggleItem(ResultItem, !isActive);
    }
}

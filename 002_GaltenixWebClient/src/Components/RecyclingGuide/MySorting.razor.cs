/*
 * Renders a link with the number of saved sorting items and redraws it whenever the shared sorting
 * state container raises its change event. On initialization it subscribes to that event and then
 * calls the service's Initial only when the state's view model is missing or not marked
 * initialized. Rendering reads Total and Animate straight from the shared state, and Dispose
 * removes the handler again.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

/// <summary>
/// Link to the visitor's sorting list with the number of saved items; a click asks the page to
/// show the cart. With HideWhenEmpty it shows nothing while the list is empty.
/// </summary>
public class MySorting : ComponentBase, IDisposable
{
    [Parameter]
    public EventCallback<bool> ShowCart { get; set; }

    [Parameter]
    public bool HideWhenEmpty { get; set; } = true;

    [Inject]
    public IMySortingService MySortingService { get; set; } = null!;

    [Inject]
    protected MySortingStateContainerService MySortingState { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        // Subscribing before the load means a state change raised while Initial runs also redraws
        // this link.
        MySortingState.OnStateChange += MySortingStateChanged;
        if (MySortingState.ViewModel?.Initialized != true)
        {
            await MySortingService.Initial();
        }
    }

    private void MySortingStateChanged()
    {
        // The event may be raised outside the renderer's context, so StateHasChanged goes through
        // InvokeAsync; the returned task is discarded.
        _ = InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A missing view model counts as zero items, so with HideWhenEmpty (true by default)
        // nothing at all is rendered.
        var total = MySortingState.ViewModel?.Total ?? 0;
        if (HideWhenEmpty && total == 0)
        {
            return;
        }

        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", "#");
        builder.AddAttribute(2, "role", "button");
        builder.AddAttribute(3, "class", "mysorting" + (MySortingState.ViewModel?.Animate == true ? " animate" : string.Empty));
        // Preventing the default keeps the "#" href from changing the address; the click only
        // invokes ShowCart with true.
        builder.AddEventPreventDefaultAttribute(4, "onclick", true);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowCart.InvokeAsync(true)));
        builder.AddMarkupContent(6, "<i class=\"icon-mysorting\"></i>");
        builder.OpenElement(7, "span");
        builder.AddAttribute(8, "class", "mysorting__text");
        builder.AddContent(9, "Min sortering");
        builder.CloseElement();
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "mysorting__count");
        builder.AddContent(12, total);
        builder.CloseElement();
        builder.CloseElement();
    }

    public void Dispose()
    {
        // Removing the handler keeps the shared container from calling this component after it is
        // disposed.
        MySortingState.OnStateChange -= MySortingStateChanged;
    }
}

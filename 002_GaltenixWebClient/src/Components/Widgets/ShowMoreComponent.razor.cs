/*
 * Renders a centered button labelled "Visa fler" whose only job is to invoke UpdateSkipValue; the
 * parent decides what loading more means.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galtenix.Web.Client.Components.Widgets;

public class ShowMoreComponent : ComponentBase
{
    [Parameter]
    public EventCallback UpdateSkipValue { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "text-center");
        __builder.OpenElement(2, "button");
        __builder.AddAttribute(3, "class", "btn btn-secondary loadmore");
        // If UpdateSkipValue is unset, the click does nothing, since invoking an empty
        // EventCallback completes without calling anything.
        __builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateSkipValue.InvokeAsync()));
        __builder.AddContent(5, "Visa fler");
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

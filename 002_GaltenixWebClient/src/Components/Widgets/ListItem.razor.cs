/*
 * Renders one list entry as a div with the item's text, preceded by an h5 heading only when the
 * title is non-empty.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public class ListItem : ComponentBase
{
    [Parameter]
    public ListItemViewModel Item { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // Item is read without a null check, so a parent must always supply it.
        if (!string.IsNullOrEmpty(Item.Title))
        {
            __builder.OpenElement(1, "h5");
            __builder.AddContent(2, Item.Title);
            __builder.CloseElement();
        }
        __builder.OpenElement(3, "div");
        __builder.AddContent(4, Item.Text);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

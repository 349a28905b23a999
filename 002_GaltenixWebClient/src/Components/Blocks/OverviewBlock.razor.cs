/*
 * Renders an overview block with a header, text and a collapsible dropdown of list items. Choosing
 * an item calls SetContent with its title and its text as HTML. The dropdown label shows
 * SelectedTitle and the area below it shows SelectedText. Bootstrap's data-bs-toggle attributes
 * drive the collapse and reach the options panel through an id built from the block's id, so
 * several blocks on one page each toggle their own panel.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks;

public class OverviewBlock : OverviewBlockBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "overviewblock-" + id);
        __builder.AddAttribute(2, "class", "overviewblock bg-gray");
        __builder.OpenElement(3, "h2");
        __builder.AddContent(4, ViewModel.Header);
        __builder.CloseElement();
        __builder.AddMarkupContent(5, "\n    ");
        __builder.AddContent(6, ViewModel.Text);
        __builder.AddMarkupContent(7, "\n    ");
        __builder.OpenElement(8, "h3");
        __builder.AddAttribute(9, "class", "dropdownheading");
        __builder.AddContent(10, ViewModel.DropdownHeading);
        __builder.CloseElement();
        // Without ListItems neither the dropdown nor the content area is rendered, but the header,
        // text and dropdown heading still are.
        if (ViewModel.ListItems != null)
        {
            __builder.OpenElement(11, "div");
            __builder.AddAttribute(12, "class", "expandable-block overviewblock__select nobgcolor");
            __builder.OpenElement(13, "div");
            __builder.AddAttribute(14, "class", "toggleitem");
            // The href, the aria-controls value and the panel's id all use "Options-" plus id and
            // must stay equal, or the toggle opens nothing.
            __builder.AddAttribute(15, "href", "#Options-" + id);
            __builder.AddAttribute(16, "data-bs-toggle", "collapse");
            __builder.AddAttribute(17, "role", "button");
            __builder.AddAttribute(18, "aria-expanded", "false");
            __builder.AddAttribute(19, "aria-controls", "Options-" + id);
            __builder.OpenElement(20, "span");
            __builder.AddAttribute(21, "class", "text-light");
            __builder.AddContent(22, SelectedTitle);
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\n                <i class=\"icon-arrow-down\"></i>\n\n                ");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "collapse overviewblock__options expandable-block__content");
            __builder.AddAttribute(26, "id", "Options-" + id);
            foreach (ListItemViewModel listitem in ViewModel.ListItems)
            {
                // Wrapping the text as a MarkupString makes its HTML render unescaped. It is
                // declared inside the loop, so each click lambda captures its own item's text and
                // title.
                MarkupString text = (MarkupString)listitem.Text.ToString();
                __builder.OpenElement(27, "a");
                // The entry whose Title equals SelectedTitle is marked active; if several items
                // share that title, all of them are marked.
                __builder.AddAttribute(28, "class", (listitem.Title == SelectedTitle) ? "active" : "");
                __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(29, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::System.Threading.Tasks.Task>(() => SetContent(listitem.Title, text, true))));
                __builder.OpenElement(30, "span");
                __builder.AddContent(31, listitem.Title);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(32, "\n        ");
            __builder.OpenElement(33, "div");
            __builder.AddAttribute(34, "class", "overviewblock__content xhtml-component");
            __builder.AddContent(35, SelectedText);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}

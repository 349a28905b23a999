/*
 * Renders a horizontally scrolling bar of tab links. The page in TabLink comes first and each of
 * its children follows, and any entry marked Current gets the current class. Two arrow buttons
 * beside the list scroll it through JavaScript interop. After rendering, the component asks
 * browser scripts to bring the current entry into view and to set up scrolling and sticky
 * behavior. The element ids written here are the same strings passed to those scripts, so renaming
 * one means changing both.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared;

public class TabNav: ComponentBase
{
    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    [Parameter]
    public SimpleLinkItemViewModel TabLink { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "tabnav");
        __builder.AddAttribute(2, "class", "tab-nav-holder hide-left-nav d-print-none");

        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "bg-gray tab-nav");
        __builder.OpenElement(5, "nav");
        __builder.AddAttribute(6, "class", "container-xxl tab-nav-container");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "class", "list-holder");
        __builder.AddAttribute(9, "id", "tabnav-listholder");
        __builder.OpenElement(10, "ul");
        __builder.AddAttribute(11, "class", "row");

        __builder.OpenElement(12, "li");
        // The parent entry always carries the parent class, and current is appended only when
        // TabLink.Current is true.
        __builder.AddAttribute(13, "class", "parent  " + (TabLink.Current ? "current" : ""));
        __builder.OpenComponent<NavLink>(14);
        __builder.AddAttribute(15, "href", TabLink.Url);
        // NavLink receives its text as a ChildContent fragment, which reads TabLink when the
        // fragment runs.
        __builder.AddAttribute(16, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenElement(17, "span");
            childBuilder.AddContent(18, TabLink.PageName);
            childBuilder.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();

        // Children may be null, in which case only the parent entry is rendered.
        if (TabLink.Children != null)
        {
            foreach (var tabLink in TabLink.Children)
            {
                __builder.OpenElement(19, "li");
                __builder.AddAttribute(20, "class", tabLink.Current ? "current" : "");
                __builder.OpenComponent<NavLink>(21);
                __builder.AddAttribute(22, "href", tabLink.Url);
                // The lambda captures this iteration's tabLink, so each child link shows its own
                // PageName.
                __builder.AddAttribute(23, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.OpenElement(24, "span");
                    childBuilder.AddContent(25, tabLink.PageName);
                    childBuilder.CloseElement();
                }));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();

        __builder.AddMarkupContent(26, "\n    ");
        __builder.OpenElement(27, "div");
        __builder.AddAttribute(28, "class", "container-xxl overflow-holder");

        __builder.OpenElement(29, "div");
        __builder.AddAttribute(30, "role", "button");
        __builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ScrollLeft));
        __builder.AddAttribute(32, "class", "overflow-arrow-left overflow-arrow");
        __builder.AddMarkupContent(33, "<span class=\"icon-arrow-left\"></span>");
        __builder.CloseElement();

        __builder.AddMarkupContent(34, "\n        ");
        __builder.OpenElement(35, "div");
        __builder.AddAttribute(36, "role", "button");
        __builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ScrollRight));
        __builder.AddAttribute(38, "class", "overflow-arrow-right overflow-arrow");
        __builder.AddMarkupContent(39, "<span class=\"icon-arrow-right\"></span>");
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// The script calls run after render because they need the list elements to exist in the DOM.
    /// Scrolling to the current entry and attaching the scroll listener happen on the first render
    /// only. The sticky menu setup runs after every render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if(firstRender)
        {
            await JsRuntime.InvokeVoidAsync("elementscroll.scrollToElement", "tabnav-listholder", "current", true);
            await JsRuntime.InvokeVoidAsync("elementscroll.scrollingEvent", "tabnav-listholder", "tabnav");
        }

        await JsRuntime.InvokeVoidAsync("stickymenu.initTabNav");
    }

    private async Task ScrollRight()
    {
        // ScrollRight and ScrollLeft differ only in the boolean passed here, and both use a step
        // of 100.
        await JsRuntime.InvokeVoidAsync("elementscroll.scrollHorizontally", "tabnav-listholder", true, 100);
    }

    private async Task ScrollLeft()
    {
        await JsRuntime.InvokeVoidAsync("elementscroll.scrollHorizontally", "tabnav-listholder", false, 100);
    }
}

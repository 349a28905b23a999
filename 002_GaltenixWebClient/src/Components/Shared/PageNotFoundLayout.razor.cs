/*
 * Lays out the not-found page as the site header, the routed page body and the site footer, with
 * no state of its own.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Components.Shared;

public class PageNotFoundLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SiteHeader>(0);
        __builder.CloseComponent();
        __builder.AddMarkupContent(1, "\n\n");
        __builder.OpenComponent<BlazorPro.BlazorSize.MediaQueryList>(2);
        // Body is handed to MediaQueryList as its ChildContent, so the page content renders inside
        // that component rather than beside it.
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddContent(4, Body);
        }
        ));
        __builder.CloseComponent();
        __builder.AddMarkupContent(5, "\n\n    ");
        __builder.OpenComponent<SiteFooter>(6);
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}

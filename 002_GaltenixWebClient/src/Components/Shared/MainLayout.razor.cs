using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galtenix.Web.Client.Components.Shared;

/// <summary>
/// Default layout of content pages: the page's head tags, the site header, the page body and the
/// site footer. The body sits in a MediaQueryList, as in the other layouts.
/// </summary>
public class MainLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HeadContent>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(head =>
        {
            head.OpenComponent<HeadComponent>(2);
            head.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenComponent<SiteHeader>(3);
        builder.CloseComponent();
        builder.OpenComponent<MediaQueryList>(4);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(content => content.AddContent(6, Body)));
        builder.CloseComponent();
        builder.OpenComponent<SiteFooter>(7);
        builder.CloseComponent();
    }
}

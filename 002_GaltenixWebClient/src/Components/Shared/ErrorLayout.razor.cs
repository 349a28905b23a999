/*
 * Renders the page Body as the ChildContent of BlazorSize's MediaQueryList, which places the whole
 * page inside that component; OnInitialized only calls the base.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Shared;

public class ErrorLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MediaQueryList>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content => content.AddContent(2, Body)));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
}

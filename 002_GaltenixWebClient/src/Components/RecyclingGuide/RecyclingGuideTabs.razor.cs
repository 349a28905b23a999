/*
 * Renders a tab container whose content holds one labeled tab wrapping the recycling guide map,
 * followed by an area-maps component. The three parameters are set by the parent and forwarded
 * unchanged to that area-maps component, so this class adds only layout.
 */
using Microsoft.AspNetCore.Components;

using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class RecyclingGuideTabs : ComponentBase
{
    [Parameter]
    public RecycleCentralAreaMapsBlockViewModel AreaMapsViewModel { get; set; }

    [Parameter]
    public string TvetaHeading { get; set; }
    
    [Parameter]
    public string ReturenHeading { get; set; }

    /// <summary>
    /// The numbers 0 through 11 are the builder's sequence numbers, which Blazor uses to match
    /// frames between renders; they must stay fixed and unique within this method.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Tabs>(0);
        __builder.AddAttribute(1, "CssClass", "recycling-guide-tabs tab-area-container");
        __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Galtenix.Web.Client.Components.Shared.Tab>(3);
            __builder2.AddAttribute(4, "Text", "Södertälje");
            __builder2.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<RecyclingGuideMap>(6);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(7, "\n    ");
            // The area-maps component is a sibling of the Tab inside the Tabs content, not nested
            // within it.
            __builder2.OpenComponent<RecyclingGuideAreaMaps>(8);
            // TypeCheck returns its argument as is, so a null view model or heading is passed on
            // unchanged.
            __builder2.AddAttribute(9, "AreaMapsViewModel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(
                AreaMapsViewModel));
            __builder2.AddAttribute(10, "ReturenHeading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(
                ReturenHeading));
            __builder2.AddAttribute(11, "TvetaHeading", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(
                TvetaHeading));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}

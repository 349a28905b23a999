/*
 * Renders a recycling map block from its own ViewModel parameter. A null view model leaves just
 * the empty wrapper div. Otherwise the title is inserted as raw HTML and a RecyclingPlaceMap is
 * shown for the view model's RecyclePlaceType.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components.RecyclingGuide;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

/// <summary>
/// This block derives from ComponentBase directly, so the ViewModel parameter below is its only
/// input.
/// </summary>
public class RecycleMapsBlock : ComponentBase
{
    [Parameter]
    public RecycleMapsBlockViewModel ViewModel { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "recyclemapsblock");
        if (ViewModel != null)
        {
            __builder.OpenElement(2, "h2");
            __builder.AddContent(3, (MarkupString)ViewModel.Title);
            __builder.CloseElement();
            __builder.AddMarkupContent(4, "\n        ");
            __builder.OpenComponent<global::Galtenix.Web.Client.Components.RecyclingGuide.RecyclingPlaceMap>(5);
            // Only the place type is passed down; the map component receives nothing else from
            // this view model.
            __builder.AddAttribute(6, "RecyclePlaceType", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.RecyclingGuide.Models.RecyclePlaceType>(ViewModel.RecyclePlaceType));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
    }
}

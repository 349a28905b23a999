/*
 * Renders a titled wrapper that hosts the recycling area maps inside a Tabs component. The title
 * is inserted as raw HTML. RecyclingGuideAreaMaps receives the whole view model, the two heading
 * texts taken from it, and IsBlock set to true.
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

public class RecycleCentralAreaMapsBlock : RecycleCentralAreaMapsBlockBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "RecycleCentralAreamapsBlock");
        __builder.AddAttribute(2, "class", "recyclecentralareamapsblock");
        __builder.OpenElement(3, "h2");
        // ViewModel is dereferenced here and inside the child content without a null check, so
        // this block expects a view model on every render.
        __builder.AddContent(4, (MarkupString)ViewModel.Title);
        __builder.CloseElement();
        __builder.AddMarkupContent(5, "\n\n    ");
        __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Tabs>(6);
        __builder.AddAttribute(7, "CssClass", "recycling-guide-tabs tab-area-container");
        // The area maps are handed over as the ChildContent of Tabs, so they render wherever Tabs
        // places its child content, inside the container styled with the CssClass given above.
        __builder.AddAttribute(8, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            __builder2.OpenComponent<global::Galtenix.Web.Client.Components.RecyclingGuide.RecyclingGuideAreaMaps>(9);
            __builder2.AddAttribute(10, "IsBlock", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder2.AddAttribute(11, "AreaMapsViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.RecycleCentralAreaMapsBlockViewModel>(ViewModel));
            // The heading parameters ReturenHeading and TvetaHeading are filled from
            // MapReturenText and MapTvetaText of the same view model that is also passed whole as
            // AreaMapsViewModel.
            __builder2.AddAttribute(12, "ReturenHeading", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.MapReturenText));
            __builder2.AddAttribute(13, "TvetaHeading", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.MapTvetaText));
            __builder2.CloseComponent();
        }
        );
        __builder.CloseComponent();
        __builder.CloseElement();
    }
}

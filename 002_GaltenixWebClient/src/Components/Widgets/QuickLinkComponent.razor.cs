/*
 * Lays out a row of quick-link blocks inside nested full-width, container and grid divs, and
 * renders nothing when QuickLinks is null or empty. Each link gets its own column div, whose class
 * comes from its DisplayOption through GetCssClass. Inside that div an IconQuickLinkBlock receives
 * the link as SimpleViewModel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public class QuickLinkComponent : ComponentBase
{
    [Parameter]
    public IEnumerable<IconQuickLinkViewModel> QuickLinks { get; set; }

    [Parameter]
    public string BgClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // QuickLinks is enumerated here and again by the loop, so the sequence has to yield the
        // same items both times.
        if (QuickLinks != null && QuickLinks.Any())
        {
            __builder.OpenElement(0, "div");
            // A null BgClass just adds nothing between the fixed class names, since string
            // concatenation treats null as empty.
            __builder.AddAttribute(1, "class", "fullwidth-box fullwidth-box--tight " + BgClass + " d-print-none");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "container-xxl");
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row justify-content-center");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "col-12 col-sm-11 col-lg-12 col-xxl-11");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "row");
            foreach (IconQuickLinkViewModel quickLink in QuickLinks)
            {
                __builder.OpenElement(10, "div");
                __builder.AddAttribute(11, "class", GetCssClass(quickLink.DisplayOption));
                __builder.OpenComponent<Galtenix.Web.Client.Components.Blocks.IconQuickLinkBlock>(12);
                __builder.AddAttribute(13, "SimpleViewModel", RuntimeHelpers.TypeCheck(quickLink));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    private string GetCssClass(string displayOption)
    {
        // The class string comes from DisplayOptionHelper, which is given the option, the link
        // view model type, false and the column classes "col-6 col-md-4 col-lg-2 ".
        return DisplayOptionHelper.GetClassFromDisplayOption(displayOption, typeof(IconQuickLinkViewModel), false, "col-6 col-md-4 col-lg-2 ");
    }
}

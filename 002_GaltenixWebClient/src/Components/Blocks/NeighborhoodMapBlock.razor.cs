/*
 * Renders neighbourhoods as a map beside a list of links, with a separate layout for narrow
 * screens. A BlazorSize MediaQuery picks one of two fragments. Up to 767.98px wide, the Matched
 * fragment shows Lista and Karta toggles that switch MapView through SetView, and both panels stay
 * in the page with only one visible. Wider screens get the Unmatched fragment, with the map and
 * list side by side, where hovering a link highlights its pin through the JavaScript maps module.
 * Both layouts list neighbourhoods from NeighborhoodsState only once loading has finished.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NeighborhoodMapBlock : NeighborhoodMapBlockBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "neighborhoodmapblock neighborhoodmapblock__content");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<MediaQuery>(4);
            // The query matches below Bootstrap's md breakpoint, so wider screens take the
            // Unmatched layout.
            builder.AddAttribute(5, "Media", "(max-width: 767.98px)");
            builder.AddAttribute(6, "Matched", (RenderFragment)(mobileBuilder =>
            {
                mobileBuilder.OpenElement(7, "div");
                mobileBuilder.AddAttribute(8, "class", "col-12");
                mobileBuilder.OpenElement(9, "div");
                mobileBuilder.AddAttribute(10, "class", "area-view-buttons");
                mobileBuilder.OpenElement(11, "span");
                // The toggle for the current view gets text-bold; the other gets an empty extra
                // class.
                mobileBuilder.AddAttribute(12, "class", "view-button " + (MapView == NeighborhoodMapBlockViewEnum.List ? "text-bold" : ""));
                // Clicks go through EventCallback, so the component re-renders after SetView,
                // which updates the toggles and the hidden flags.
                mobileBuilder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetView(NeighborhoodMapBlockViewEnum.List)));
                mobileBuilder.AddContent(14, "Lista");
                mobileBuilder.CloseElement();
                mobileBuilder.AddMarkupContent(15, "\n                        ");
                mobileBuilder.OpenElement(16, "span");
                mobileBuilder.AddAttribute(17, "class", "view-button " + (MapView == NeighborhoodMapBlockViewEnum.Map ? "text-bold" : ""));
                mobileBuilder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetView(NeighborhoodMapBlockViewEnum.Map)));
                mobileBuilder.AddContent(19, "Karta");
                mobileBuilder.CloseElement();
                mobileBuilder.CloseElement();
                mobileBuilder.AddMarkupContent(20, "\n\n                    ");
                mobileBuilder.OpenElement(21, "div");
                mobileBuilder.AddAttribute(22, "class", "col-12");
                // Panels are hidden rather than left out, so the map element stays in the DOM
                // while the list is shown. Blazor omits the hidden attribute when the value is
                // false.
                mobileBuilder.AddAttribute(23, "hidden", MapView == NeighborhoodMapBlockViewEnum.Map);
                mobileBuilder.AddMarkupContent(24, "<h2>Områden A-Ö</h2>");
                // While Loading is true, no links are built and only the heading shows.
                if (!NeighborhoodsState.ViewModel.Loading)
                {
                    foreach (NeighborhoodListItem neighborhood in NeighborhoodsState.ViewModel.Neighborhoods)
                    {
                        mobileBuilder.OpenElement(25, "div");
                        mobileBuilder.AddAttribute(26, "class", "area__link");
                        mobileBuilder.OpenElement(27, "a");
                        mobileBuilder.AddAttribute(28, "href", neighborhood.Url);
                        mobileBuilder.AddContent(29, neighborhood.Title);
                        mobileBuilder.CloseElement();
                        mobileBuilder.CloseElement();
                    }
                }
                mobileBuilder.CloseElement();
                mobileBuilder.AddMarkupContent(30, "\n                    ");
                mobileBuilder.OpenElement(31, "div");
                mobileBuilder.AddAttribute(32, "class", "col-12");
                mobileBuilder.AddAttribute(33, "hidden", MapView != NeighborhoodMapBlockViewEnum.Map);
                // Both fragments use the element id neighborhoodMap; only one fragment is in the
                // page at a time, so the id stays unique.
                mobileBuilder.AddMarkupContent(34, "<div class=\"map__container\"><div id=\"neighborhoodMap\" class=\"googlemap\"></div></div>");
                mobileBuilder.CloseElement();
                mobileBuilder.CloseElement();
            }));
            builder.AddAttribute(35, "Unmatched", (RenderFragment)(desktopBuilder =>
            {
                // On large screens the map takes 10 of the 12 columns and on medium screens 8,
                // with the list taking the rest.
                desktopBuilder.AddMarkupContent(36, "<div class=\"col-lg-10 col-12 col-md-8\"><div class=\"map__container\"><div id=\"neighborhoodMap\" class=\"googlemap\"></div></div></div>\n                ");
                desktopBuilder.OpenElement(37, "div");
                desktopBuilder.AddAttribute(38, "class", "col-lg-2 col-12 col-md-4");
                desktopBuilder.OpenElement(39, "div");
                desktopBuilder.AddAttribute(40, "class", "area__container");
                desktopBuilder.AddMarkupContent(41, "<h2>Områden</h2>");
                if (!NeighborhoodsState.ViewModel.Loading)
                {
                    foreach (NeighborhoodListItem neighborhood in NeighborhoodsState.ViewModel.Neighborhoods)
                    {
                        desktopBuilder.OpenElement(42, "div");
                        desktopBuilder.AddAttribute(43, "class", "area__link");
                        desktopBuilder.OpenElement(44, "a");
                        desktopBuilder.AddAttribute(45, "href", neighborhood.Url);
                        // These are inline JavaScript handlers built as strings. For Id 7,
                        // mouseover runs "maps.setIcon(7, maps.icons.housing, true);" and mouseout
                        // runs the same call with false, so the pin highlight follows the pointer.
                        desktopBuilder.AddAttribute(46, "onmouseover", "maps.setIcon(" + neighborhood.Id.ToString() + ", maps.icons.housing, true);");
                        desktopBuilder.AddAttribute(47, "onmouseout", "maps.setIcon(" + neighborhood.Id.ToString() + ", maps.icons.housing, false);");
                        // The link whose Id equals ActivePin is marked active; the mobile list has
                        // no such marking and no hover handlers.
                        desktopBuilder.AddAttribute(48, "class", ActivePin == neighborhood.Id ? "active" : "");
                        desktopBuilder.AddContent(49, neighborhood.Title);
                        desktopBuilder.CloseElement();
                        desktopBuilder.CloseElement();
                    }
                }
                desktopBuilder.CloseElement();
                desktopBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

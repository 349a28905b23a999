/*
 * Renders an image carousel from Images: a row of indicator buttons, one slide per image, and
 * fixed previous and next controls. Interval and Ride from the base class go onto the outer div as
 * data-bs-interval and data-bs-ride. Every button steers the carousel through data-bs-target,
 * which points at the outer div's id. Indicators and slides are built in two passes over the same
 * Images sequence and are matched by position.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Extensions;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public  class ImageSlider : ImageSliderBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The id "image-carousel" is also written into each indicator and into both static
        // controls, so changing it means changing every target as well.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "image-carousel");
        __builder.AddAttribute(2, "class", "carousel image-slider slide");
        __builder.AddAttribute(3, "data-bs-interval", Interval);
        __builder.AddAttribute(4, "data-bs-ride", Ride);
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "carousel-indicators");
        foreach ( var (image, index) in Images.WithIndex())
        {
            __builder.OpenElement(7, "button");
            __builder.AddAttribute(8, "type", "button");
            __builder.AddAttribute(9, "data-bs-target", "#image-carousel");
            __builder.AddAttribute(10, "data-bs-slide-to", (object) index);
            // Only the entry at index 0 starts active, both here and in the slide loop, so the
            // first indicator and the first slide are shown together.
            __builder.AddAttribute(11, "class", index == 0 ? "active" : string.Empty);
            __builder.AddAttribute(12, "aria-current", "true");
            __builder.AddAttribute(13, "aria-label", "Slide " + index);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(14, "\n    ");
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "carousel-inner");
        foreach ( var (image, index) in Images.WithIndex())
        {
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", index == 0 ? "carousel-item active" : "carousel-item");
            __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Image>(19);
            // Each slide hands its image to the shared Image component at the same fixed 613 by
            // 460 size, with the d-block class.
            __builder.AddAttribute(20, "Img", (object) image);
            __builder.AddAttribute(21, "Width", "613");
            __builder.AddAttribute(22, "Height", "460");
            __builder.AddAttribute(23, "ImageClass", "d-block");
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\n    ");
        __builder.AddMarkupContent(25, "<button class=\"carousel-control-prev\" type=\"button\" data-bs-target=\"#image-carousel\" data-bs-slide=\"prev\"><i class=\"icon-arrow-left\" aria-hidden=\"true\"></i>\n        <span class=\"visually-hidden\">Previous</span></button>\n    ");
        __builder.AddMarkupContent(26, "<button class=\"carousel-control-next\" type=\"button\" data-bs-target=\"#image-carousel\" data-bs-slide=\"next\"><span class=\"icon-arrow-right\" aria-hidden=\"true\"></span>\n        <span class=\"visually-hidden\">Next</span></button>");
        __builder.CloseElement();
    }
}

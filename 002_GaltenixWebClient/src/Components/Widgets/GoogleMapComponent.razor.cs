/*
 * Renders fixed markup with nested row and column wrappers around an empty div with id
 * "google-map". The markup takes no parameters, so every instance renders that same element id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components.Blocks;

namespace Galtenix.Web.Client.Components.Widgets;

public class GoogleMapComponent : GoogleMapComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0,
            "<div class=\"row googlemapblock\"><div class=\"col-12\"><div class=\"map-container\">" +
            "<div id=\"google-map\" class=\"googlemap\"></div></div></div></div>");
    }
}

/*
 * Renders an info panel for the selected map location, or nothing at all while no location is set.
 * The panel shows the location name, a description built from its place name and address, and one
 * icon per sort type, whose image path comes from the sort type's value. A click on the close icon
 * goes straight to the parent through CloseClick, so the parent decides when ActiveMarker is
 * cleared and the panel disappears.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class MapDialog : ComponentBase
{
    [Parameter]
    public EventCallback CloseClick { get; set; }

    [Parameter]
    public RecyclingGuideMapLocation? ActiveMarker { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // With no marker not even the outer div is emitted, so GetDescription and the loops below
        // can rely on ActiveMarker being set.
        if (ActiveMarker == null)
            return;

        // Sequence numbers are fixed literals so the renderer can diff by source position; the
        // loop bodies below reuse the same numbers for every item.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "id", "infoWindow");
        __builder.AddAttribute(2, "class", "info-window");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "info-window-content");

        __builder.OpenElement(5, "i");
        __builder.AddAttribute(6, "class", "icon-close");
        __builder.AddAttribute(7, "role", "button");
        __builder.AddAttribute(8, "tabindex", "0");
        __builder.AddAttribute(9, "aria-label", "Stäng");
        __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseInfoWindow));
        __builder.CloseElement();

        __builder.AddMarkupContent(11, "\n            ");
        __builder.OpenElement(12, "h4");
        __builder.AddContent(13, ActiveMarker.Name);
        __builder.CloseElement();

        __builder.AddMarkupContent(14, "\n            ");
        __builder.OpenElement(15, "p");
        // Each line is followed by a br, the last one included; an empty array leaves the p
        // element empty.
        foreach (string line in GetDescription())
        {
            __builder.AddContent(16, line);
            __builder.AddMarkupContent(17, "<br>");
        }
        __builder.CloseElement();

        __builder.AddMarkupContent(18, "\n            ");
        __builder.OpenElement(19, "ul");
        foreach (var sortType in ActiveMarker.RecycleSortTypes)
        {
            __builder.OpenElement(20, "li");
            __builder.OpenElement(21, "img");
            // The URL is set as data-src, not src, so the browser does not fetch it from this
            // attribute on its own.
            __builder.AddAttribute(22, "data-src", GetImage(sortType.Value));
            __builder.AddAttribute(23, "width", "40");
            __builder.AddAttribute(24, "height", "40");
            __builder.AddAttribute(25, "alt", sortType.Name);
            __builder.AddAttribute(26, "title", sortType.Name);
            __builder.AddAttribute(27, "class", "lazyimage lazyload");
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Builds the description lines. The place name is added only when it differs from Name
    /// ignoring case, and the address only when it is non-empty. For example Name "Park", PlaceName
    /// "PARK" and Address "Main 1" give just ["Main 1"]. The null-forgiving access relies on
    /// BuildRenderTree having returned early for a null marker.
    /// </summary>
    private string[] GetDescription()
    {
        List<string> address = new();
        if (!ActiveMarker!.Name.Equals(ActiveMarker.PlaceName, StringComparison.InvariantCultureIgnoreCase))
            address.Add(ActiveMarker.PlaceName);
        if (!string.IsNullOrEmpty(ActiveMarker.Address))
            address.Add(ActiveMarker.Address);

        return address.ToArray();
    }

    private string GetImage(string image)
    {
        // The value is lower-cased with the invariant culture, so "Paper" maps to .../paper.svg; a
        // null value leaves the file name empty.
        return $"/images/recyclingguide/fraktionssymboler/{image?.ToLowerInvariant()}.svg";
    }

    private async Task CloseInfoWindow()
    {
        await CloseClick.InvokeAsync();
    }
}

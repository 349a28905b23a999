/*
 * Renders one meter-change zone as a panel: a joined pre-header, the zone name, a status line with
 * icon, an optional header, the description and a definition list of details. Both values come in
 * as parameters, and the page's PreHeader only adds to the meter's own. Without a MeterInfo
 * nothing renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.MeterInfo;

/// <summary>
/// Details of the selected meter-change zone: meter type and page pre-header, the zone's name and
/// status with its icon, the status text of the page, and the zone's dates and counts.
/// </summary>
public class MeterInfoPanel : ComponentBase
{
    [Parameter]
    public Galtenix.Web.Shared.ViewModels.Properties.MeterInfo MeterInfo { get; set; }

    [Parameter]
    public string PreHeader { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (MeterInfo == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "meterinfo");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "meterinfo__preheader text-sm");
        // Joins the meter's pre-header and the page's, skipping empty ones: "A" and "B" give "A
        // B", while null and "B" give "B". Two empties give an empty span.
        builder.AddContent(4, string.Join(" ", new[] { MeterInfo.PreHeader, PreHeader }.Where(x => !string.IsNullOrEmpty(x))));
        builder.CloseElement();
        builder.OpenElement(5, "h3");
        builder.AddAttribute(6, "class", "meterinfo__name");
        builder.AddContent(7, MeterInfo.Name);
        builder.CloseElement();
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "meterinfo__status");
        builder.OpenElement(10, "i");
        // Icon is the whole class value, so it must already be a full class name, unlike the
        // "icon-" prefixed names used elsewhere.
        builder.AddAttribute(11, "class", MeterInfo.Icon);
        builder.CloseElement();
        builder.OpenElement(12, "span");
        // Status is rendered as encoded text beside the icon.
        builder.AddContent(13, MeterInfo.Status);
        builder.CloseElement();
        builder.CloseElement();
        // The h4 appears only when the header has text.
        if (!string.IsNullOrEmpty(MeterInfo.Header))
        {
            builder.OpenElement(14, "h4");
            builder.AddContent(15, MeterInfo.Header);
            builder.CloseElement();
        }
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "meterinfo__description");
        // Description is added as encoded text, so any markup in it shows literally.
        builder.AddContent(18, MeterInfo.Description);
        builder.CloseElement();
        // Without Info no dl renders at all; an empty Info gives an empty dl.
        if (MeterInfo.Info != null)
        {
            builder.OpenElement(19, "dl");
            builder.AddAttribute(20, "class", "meterinfo__info");
            // Each entry's Key becomes a term and its Value the definition, in enumeration order.
            foreach (var info in MeterInfo.Info)
            {
                builder.OpenElement(21, "dt");
                builder.AddContent(22, info.Key);
                builder.CloseElement();
                builder.OpenElement(23, "dd");
                builder.AddContent(24, info.Value);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

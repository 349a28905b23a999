/*
 * Embeds a video as an iframe whose src comes from YoutubeLink in the base class, wrapped in a div
 * that is hidden when printing.
 */
using Microsoft.AspNetCore.Components;
using System.Web;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public class Youtube : YoutubeBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "video d-print-none");
        __builder.OpenElement(2, "iframe");
        __builder.AddAttribute(3, "src", YoutubeLink());
        __builder.AddAttribute(4, "frameborder", "0");
        // Passing only a name adds the attribute with the value true, so playsinline and
        // allowfullscreen render as bare flags.
        __builder.AddAttribute(5, "playsinline");
        __builder.AddAttribute(6, "allow", "encrypted-media");
        __builder.AddAttribute(7, "allowfullscreen");
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

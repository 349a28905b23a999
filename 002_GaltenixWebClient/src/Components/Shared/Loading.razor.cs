using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.Json.ContentArea;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Shared;

/// <summary>
/// A spinner shown while data loads. LoadingPage fills the page body; Item or Block marks the
/// place of a content area item that renders only in the browser.
/// </summary>
public class Loading : ComponentBase
{
    [Parameter]
    public bool LoadingPage { get; set; }

    [Parameter]
    public ContentAreaItem Item { get; set; }

    [Parameter]
    public BlockBaseViewModel Block { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", LoadingPage ? "loading loading-page" : "loading");
        var contentType = Item?.ContentType ?? Block?.ContentType?.LastOrDefault();
        if (contentType != null)
        {
            builder.AddAttribute(2, "data-content-type", contentType);
        }
        builder.AddMarkupContent(3, "<div class=\"spinner-border\" role=\"status\"><span class=\"visually-hidden\">Laddar...</span></div>");
        builder.CloseElement();
    }
}

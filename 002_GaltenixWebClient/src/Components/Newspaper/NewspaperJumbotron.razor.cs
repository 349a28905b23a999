/*
 * Renders the magazine cover's heading band inside the page grid: a full-width box, container, row
 * and content column. Header and ingress come from the NewspaperCover parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Newspaper;

namespace Galtenix.Web.Client.Components.Newspaper;

/// <summary>
/// The customer magazine's heading band: the cover's header and ingress.
/// </summary>
public class NewspaperJumbotron : ComponentBase
{
    [Parameter]
    public NewspaperCover NewspaperCover { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // No cover means no band at all.
        if (NewspaperCover == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "fullwidth-box jumbotron newspaper-jumbotron");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12 col-lg-8 jumbotron__content");
        builder.OpenElement(8, "h1");
        // Header is inserted as raw markup, so it may carry tags; null gives an empty h1, which
        // still renders.
        builder.AddContent(9, (MarkupString)(NewspaperCover.Header ?? string.Empty));
        builder.CloseElement();
        // The ingress paragraph is left out when empty; otherwise it too is inserted unencoded.
        if (!string.IsNullOrEmpty(NewspaperCover.Ingress))
        {
            builder.OpenElement(10, "p");
            builder.AddAttribute(11, "class", "text-lg");
            builder.AddContent(12, (MarkupString)NewspaperCover.Ingress);
            builder.CloseElement();
        }
        // Closes the column, row, container and band, matching the four opens above.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}

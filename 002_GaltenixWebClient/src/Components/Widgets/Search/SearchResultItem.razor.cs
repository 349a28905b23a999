/*
 * Renders one search hit as a link labelled with the title, a Breadcrumbs trail and an excerpt,
 * all read from ResultItem. ResultItem must be set, because its members are read without a null
 * check.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Components.Widgets.Search
{
    public class SearchResultItem : ComponentBase
    {
        [Parameter] public Galtenix.Web.Shared.Search.Models.ResultItem ResultItem { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "result-item");

            builder.OpenElement(2, "a");
            builder.AddAttribute(3, "class", "text-lg text-bold");
            builder.AddAttribute(4, "href", ResultItem.Url);
            // Title and Excerpt are passed as MarkupString, so any HTML tags they contain are
            // rendered as markup rather than shown as text.
            builder.AddContent(5, new MarkupString(ResultItem.Title));
            builder.CloseElement();
            builder.AddMarkupContent(6, "\n    ");

            builder.OpenComponent<Breadcrumbs>(7);
            builder.AddAttribute(8, "BreadCrumbLinks", ResultItem.BreadCrumbs);
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\n    ");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "excerpt");
            builder.AddContent(12, new MarkupString(ResultItem.Excerpt));
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}

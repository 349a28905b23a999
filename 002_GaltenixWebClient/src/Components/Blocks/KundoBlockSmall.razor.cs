/*
 * Renders a compact list of recent forum questions as links under a heading, followed by a fixed
 * link for asking a question and a link to ViewModel.ForumUrl. The heading falls back to a fixed
 * Swedish text when ViewModel.Header is null or empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class KundoBlockSmall : KundoBlockSmallBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // BackgroundColor is appended as a class on the wrapper; when it is null, the class
            // string only gains a trailing space.
            builder.AddAttribute(1, "class", "kundo-block-small " + ViewModel.BackgroundColor);
            builder.OpenElement(2, "h2");
            builder.AddContent(3, string.IsNullOrEmpty(ViewModel.Header) ? "Senaste frågorna från våra kunder" : ViewModel.Header);
            builder.CloseElement();
            // This if guards only the foreach below, so a null Questions list skips the question
            // links while the heading and both forum links still render.
            if (Questions != null)
            foreach (var question in Questions)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "link");
                builder.OpenElement(6, "a");
                builder.AddAttribute(7, "href", question.Url);
                builder.OpenElement(8, "p");
                builder.AddContent(9, question.Title);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.AddMarkupContent(10, "<a class=\"arrow-link\" href=\"https://kundforum.example/org/forum/create/\"><span class=\"arrow-link__text\"><span class=\"icon-arrow-dash-right\"></span>Ställ en egen fråga</span></a>\n    <br>\n    ");
            builder.OpenElement(11, "a");
            builder.AddAttribute(12, "class", "arrow-link");
            builder.AddAttribute(13, "href", ViewModel.ForumUrl);
            builder.AddMarkupContent(14, "<span class=\"arrow-link__text\"><span class=\"icon-arrow-dash-right\"></span>Alla frågor i kundforumet</span>");
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

/*
 * Renders a customer-forum block. It shows a header with a title, main content and two fixed forum
 * links, then, when Forums is non-null, a row with one column per forum listing that forum's
 * questions as expandable items. GetQuestionsClass() picks each column's width from the number of
 * forums so the columns share the row. Each question's expandable body shows its text, its answer
 * in bold and a link to the question's Url.
 */
using Blazored.LocalStorage;
using IndexedDB.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class KundoBlock : KundoBlockBase
    {
        /// <summary>
        /// Sequence numbers inside the loops repeat on every iteration; this is expected because
        /// they mark the same source position each time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "kundo-block");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "kundo-block__header");
            builder.OpenElement(4, "h2");
            // Title is inserted as raw HTML through MarkupString, while MainContent below is
            // encoded as text.
            builder.AddContent(5, (MarkupString)ViewModel.Title);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\n            ");
            builder.OpenElement(7, "p");
            builder.AddContent(8, ViewModel.MainContent);
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n            ");
            // Both forum links are fixed markup with hard-coded targets and wording; none of their
            // content comes from ViewModel.
            builder.AddMarkupContent(10, "<a class=\"arrow-link\" href=\"https://kundforum.example/org/forum/create/\"><span class=\"arrow-link__text\"><span class=\"icon-arrow-dash-right\"></span>Ställ en egen fråga</span></a>\n            <br>\n            ");
            builder.AddMarkupContent(11, "<a class=\"arrow-link\" href=\"https://kundforum.example/org/forum/\"><span class=\"arrow-link__text\"><span class=\"icon-arrow-dash-right\"></span>Alla frågor i kundforumet</span></a>");
            builder.CloseElement();

            // A null Forums skips the whole question row, while an empty Forums yields an empty
            // row with the kundoquestions id.
            if (Forums != null)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "row");
                builder.AddAttribute(14, "id", "kundoquestions");
                foreach (var forum in Forums)
                {
                    builder.OpenElement(15, "div");
                    // GetQuestionsClass() is called once per forum, and each call yields the same
                    // class for a given Forums.
                    builder.AddAttribute(16, "class", GetQuestionsClass());
                    builder.OpenElement(17, "h3");
                    builder.AddContent(18, forum.Title);
                    builder.CloseElement();
                    foreach (var question in forum.Questions)
                    {
                        builder.OpenComponent<ExpandableList>(19);
                        // The id is "filter_" plus the question Id; for example, Id 42 gives
                        // "filter_42". It is unique only if question Ids are unique across all
                        // forums.
                        builder.AddAttribute(20, "Id", "filter_" + question.Id.ToString());
                        builder.AddAttribute(21, "RenderAsSingleItem", true);
                        builder.AddAttribute(22, "IconText", "icon-arrow-down");
                        builder.AddAttribute(23, "Centered", false);
                        builder.AddAttribute(24, "BtnText", question.Title);
                        // The fragment captures the foreach variable question. Each foreach
                        // iteration has its own variable, so each fragment renders its own
                        // question whenever ExpandableList invokes it.
                        builder.AddAttribute(25, "ChildContent", (RenderFragment)(content =>
                        {
                            content.OpenElement(26, "p");
                            content.AddContent(27, question.Text);
                            content.CloseElement();
                            content.AddMarkupContent(28, "\n                            ");
                            content.OpenElement(29, "p");
                            content.OpenElement(30, "b");
                            content.AddContent(31, question.Answer);
                            content.CloseElement();
                            content.CloseElement();
                            content.AddMarkupContent(32, "\n                            ");
                            content.OpenElement(33, "a");
                            content.AddAttribute(34, "href", question.Url);
                            content.AddAttribute(35, "class", "readmore");
                            content.AddMarkupContent(36, "Läs mer");
                            content.CloseElement();
                        }));
                        builder.CloseComponent();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Picks the column class from Forums.Count(). One forum gives full width, two give half
        /// width each, and any other count, such as 3 or 5, gives a third width, so a fourth forum
        /// wraps onto a new line at md width. Forums must be non-null, which holds for the only
        /// call, inside the Forums != null block.
        /// </summary>
        public string GetQuestionsClass()
        {
            switch (Forums.Count())
            {
                case 1:
                    return "col-md-12 col-12 kundo-block__questions";
                case 2:
                    return "col-md-6 col-12 kundo-block__questions";
                default:
                    return "col-md-4 col-12 kundo-block__questions";
            }
        }
    }
}

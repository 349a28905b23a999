/*
 * Builds the article page's Blazor render tree by hand from its view model, which it reads through
 * three view-model types: the general page type, the content page type and the lower-content page
 * type. When the page carries an auth model, only a customer login component is rendered.
 * Otherwise a main element holds, in order, breadcrumbs, an optional header band with title and
 * ingress, an optional two-column content section and a bottom block area. Whether the header band
 * is rendered decides the CSS class given to the content section.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Pages;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class ArticlePage : ArticlePageBase
	{
        /// <summary>
        /// Renders nothing while ViewModel is null. Each call site uses its own fixed sequence
        /// number, which Blazor's diffing uses to match frames between renders, so the numbers must
        /// stay constant and unique within this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ViewModel == null)
            {
                return;
            }

            PageBaseViewModel page = ViewModel;
            ContentPageBaseViewModel content = ViewModel;
            LowerContentsPageBaseViewModel lowerContent = ViewModel;

            // With an auth model present the login component replaces the whole page, and the
            // early return means no main element is opened.
            if (page.AuthModel != null)
            {
                builder.OpenComponent<CustomerLogin>(0);
                builder.AddAttribute(1, "Model", page.AuthModel);
                builder.AddAttribute(2, "Page", page.Id);
                builder.CloseComponent();
                return;
            }

            // The "top-content" class is kept only when the header band below is rendered; the
            // else branch clears it so the content section gets no top offset.
            var contentClass = "top-content";

            builder.OpenElement(3, "main");
            builder.AddAttribute(4, "class", $"articlepage {GetChatClass()} {CookieClass}");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "container-xxl breadcrumbsholder");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "row");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-12");
            builder.OpenComponent<Breadcrumbs>(11);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The header band is shown when either the title or the text form of the ingress is
            // non-empty.
            if (!string.IsNullOrEmpty(content.Title) || !string.IsNullOrEmpty(content.Ingress.ToString()))
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "articlepage__header articlepage__header-bg fullwidth-box bg-gray");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "container-xxl");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "row");
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "col-sm-9 col-md-9 col-lg-8 col-xl-6");
                builder.OpenElement(20, "h1");
                // The title is wrapped in MarkupString, so any HTML it contains is rendered as
                // markup rather than escaped text.
                builder.AddContent(21, new MarkupString(content.Title));
                builder.CloseElement();
                builder.AddMarkupContent(22, "\n                            ");
                builder.OpenElement(23, "p");
                builder.AddAttribute(24, "class", "text-lg");
                builder.AddContent(25, content.Ingress);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                contentClass = "";
            }

            // The two-column section is emitted if any one of these five sources has something to
            // show. For example, a page with only items in LeftColumnContentArea still gets both
            // columns, and the right column then holds just the XHtml component and the share
            // modal.
            var hasContent = !string.IsNullOrEmpty(content.Header)
                || content.Content.HasValue
                || lowerContent.LeftContent.HasValue
                || !string.IsNullOrEmpty(content.LeftHeader)
                || !IEnumerableExtensions.IsNullOrEmpty(content.LeftColumnContentArea);

            if (hasContent)
            {
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", $"articlepage__content {contentClass} fullwidth-box share-content");
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "container-xxl");
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "row");

                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "col-12 col-lg-5 " + content._leftColumnClass);
                if (!string.IsNullOrEmpty(content.LeftHeader))
                {
                    builder.OpenElement(34, "h2");
                    builder.AddContent(35, content.LeftHeader);
                    builder.CloseElement();
                }
                builder.OpenComponent<XHtmlStringComponent>(36);
                builder.AddAttribute(37, "ViewModel", lowerContent.LeftContent);
                builder.CloseComponent();
                builder.AddMarkupContent(38, "\n                            ");
                builder.OpenComponent<ContentArea>(39);
                builder.AddAttribute(40, "Model", content.LeftColumnContentArea);
                builder.CloseComponent();
                builder.CloseElement();

                builder.AddMarkupContent(41, "\n                        ");

                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "col-12 offset-lg-1 col-lg-6 column-right " + content._rightColumnClass);
                // The right-column header becomes the h1 when there is no title, and an h2 when
                // there is a title.
                if (!string.IsNullOrEmpty(content.Header))
                {
                    if (string.IsNullOrEmpty(content.Title))
                    {
                        builder.OpenElement(44, "h1");
                        builder.AddContent(45, new MarkupString(content.Header));
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(46, "h2");
                        builder.AddContent(47, new MarkupString(content.Header));
                        builder.CloseElement();
                    }
                }
                builder.OpenComponent<XHtmlStringComponent>(48);
                builder.AddAttribute(49, "ViewModel", content.Content);
                builder.CloseComponent();
                builder.AddMarkupContent(50, "\n                            ");
                builder.OpenComponent<ShareModal>(51);
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // The bottom block area is always rendered inside main, even when neither the header
            // band nor the content section was emitted.
            builder.OpenComponent<ContentPageBottomBlockArea>(52);
            builder.AddAttribute(53, "ViewModel", lowerContent);
            builder.CloseComponent();

            // Closes the main element opened at sequence 3.
            builder.CloseElement();
        }
	}
}

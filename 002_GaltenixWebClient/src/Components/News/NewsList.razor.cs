/*
 * Renders a grid of news or press items and exposes a style class for the list while it is
 * loading. A null or empty item list renders nothing. Otherwise an outer block and a row wrap one
 * card per item. Each card holds an image area with an optional type label, and a text column with
 * a linked headline, a date and categories. ListType decides both whether the type label appears
 * and which loading class is chosen, while Loading only affects LoadingClass.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.News
{
    public class NewsList : ComponentBase
    {
        [Parameter]
        public bool Loading { get; set; }

        [Parameter]
        public string ListType { get; set; }

        [Parameter]
        public IEnumerable<NewsPressItem> ListItems { get; set; }

        [Parameter]
        public string CssClass { get; set; }

        /// <summary>
        /// Every element, attribute and component gets a fixed sequence number, and the same
        /// numbers repeat on every pass of the loop. The renderer matches output between renders by
        /// these numbers, so each number must stay with the same call, and every Open call must
        /// pair with a Close in nesting order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Even the outer block is skipped here.
            if(ListItems != null && ListItems.Any())
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "newslistblock");
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "newsitems row");

                foreach (var item in ListItems)
                {
                    __builder.OpenElement(4, "div");
                    // CssClass follows a space, so null gives "newsitem " and "wide" gives
                    // "newsitem wide".
                    __builder.AddAttribute(5, "class", "newsitem " + CssClass);
                    __builder.OpenElement(6, "div");

                    // A missing IVImage or an empty Url adds "noimage". Otherwise the class ends
                    // in a trailing space.
                    __builder.AddAttribute(7, "class", "newsitem__image " + (string.IsNullOrEmpty(item.IVImage?.Url) ? "noimage" : ""));

                    __builder.OpenComponent<Shared.Image>(8);
                    __builder.AddAttribute(9, "Width", "450");
                    __builder.AddAttribute(10, "Height", "300");
                    __builder.AddAttribute(11, "Img", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<ImageViewModel>(item.IVImage));
                    __builder.AddAttribute(12, "ImageClass", "");
                    __builder.CloseComponent();

                    // The label appears only when ListType is exactly "all", compared
                    // case-sensitively.
                    if (ListType == "all")
                    {
                        __builder.OpenElement(13, "div");
                        __builder.AddAttribute(14, "class", "newsitem__type");
                        __builder.OpenElement(15, "span");
                        __builder.AddAttribute(16, "class", "text-xs type");
                        __builder.OpenElement(17, "span");
                        __builder.AddAttribute(18, "class", "type-text");
                        __builder.AddContent(19, item.Type);
                        __builder.CloseElement();
                        // span
                        __builder.CloseElement();
                        // div
                        __builder.CloseElement();
                        // div
                    }

                    // Closes the image div after the optional label, so the label sits inside the
                    // image area.
                    __builder.CloseElement();

                    __builder.AddMarkupContent(20, "\n                    ");
                    __builder.OpenElement(21, "div");
                    __builder.AddAttribute(22, "class", "col newsitem__text");
                    __builder.OpenElement(23, "a");
                    __builder.AddAttribute(24, "class", "newsitem__link");
                    __builder.AddAttribute(25, "href", item.Url);
                    __builder.OpenElement(26, "span");
                    __builder.AddAttribute(27, "class", "text-lg");
                    __builder.OpenElement(28, "span");
                    __builder.AddAttribute(29, "class", "headline");
                    __builder.AddAttribute(30, "href", item.Url);
                    // Casting to MarkupString inserts Headline as HTML instead of escaped text.
                    // The date below is handled the same way, while Categories is added as plain
                    // text.
                    __builder.AddContent(31, (MarkupString)item.Headline);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(32, "\n                        ");
                    __builder.OpenElement(33, "span");
                    __builder.AddAttribute(34, "class", "text-light");
                    __builder.OpenElement(35, "span");
                    __builder.AddAttribute(36, "class", "text-xs");
                    __builder.OpenElement(37, "span");
                    __builder.AddAttribute(38, "class", "date");
                    __builder.AddContent(39, (MarkupString)item.DateString);
                    __builder.CloseElement();
                    __builder.OpenElement(40, "span");
                    __builder.AddAttribute(41, "class", "categories");
                    __builder.AddContent(42, item.Categories);
                    __builder.CloseElement();
                    // These four closes end the text-xs span, the text-light span, the text column
                    // and the item card.
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // Closes the row, then the outer newslistblock div.
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Denna returnerar endast class på newslist om innehållet laddas
        /// </summary>
        public string LoadingClass
        {
            get
            {
                // When Loading is false the class is empty whatever ListType holds.
                if(!Loading)
                    return string.Empty;
                // If ListType is "news" the result is "newslist--loading". Any other value,
                // including "all" or null, gives "newslist--loadingpress".
                return ListType == "news" ? "newslist--loading" : "newslist--loadingpress";
            }
        }
    }
}

/*
 * Renders a press release page as a hand-built Blazor render tree, with a static 404 block when no
 * press release is present. BuildRenderTree lays out the breadcrumb, a mobile-only heading, an
 * image column and a text column, and calls three private helpers twice each: once per column,
 * with different visibility classes. Each helper receives a starting sequence number and uses
 * fixed offsets from it, so every call site reserves a block of numbers. All of it reads the
 * PressRelease, ViewModel and ItemLoaded members of the base class.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class PressReleasePage : PressReleasePageBase
    {
        /// <summary>
        /// Fixed not-found page: a breadcrumb ending in 404, an image and a text column with a link
        /// back to "/". It is written out as a single raw markup frame, so none of it is encoded or
        /// diffed piece by piece.
        /// </summary>
        private const string NotFoundMarkup =
            "<main class=\"articlepage tabpage\"><div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12\"><nav aria-label=\"breadcrumb\" b-sgkd9xvfi7><ol class=\"breadcrumb\" b-sgkd9xvfi7><li class=\"breadcrumb-item\" b-sgkd9xvfi7><a href=\"/\" class=\"active\">Galtenix</a></li><li class=\"breadcrumb-item active\" aria-current=\"page\" b-sgkd9xvfi7>404</li></ol></nav></div></div></div>\n            <div class=\"articlepage__content top-content fullwidth-box\"><div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12 col-md-5\"><div><div><div class=\"media-block media-block__image\"><div class=\"media-block__container\"><div class=\"media-block__inner \"><img width=\"570\" height=\"322\" src=\"https://galtenix.azureedge.net//imagevault/publishedmedia/nix558fi3g6njrxh5p6i/Elsk-p.png\" alt class b-fqin08mai5></div></div></div></div></div></div>\n                        <div class=\"col-12 offset-md-1 col-md-6 column-right\"><h2>Hoppsan!</h2><div class=\"xhtml-component\"><p>Den h&auml;r sidan verkar ha f&ouml;rsvunnit. G&aring; tillbaka till startsidan.</p>\n                                <p class=\"arrow-link large\"><a href=\"/\">G&aring; till startsidan</a></p></div></div></div></div></div><div class=\"contentpagebottomarea\"></div></main>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Until the base class reports the item as loaded, the tree stays empty, so neither
            // the 404 block nor a half-filled page appears before the data arrives.
            if (!ItemLoaded)
            {
                return;
            }

            // A null PressRelease after loading is treated as not found.
            if (PressRelease == null)
            {
                builder.AddMarkupContent(0, NotFoundMarkup);
                return;
            }

            // Sequence numbers must stay constant for each source position. The helper calls
            // reserve these ranges: 41–49 for quotes, 50–53 for facts, 54–61 for links, and 78–86,
            // 87–90 and 91–98 for the second set. Any new frame needs a number outside those
            // ranges.
            builder.OpenElement(1, "main");
            builder.AddAttribute(2, "class", "pressreleasepage tabpage");

            builder.OpenComponent<BackLink>(3);
            builder.AddAttribute(4, "TabLink", ViewModel.TabLink);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\n            ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "container-xxl");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-12");
            builder.OpenComponent<Breadcrumbs>(12);
            builder.AddAttribute(13, "DynamicNode", PressRelease.Title);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(14, "\n            ");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "pressreleasepage__content fullwidth-box share-content");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "container-xxl");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row");

            // Title and SubHeader are rendered twice. This copy shows only below the md breakpoint
            // and sits above the image column, while the copy at 100 shows only from md upward,
            // inside the right column.
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col-12 d-block d-md-none");
            builder.OpenElement(23, "h1");
            builder.AddContent(24, PressRelease.Title);
            builder.CloseElement();
            builder.AddMarkupContent(25, "\n                            ");
            builder.OpenElement(26, "p");
            builder.AddAttribute(27, "class", "text-sm text-cl-light date");
            builder.AddContent(28, PressRelease.SubHeader);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(29, "\n                        ");

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-12 col-md-5");
            // The slider is used only when Images holds more than one entry. With exactly one
            // entry, or with Images null, the page falls back to the separate Image property, so a
            // single-item Images list paired with a null Image shows no picture. ToList gives the
            // slider a list built from the sequence.
            if (PressRelease.Images != null && PressRelease.Images.Count() > 1)
            {
                builder.OpenComponent<ImageSlider>(32);
                builder.AddAttribute(33, "Images", PressRelease.Images.ToList());
                builder.AddAttribute(34, "Manual", true);
                builder.CloseComponent();
            }
            else if (PressRelease.Image != null)
            {
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "pressnews_image");
                builder.OpenComponent<Image>(37);
                builder.AddAttribute(38, "Img", PressRelease.Image);
                builder.AddAttribute(39, "Width", "570");
                builder.AddAttribute(40, "Height", "625");
                builder.CloseComponent();
                builder.CloseElement();
            }
            // Quotes, facts and links are emitted in both columns. This set carries hide-mobile
            // and the set at 121 carries hide-nonmobile, so both copies are in the DOM and CSS
            // shows only one per viewport size.
            RenderQuotes(builder, 41, "hide-mobile");
            RenderFacts(builder, 50, "hide-mobile boxblock");
            RenderLinks(builder, 54, "hide-mobile boxblock linkblock");
            builder.CloseElement();
            builder.AddMarkupContent(62, "\n                        ");

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "col-12 col-md-6 offset-md-1");
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "d-none d-md-block");
            builder.OpenElement(67, "h1");
            builder.AddContent(68, PressRelease.Title);
            builder.CloseElement();
            builder.AddMarkupContent(69, "\n                                ");
            builder.OpenElement(70, "p");
            builder.AddAttribute(71, "class", "text-sm date");
            builder.AddContent(72, PressRelease.SubHeader);
            builder.CloseElement();
            builder.CloseElement();
            // Intro is skipped when null or empty. It is added as encoded text, whereas Body below
            // is cast to MarkupString and inserted as raw HTML.
            if (!string.IsNullOrEmpty(PressRelease.Intro))
            {
                builder.OpenElement(73, "p");
                builder.AddContent(74, PressRelease.Intro);
                builder.CloseElement();
            }
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "content");
            builder.AddContent(77, (MarkupString)PressRelease.Body);
            builder.CloseElement();
            RenderQuotes(builder, 78, "hide-nonmobile");
            RenderFacts(builder, 87, "hide-nonmobile boxblock");
            RenderLinks(builder, 91, "hide-nonmobile boxblock linkblock");
            // Company information appears only when non-empty and, like Body, is inserted as raw
            // HTML.
            if (!string.IsNullOrEmpty(PressRelease.CompanyInformation))
            {
                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "companyinformation bg-gray-light");
                builder.AddContent(101, (MarkupString)PressRelease.CompanyInformation);
                builder.CloseElement();
            }
            builder.OpenComponent<ShareModal>(102);
            builder.CloseComponent();
            // This closes the right column. The next three closes end the row, the container and
            // the content wrapper opened at 52–56, and their order must mirror those opens.
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(103, "\n            ");

            // The bottom block area receives the whole page ViewModel, not just the press release.
            builder.OpenComponent<LowerContentPageBottomBlockArea>(104);
            builder.AddAttribute(105, "ViewModel", ViewModel);
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// A null Quotes list renders nothing, and an empty list also renders nothing because the
        /// loop never runs. Each quote becomes a figure holding a blockquote and a caption of "- "
        /// followed by the Author. Every iteration reuses the same nine numbers (sequence to
        /// sequence+8); Blazor allows this inside loops, but without keys it matches entries by
        /// position.
        /// </summary>
        private void RenderQuotes(RenderTreeBuilder builder, int sequence, string cssClass)
        {
            if (PressRelease.Quotes == null)
            {
                return;
            }

            foreach (var quote in PressRelease.Quotes)
            {
                builder.OpenElement(sequence, "figure");
                builder.AddAttribute(sequence + 1, "class", cssClass);
                builder.OpenElement(sequence + 2, "blockquote");
                builder.OpenElement(sequence + 3, "p");
                builder.AddContent(sequence + 4, quote.Quote);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(sequence + 5, "\n                                        ");
                builder.OpenElement(sequence + 6, "figcaption");
                builder.AddContent(sequence + 7, "- ");
                builder.AddContent(sequence + 8, quote.Author);
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// When Facts is null or empty, nothing is rendered. Otherwise a fixed heading span is
        /// followed by Facts added as encoded text, so any tags inside Facts appear literally. The
        /// method uses four numbers, sequence to sequence+3.
        /// </summary>
        private void RenderFacts(RenderTreeBuilder builder, int sequence, string cssClass)
        {
            if (string.IsNullOrEmpty(PressRelease.Facts))
            {
                return;
            }

            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", cssClass);
            builder.AddMarkupContent(sequence + 2, "<span class=\"h2\">Snabbfakta</span>\n                                    ");
            builder.AddContent(sequence + 3, PressRelease.Facts);
            builder.CloseElement();
        }

        private void RenderLinks(RenderTreeBuilder builder, int sequence, string cssClass)
        {
            // A null or empty Links list renders no box at all, rather than a box holding only its
            // heading.
            if (PressRelease.Links == null || !PressRelease.Links.Any())
            {
                return;
            }

            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", cssClass);
            builder.AddMarkupContent(sequence + 2, "<span class=\"h2\">Dokument och länkar</span>");
            // Each link opens in a new tab and has an external-link icon span in front of its
            // PageName. Iterations reuse sequence+3 to sequence+7, so the whole block takes eight
            // numbers.
            foreach (var link in PressRelease.Links)
            {
                builder.OpenElement(sequence + 3, "a");
                builder.AddAttribute(sequence + 4, "href", link.Url);
                builder.AddAttribute(sequence + 5, "target", "_blank");
                builder.AddMarkupContent(sequence + 6, "<span class=\"icon icon-external-link\"></span> ");
                builder.AddContent(sequence + 7, link.PageName);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}

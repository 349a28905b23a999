/*
 * Renders a hero banner in one of three layouts, chosen by NewDesign and PageType. With NewDesign
 * set and PageType at its default, one content box nests the title, a media area, the search
 * widget and optional text. With NewDesign set and any other PageType, a media area and a search
 * box are emitted as two sibling elements with no title. Without NewDesign, a full-width container
 * holds a row with a full-width picture and overlay text, a text-and-search column beside a media
 * column, or a text-and-search column alone. Wherever a media area appears, it prefers an MP4
 * video, then the image allowed by HasMFImage(), then a YouTube embed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Components.Widgets.Search;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class JumbotronBlock : JumbotronBlockBase
    {
        /// <summary>
        /// Sequence numbers run from 0 to 138 across all three layouts without reuse, so Blazor's
        /// diff never matches a frame from one layout against a frame from another.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (NewDesign)
            {
                // PageType == default compares against the default value of its type, for example
                // 0 for an enum or number, or null for a reference type.
                if (PageType == default)
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", "jumbotron__content");
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "jumbotron__content__inner");
                    builder.OpenElement(4, "h1");
                    // Title is emitted as raw markup, not encoded text.
                    builder.AddContent(5, (MarkupString)ViewModel.Title);
                    builder.CloseElement();
                    builder.AddMarkupContent(6, "\n\n                ");
                    builder.OpenElement(7, "div");
                    // GetBlockClass() adds classes to the image box here and in the legacy
                    // two-column layout, but not in the other NewDesign layout.
                    builder.AddAttribute(8, "class", "jumbotron__image " + GetBlockClass());
                    // Only the first matching media source renders; if none matches, the image box
                    // stays empty but is still emitted.
                    if (!string.IsNullOrEmpty(ViewModel.Mp4VideoUrl))
                    {
                        builder.OpenElement(9, "video");
                        builder.AddAttribute(10, "class");
                        builder.AddAttribute(11, "src", ViewModel.Mp4VideoUrl);
                        builder.AddAttribute(12, "type", "video/mp4");
                        // The poster uses the IVImage Url, or an empty string when IVImage is
                        // null.
                        builder.AddAttribute(13, "poster", ViewModel.IVImage is not null ? ViewModel.IVImage.Url : "");
                        builder.AddAttribute(14, "controls");
                        builder.CloseElement();
                    }
                    else if (HasMFImage())
                    {
                        builder.OpenComponent<Image>(15);
                        builder.AddAttribute(16, "Img", ViewModel.IVImage);
                        builder.AddAttribute(17, "LazyLoading", false);
                        // The image is requested at 1050 by 680 with lazy loading off; the other
                        // NewDesign layout uses the same values.
                        builder.AddAttribute(18, "Width", "1050");
                        builder.AddAttribute(19, "Height", "680");
                        builder.CloseComponent();
                    }
                    else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
                    {
                        builder.OpenComponent<Youtube>(20);
                        builder.AddAttribute(21, "YoutubeUrl", ViewModel.YoutubeUrl);
                        builder.CloseComponent();
                    }
                    builder.CloseElement();
                    builder.AddMarkupContent(22, "\n                ");
                    builder.OpenElement(23, "div");
                    builder.AddAttribute(24, "class", "jumbotron__info");
                    // Both NewDesign layouts pass CommonSearchTerms to the search widget; neither
                    // legacy layout does.
                    builder.OpenComponent<JumbotronSearch>(25);
                    builder.AddAttribute(26, "SearchFacet", ViewModel.SearchFacet);
                    builder.AddAttribute(27, "CommonSearchTerms", ViewModel.CommonSearchTerms);
                    builder.AddAttribute(28, "SearchBorder", ViewModel.SearchBorder);
                    builder.AddAttribute(29, "SearchFacetId", ViewModel.SearchFacetId);
                    builder.CloseComponent();
                    builder.CloseElement();
                    // Text is converted to a string before the emptiness test, so the optional
                    // text box appears only when that string is non-empty. Text itself must be
                    // non-null here, or ToString() throws.
                    if (!string.IsNullOrEmpty(ViewModel.Text.ToString()))
                    {
                        builder.OpenElement(30, "div");
                        builder.AddAttribute(31, "class", "jumbotron__text overlay text-lg");
                        builder.AddContent(32, ViewModel.Text);
                        builder.CloseElement();
                    }
                    // Closes jumbotron__content__inner and then jumbotron__content, so the image
                    // box, info box and text box above all sit inside both.
                    builder.CloseElement();
                    builder.CloseElement();
                    // Returning here skips the other layouts and the three final CloseElement
                    // calls, which would otherwise close elements this branch never opened.
                    return;
                }

                // SearchBorder is read once into a local and passed to the search widget below;
                // the other layouts read it straight from ViewModel.
                var searchBorder = ViewModel.SearchBorder;
                // In this layout the image box gets neither GetBlockClass() classes nor
                // media-block wrappers around the media.
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "jumbotron__image");
                if (!string.IsNullOrEmpty(ViewModel.Mp4VideoUrl))
                {
                    builder.OpenElement(35, "video");
                    builder.AddAttribute(36, "class");
                    builder.AddAttribute(37, "src", ViewModel.Mp4VideoUrl);
                    builder.AddAttribute(38, "type", "video/mp4");
                    builder.AddAttribute(39, "poster", ViewModel.IVImage is not null ? ViewModel.IVImage.Url : "");
                    builder.AddAttribute(40, "controls");
                    builder.CloseElement();
                }
                else if (HasMFImage())
                {
                    builder.OpenComponent<Image>(41);
                    builder.AddAttribute(42, "Img", ViewModel.IVImage);
                    builder.AddAttribute(43, "LazyLoading", false);
                    builder.AddAttribute(44, "Width", "1050");
                    builder.AddAttribute(45, "Height", "680");
                    builder.CloseComponent();
                }
                else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
                {
                    builder.OpenComponent<Youtube>(46);
                    builder.AddAttribute(47, "YoutubeUrl", ViewModel.YoutubeUrl);
                    builder.CloseComponent();
                }
                // The image box is closed before the info box opens, so the two are siblings at
                // the top level of the component's output.
                builder.CloseElement();
                builder.OpenElement(48, "div");
                // When HasVideo() is true, d-lg-none hides the search box on large viewports;
                // otherwise the class string just ends in a space.
                builder.AddAttribute(49, "class", "jumbotron__info " + (HasVideo() ? "d-lg-none" : ""));
                builder.OpenComponent<JumbotronSearch>(50);
                builder.AddAttribute(51, "SearchFacet", ViewModel.SearchFacet);
                builder.AddAttribute(52, "CommonSearchTerms", ViewModel.CommonSearchTerms);
                builder.AddAttribute(53, "SearchBorder", searchBorder);
                builder.AddAttribute(54, "SearchFacetId", ViewModel.SearchFacetId);
                builder.CloseComponent();
                builder.CloseElement();
                // This layout ends with its two top-level elements and renders neither the title
                // nor the text.
                return;
            }

            // The three wrappers opened here (fullwidth-box, container-xxl, row) are closed by the
            // three calls at the end of the method, whichever of the three cases below runs.
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "fullwidth-box jumbotron " + ImageClass());
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "container-xxl");
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "row");
            // The three cases are checked in order: a full-width image when its Url is non-empty,
            // the two-column layout when HasImage() is true, and otherwise text and search alone.
            if (!string.IsNullOrEmpty(ViewModel.FullWidthImage?.Url))
            {
                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "jumbotron__fullwidhtimage");
                builder.OpenElement(63, "picture");
                builder.OpenElement(64, "source");
                // The picture serves FullWidthImage from 576px wide upward and falls back to the
                // Image component's FullWidthImageMobile below that; for example, a 400px phone
                // gets the mobile image.
                builder.AddAttribute(65, "media", "(min-width:576px)");
                builder.AddAttribute(66, "srcset", ViewModel.FullWidthImage.Url);
                builder.CloseElement();
                builder.AddMarkupContent(67, "\n                            ");
                builder.OpenComponent<Image>(68);
                builder.AddAttribute(69, "Img", ViewModel.FullWidthImageMobile);
                builder.AddAttribute(70, "LazyLoading", false);
                builder.AddAttribute(71, "Width", "1410");
                builder.AddAttribute(72, "Height", "538");
                builder.CloseComponent();
                builder.CloseElement();
                // Title and the Text string are concatenated before the test, so the overlay
                // appears if either is non-empty. For example, a null Title with an empty Text
                // gives "" and no overlay, while Title "A" alone is enough.
                if (!string.IsNullOrEmpty(ViewModel.Title + ViewModel.Text.ToString()))
                {
                    builder.OpenElement(73, "div");
                    // DarkText adds the darktext class to the overlay; when false, only a trailing
                    // space is added.
                    builder.AddAttribute(74, "class", "jumbotron__content " + (ViewModel.DarkText ? "darktext" : ""));
                    builder.OpenElement(75, "div");
                    builder.AddAttribute(76, "class", "jumbotron__content__inner");
                    builder.OpenElement(77, "h1");
                    builder.AddContent(78, (MarkupString)ViewModel.Title);
                    builder.CloseElement();
                    builder.AddMarkupContent(79, "\n          ");
                    builder.OpenElement(80, "p");
                    builder.AddAttribute(81, "class", "text-lg");
                    builder.AddContent(82, ViewModel.Text);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // Closes jumbotron__fullwidhtimage. This variant renders no search widget.
                builder.CloseElement();
            }
            else if (HasImage())
            {
                builder.OpenElement(83, "div");
                // col-lg-5 here, plus offset-lg-1 and col-lg-6 on the image column, fill the row's
                // twelve grid columns on large viewports.
                builder.AddAttribute(84, "class", "col-lg-5");
                builder.OpenElement(85, "div");
                builder.AddAttribute(86, "class", "jumbotron__content");
                builder.OpenElement(87, "div");
                builder.AddAttribute(88, "class", "jumbotron__content__inner");
                builder.OpenElement(89, "h1");
                builder.AddContent(90, (MarkupString)ViewModel.Title);
                builder.CloseElement();
                builder.AddMarkupContent(91, "\n                                ");
                builder.OpenElement(92, "p");
                builder.AddAttribute(93, "class", "text-lg");
                builder.AddContent(94, ViewModel.Text);
                builder.CloseElement();
                builder.AddMarkupContent(95, "\n\n                                ");
                builder.OpenComponent<JumbotronSearch>(96);
                builder.AddAttribute(97, "SearchFacet", ViewModel.SearchFacet);
                builder.AddAttribute(98, "SearchBorder", ViewModel.SearchBorder);
                builder.AddAttribute(99, "SearchFacetId", ViewModel.SearchFacetId);
                builder.CloseComponent();
                // These three closes end content__inner, jumbotron__content and the col-lg-5
                // column, in that order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(100, "div");
                // d-print-none keeps the whole image column out of printed output.
                builder.AddAttribute(101, "class", "col-12 offset-lg-1 col-lg-6 image-col d-print-none");
                builder.OpenElement(102, "div");
                builder.AddAttribute(103, "class", "jumbotron__image " + GetBlockClass());
                builder.OpenElement(104, "div");
                builder.AddAttribute(105, "class", "media-block__container");
                builder.OpenElement(106, "div");
                builder.AddAttribute(107, "class", "media-block__inner " + ViewModel.ImageColor);
                if (!string.IsNullOrEmpty(ViewModel.Mp4VideoUrl))
                {
                    builder.OpenElement(108, "video");
                    builder.AddAttribute(109, "class");
                    builder.AddAttribute(110, "src", ViewModel.Mp4VideoUrl);
                    builder.AddAttribute(111, "type", "video/mp4");
                    builder.AddAttribute(112, "poster", ViewModel.IVImage is not null ? ViewModel.IVImage.Url : "");
                    builder.AddAttribute(113, "controls");
                    builder.CloseElement();
                }
                else if (HasMFImage())
                {
                    builder.OpenComponent<Image>(114);
                    builder.AddAttribute(115, "Img", ViewModel.IVImage);
                    builder.AddAttribute(116, "LazyLoading", false);
                    // This image is smaller, at 810 by 532, than in the NewDesign layouts and
                    // takes TeaserColor as its class.
                    builder.AddAttribute(117, "Width", "810");
                    builder.AddAttribute(118, "Height", "532");
                    builder.AddAttribute(119, "ImageClass", ViewModel.TeaserColor);
                    builder.CloseComponent();
                }
                else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
                {
                    builder.OpenComponent<Youtube>(120);
                    builder.AddAttribute(121, "YoutubeUrl", ViewModel.YoutubeUrl);
                    builder.CloseComponent();
                }
                // Four closes end media-block__inner, media-block__container, jumbotron__image and
                // the image column.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(122, "div");
                // With no image, the text and search take a single, wider column and no media area
                // is rendered.
                builder.AddAttribute(123, "class", "col-md-7 col-lg-6");
                builder.OpenElement(124, "div");
                builder.AddAttribute(125, "class", "jumbotron__content");
                builder.OpenElement(126, "div");
                builder.AddAttribute(127, "class", "jumbotron__content__inner");
                builder.OpenElement(128, "h1");
                builder.AddContent(129, (MarkupString)ViewModel.Title);
                builder.CloseElement();
                builder.AddMarkupContent(130, "\n                                ");
                builder.OpenElement(131, "p");
                builder.AddAttribute(132, "class", "text-lg");
                builder.AddContent(133, ViewModel.Text);
                builder.CloseElement();
                builder.AddMarkupContent(134, "\n                                ");
                builder.OpenComponent<JumbotronSearch>(135);
                builder.AddAttribute(136, "SearchFacet", ViewModel.SearchFacet);
                builder.AddAttribute(137, "SearchBorder", ViewModel.SearchBorder);
                builder.AddAttribute(138, "SearchFacetId", ViewModel.SearchFacetId);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the row, container-xxl and fullwidth-box opened at the start of the legacy
            // layout.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

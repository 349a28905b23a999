/*
 * Renders a campaign page as a main element, choosing one of three hero layouts from the view
 * model: a full-width picture when FullWidthImage has a URL, a two-column layout with colored
 * content sections when ContentBackgroundColor is set, and otherwise a centered single column.
 * Every layout reads its title, text, optional arrow link and optional square image from
 * JBViewModel. Every layout ends inside the same main element with CampaignPageBottomBlockArea.
 * The tree is built by hand with RenderTreeBuilder, so each OpenElement or OpenComponent must be
 * closed in the same nesting order. Each sequence number is a fixed literal that Blazor's diff
 * uses to match frames between renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Pages;

/// <summary>
/// Declares only BuildRenderTree; ViewModel, JBViewModel and the helpers GetChatClass, CookieClass,
/// CampaignClass, JumbotronClass and HasImage are inherited through CampaignPageBase.
/// </summary>
public class CampaignPage : CampaignPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no view model nothing is emitted, not even the main element, because every branch
        // below dereferences ViewModel.
        if (ViewModel is null)
        {
            return;
        }

        // The cast throws InvalidCastException unless the view model is a
        // LowerContentAreaPageBaseViewModel; the result feeds the main content areas and the
        // bottom block area.
        var lowerViewModel = (LowerContentAreaPageBaseViewModel)ViewModel;
        // The link renders only when both the URL and its label are non-empty, so a ButtonLink
        // with an empty ButtonText shows no anchor in any layout.
        var hasLink = !string.IsNullOrEmpty(JBViewModel.ButtonLink) && !string.IsNullOrEmpty(JBViewModel.ButtonText);
        // OpenInNewTab is nullable and null counts as false, so only an explicit true yields
        // _blank; both false and null give _self.
        var linkTarget = JBViewModel.OpenInNewTab.GetValueOrDefault() ? "_blank" : "_self";

        builder.OpenElement(0, "main");
        // The class list joins the chat, cookie and campaign classes and the image-tone class with
        // single spaces; an empty helper result only leaves an extra space. _DarkImage true adds
        // darkimage, otherwise l.
        builder.AddAttribute(1, "class", "campaignpage " + GetChatClass() + " " + CookieClass + " " + CampaignClass() + " " + (JBViewModel._DarkImage ? "darkimage" : "l"));

        // The breadcrumbs row is emitted before the layout choice, so it is shared by all three
        // layouts and keeps sequence numbers 2 to 8 whichever layout follows.
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12");
        builder.OpenComponent<Breadcrumbs>(8);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // FullWidthImage may be null, and the null-conditional makes a missing image and an empty
        // URL both fall through to the next check. Each branch owns its own sequence range (9 to
        // 74, 75 to 147, 148 to 204), so when the layout changes between renders the diff sees new
        // frames instead of patching one layout into another.
        if (!string.IsNullOrEmpty(JBViewModel.FullWidthImage?.Url))
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "fullwidth-box jumbotron " + JumbotronClass());
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "jumbotron__fullwidhtimage");

            // The source entry shows FullWidthImage from a 576px viewport width up; below that the
            // browser uses the picture's fallback, which is the Image component given
            // FullWidthImageMobile at 1410 by 538.
            builder.OpenElement(13, "picture");
            builder.OpenElement(14, "source");
            builder.AddAttribute(15, "media", "(min-width:576px)");
            builder.AddAttribute(16, "srcset", JBViewModel.FullWidthImage.Url);
            builder.CloseElement();
            // Literal whitespace between elements is added as markup text nodes, which keeps
            // inline spacing as it would be in written markup.
            builder.AddMarkupContent(17, "\n                        ");
            builder.OpenComponent<Image>(18);
            builder.AddAttribute(19, "Img", JBViewModel.FullWidthImageMobile);
            builder.AddAttribute(20, "LazyLoading", false);
            builder.AddAttribute(21, "Width", "1410");
            builder.AddAttribute(22, "Height", "538");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(23, "\n                    ");

            // This container opens inside the jumbotron__fullwidhtimage div, after the picture,
            // not after the full-width box, so the text columns sit within the image wrapper.
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "container-xxl");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "row");
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "jumbotron__content col-12 col-lg-5");
            builder.OpenElement(30, "div");
            // BackgroundColor is appended as a class token, not applied as a style value.
            builder.AddAttribute(31, "class", "jumbotron__content__inner " + JBViewModel.BackgroundColor);
            builder.OpenElement(32, "h1");
            // Title is cast to MarkupString, so it is inserted as HTML without encoding, while
            // Text in the paragraph below is added as plain, encoded text.
            builder.AddContent(33, (MarkupString)JBViewModel.Title);
            builder.CloseElement();
            builder.AddMarkupContent(34, "\n                                    ");
            builder.OpenElement(35, "p");
            builder.AddAttribute(36, "class", "text-lg");
            builder.AddContent(37, JBViewModel.Text);
            builder.CloseElement();
            if (hasLink)
            {
                builder.OpenElement(38, "a");
                builder.AddAttribute(39, "class", "arrow-link");
                builder.AddAttribute(40, "href", JBViewModel.ButtonLink);
                builder.AddAttribute(41, "target", linkTarget);
                builder.OpenElement(42, "span");
                builder.AddAttribute(43, "class", "arrow-link__text");
                // The arrow icon is static markup placed before the label inside the same text
                // span.
                builder.AddMarkupContent(44, "<span class=\"icon-arrow-dash-right\"></span>");
                builder.AddContent(45, JBViewModel.ButtonText);
                builder.CloseElement();
                builder.CloseElement();
            }
            // In this layout the square image sits inside the text block, after the link, and it
            // is the only one of the three image uses that does not pass LazyLoading.
            if (HasImage())
            {
                builder.OpenComponent<Image>(46);
                builder.AddAttribute(47, "Img", JBViewModel.IVImage);
                builder.AddAttribute(48, "Width", "750");
                builder.AddAttribute(49, "Height", "750");
                builder.CloseComponent();
            }
            // These two closes end jumbotron__content__inner and the col-lg-5 column, so the right
            // column then opens as a sibling in the same row.
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(50, "\n\n\n                            ");
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "col-12 offset-lg-1 col-lg-6 column-right");
            // In this layout the page's rich text body goes in the right-hand column beside the
            // hero text.
            builder.OpenComponent<XHtmlStringComponent>(53);
            builder.AddAttribute(54, "ViewModel", ViewModel.Content);
            builder.CloseComponent();
            builder.CloseElement();
            // Four closes end the row, the container, the image wrapper and the full-width box, in
            // that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The main content section is built only when IsNullOrEmpty returns false for
            // MainContentArea; otherwise this layout ends after the hero.
            if (!IEnumerableExtensions.IsNullOrEmpty(lowerViewModel.MainContentArea))
            {
                builder.OpenElement(55, "div");
                // MainContentBackgroundColor is appended as a raw class token after the fixed
                // layout classes.
                builder.AddAttribute(56, "class", "fullwidth-box d-flex justify-content-center maincontentarea " + lowerViewModel.MainContentBackgroundColor);
                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "container-xxl media-container");
                // The attribute carries a JSON options object for a masonry layout script; the
                // inner quotes are escaped so the value stays valid JSON.
                builder.AddAttribute(59, "data-masonry", "{\"percentPosition\": true }");
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "row");
                builder.OpenElement(62, "div");
                builder.AddAttribute(63, "class", "col-12 col-lg-6");
                // The left half shows LeftColumnContentArea and the right half MainContentArea,
                // and every child block fills its half through col-12.
                builder.OpenComponent<ContentArea>(64);
                builder.AddAttribute(65, "ChildCssClass", "col-12");
                builder.AddAttribute(66, "WrapperCssClass", "row");
                builder.AddAttribute(67, "Model", ViewModel.LeftColumnContentArea);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(68, "\n                            ");
                builder.OpenElement(69, "div");
                builder.AddAttribute(70, "class", "col-12 col-lg-6");
                builder.OpenComponent<ContentArea>(71);
                builder.AddAttribute(72, "ChildCssClass", "col-12");
                builder.AddAttribute(73, "WrapperCssClass", "row");
                builder.AddAttribute(74, "Model", lowerViewModel.MainContentArea);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        else if (!string.IsNullOrEmpty(ViewModel.ContentBackgroundColor))
        {
            // Reached when there is no full-width image URL but a content background color is set;
            // the hero's text and image sit side by side, followed by a colored section and a
            // plain text section.
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "fullwidth-box jumbotron " + JumbotronClass());
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "container-xxl");
            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "row");
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "col-lg-6");
            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "jumbotron__content");
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "jumbotron__content__inner");
            builder.OpenElement(87, "h1");
            builder.AddContent(88, (MarkupString)JBViewModel.Title);
            builder.CloseElement();
            builder.AddMarkupContent(89, "\n                                    ");
            builder.OpenElement(90, "p");
            builder.AddAttribute(91, "class", "text-lg");
            builder.AddContent(92, JBViewModel.Text);
            builder.CloseElement();
            if (hasLink)
            {
                builder.OpenElement(93, "a");
                builder.AddAttribute(94, "class", "arrow-link");
                builder.AddAttribute(95, "href", JBViewModel.ButtonLink);
                builder.AddAttribute(96, "target", linkTarget);
                builder.OpenElement(97, "span");
                builder.AddAttribute(98, "class", "arrow-link__text");
                builder.AddMarkupContent(99, "<span class=\"icon-arrow-dash-right\"></span>");
                builder.AddContent(100, JBViewModel.ButtonText);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // The image column opens only after the text column has closed, so it sits beside the
            // text in the same row, offset one column on large screens and hidden in print.
            if (HasImage())
            {
                builder.OpenElement(101, "div");
                builder.AddAttribute(102, "class", "col-12 offset-lg-1 col-lg-5 image-col d-print-none");
                builder.OpenElement(103, "div");
                builder.AddAttribute(104, "class", "jumbotron__image");
                builder.OpenElement(105, "div");
                builder.AddAttribute(106, "class", "media-block__container");
                builder.OpenElement(107, "div");
                builder.AddAttribute(108, "class", "media-block__inner");
                builder.OpenComponent<Image>(109);
                builder.AddAttribute(110, "Img", JBViewModel.IVImage);
                builder.AddAttribute(111, "LazyLoading", false);
                builder.AddAttribute(112, "Width", "750");
                builder.AddAttribute(113, "Height", "750");
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // These closes end the row, the container and the jumbotron box.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(114, "\n            ");

            builder.OpenElement(115, "div");
            // ContentBackgroundColor, which selected this branch, colors this section as a class
            // token; the two column areas get no ChildCssClass or WrapperCssClass.
            builder.AddAttribute(116, "class", "fullwidth-box d-flex justify-content-center maincontentarea " + ViewModel.ContentBackgroundColor);
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "container-xxl");
            builder.OpenElement(119, "div");
            builder.AddAttribute(120, "class", "row");
            builder.OpenElement(121, "div");
            builder.AddAttribute(122, "class", "col-12 col-lg-5 column-left");
            builder.OpenComponent<ContentArea>(123);
            builder.AddAttribute(124, "Model", ViewModel.LeftColumnContentArea);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(125, "\n                        ");
            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "class", "col-12 offset-lg-1 col-lg-6 column-right");
            builder.OpenComponent<ContentArea>(128);
            builder.AddAttribute(129, "Model", ViewModel.RightColumnContentArea);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(130, "\n            ");

            builder.OpenElement(131, "div");
            // The text section is always no-bg-color and pairs the rich text body with
            // MainContentArea, whose children get col-lg-4, so 12 / 4 = 3 blocks fit per row on
            // large screens.
            builder.AddAttribute(132, "class", "fullwidth-box d-flex justify-content-center textcontentarea no-bg-color");
            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "container-xxl");
            builder.OpenElement(135, "div");
            builder.AddAttribute(136, "class", "row");
            builder.OpenElement(137, "div");
            builder.AddAttribute(138, "class", "col-12 col-lg-5");
            builder.OpenComponent<XHtmlStringComponent>(139);
            builder.AddAttribute(140, "ViewModel", ViewModel.Content);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(141, "\n                        ");
            builder.OpenElement(142, "div");
            builder.AddAttribute(143, "class", "col-12 offset-lg-1 col-lg-6 column-right");
            builder.OpenComponent<ContentArea>(144);
            builder.AddAttribute(145, "ChildCssClass", "col-12 col-lg-4");
            builder.AddAttribute(146, "WrapperCssClass", "row");
            builder.AddAttribute(147, "Model", lowerViewModel.MainContentArea);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // Default layout, used when there is neither a full-width image URL nor a background
            // color: one centered col-lg-10 column holding the text and then the optional image.
            builder.OpenElement(148, "div");
            builder.AddAttribute(149, "class", "fullwidth-box jumbotron " + JumbotronClass());
            builder.OpenElement(150, "div");
            builder.AddAttribute(151, "class", "container-xxl");
            builder.OpenElement(152, "div");
            builder.AddAttribute(153, "class", "row d-flex justify-content-center");
            builder.OpenElement(154, "div");
            builder.AddAttribute(155, "class", "col-12 col-lg-10");
            builder.OpenElement(156, "div");
            builder.AddAttribute(157, "class", "jumbotron__content");
            builder.OpenElement(158, "div");
            builder.AddAttribute(159, "class", "jumbotron__content__inner");
            builder.OpenElement(160, "h1");
            builder.AddContent(161, (MarkupString)JBViewModel.Title);
            builder.CloseElement();
            builder.AddMarkupContent(162, "\n                                    ");
            builder.OpenElement(163, "p");
            builder.AddAttribute(164, "class", "text-lg");
            builder.AddContent(165, JBViewModel.Text);
            builder.CloseElement();
            if (hasLink)
            {
                builder.OpenElement(166, "a");
                builder.AddAttribute(167, "class", "arrow-link");
                builder.AddAttribute(168, "href", JBViewModel.ButtonLink);
                builder.AddAttribute(169, "target", linkTarget);
                builder.OpenElement(170, "span");
                builder.AddAttribute(171, "class", "arrow-link__text");
                builder.AddMarkupContent(172, "<span class=\"icon-arrow-dash-right\"></span>");
                builder.AddContent(173, JBViewModel.ButtonText);
                builder.CloseElement();
                builder.CloseElement();
            }
            // Only the inner text div closes here, so the image below becomes a child of
            // jumbotron__content and follows the text rather than forming a separate column.
            builder.CloseElement();
            if (HasImage())
            {
                builder.OpenElement(174, "div");
                builder.AddAttribute(175, "class", "jumbotron__image d-print-none");
                builder.OpenElement(176, "div");
                builder.AddAttribute(177, "class", "media-block__container");
                builder.OpenElement(178, "div");
                builder.AddAttribute(179, "class", "media-block__inner");
                builder.OpenComponent<Image>(180);
                builder.AddAttribute(181, "Img", JBViewModel.IVImage);
                builder.AddAttribute(182, "LazyLoading", false);
                builder.AddAttribute(183, "Width", "750");
                builder.AddAttribute(184, "Height", "750");
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // Five closes end jumbotron__content, the col-lg-10 column, the row, the container and
            // the jumbotron box.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Children get col-lg-4 inside the centered col-lg-10 column, giving three blocks per
            // row on large screens.
            if (!IEnumerableExtensions.IsNullOrEmpty(lowerViewModel.MainContentArea))
            {
                builder.OpenElement(185, "div");
                builder.AddAttribute(186, "class", "container-xxl media-container");
                builder.OpenElement(187, "div");
                builder.AddAttribute(188, "class", "row d-flex justify-content-center");
                builder.OpenElement(189, "div");
                builder.AddAttribute(190, "class", "col-12 col-lg-10");
                builder.OpenComponent<ContentArea>(191);
                builder.AddAttribute(192, "ChildCssClass", "col-12 col-lg-4");
                builder.AddAttribute(193, "WrapperCssClass", "row");
                builder.AddAttribute(194, "Model", lowerViewModel.MainContentArea);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(195, "div");
            // The body column spans 8 of 12 against the hero's 10, with both centered by
            // justify-content-center. Of the three layouts, only this one adds ShareModal, placed
            // after the text.
            builder.AddAttribute(196, "class", "container-xxl textcontentarea share-content");
            builder.OpenElement(197, "div");
            builder.AddAttribute(198, "class", "row d-flex justify-content-center");
            builder.OpenElement(199, "div");
            builder.AddAttribute(200, "class", "col-12 col-lg-8");
            builder.OpenComponent<XHtmlStringComponent>(201);
            builder.AddAttribute(202, "ViewModel", ViewModel.Content);
            builder.CloseComponent();
            builder.AddMarkupContent(203, "\n                        ");
            builder.OpenComponent<ShareModal>(204);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // Whatever the layout, the bottom block area gets the cast view model as the last child of
        // main, which the final CloseElement ends.
        builder.OpenComponent<CampaignPageBottomBlockArea>(205);
        builder.AddAttribute(206, "ViewModel", lowerViewModel);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

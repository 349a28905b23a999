/*
 * Renders a teaser block from ViewModel: an outer wrapper, a media area, and a content area with a
 * title, text and one arrow link. When ViewModel is null, only the empty wrapper div is emitted.
 * ReadmorePuff() decides whether the title sits above the media area or inside the content area,
 * so it appears exactly once either way. The media area shows the first available of a big image,
 * an MP4 video, IVImage, an icon or a YouTube embed. Base-class helpers supply the CSS classes and
 * the link's target and icon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ImagePuffBlock : ImagePuffBlockBase
    {
        /// <summary>
        /// Each sequence number is a fixed literal tied to its place in the code, so Blazor's diff
        /// can match frames between renders. The two title positions use 2–4 and 47–49, so the two
        /// possible title spans are never confused with each other.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // The wrapper opens here whatever ViewModel holds and is closed by the final
            // CloseElement, so a null ViewModel still yields one empty div.
            builder.AddAttribute(1, "class", GetPuffClass() + " puff-block");
            if (ViewModel is not null)
            {
                if (ReadmorePuff())
                {
                    builder.OpenElement(2, "span");
                    builder.AddAttribute(3, "class", "h2");
                    // Casting Title to MarkupString makes Blazor insert it as raw HTML instead of
                    // encoding it as text.
                    builder.AddContent(4, (MarkupString)ViewModel.Title);
                    builder.CloseElement();
                }

                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "puff-block__image " + GetMediaBlockClass() + " d-print-none");
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "media-block__container");
                builder.OpenElement(9, "div");
                // ImageColor is appended as an extra class on the inner media box; a null value
                // only leaves a trailing space in the class string.
                builder.AddAttribute(10, "class", "media-block__inner " + ViewModel.ImageColor);

                // The media branches are tested in order and only the first match renders: big
                // image, video, IVImage, icon, YouTube. The big-image test checks Url for null
                // only, so an empty Url string still selects it.
                if (ViewModel.UseBigImage && ViewModel.BigImage?.Url != null)
                {
                    // When IVImage also has a Url, a picture element lets the browser use IVImage
                    // at viewports up to 767px wide (for example, a 600px phone) and the BigImage
                    // Image component at wider ones.
                    if (ViewModel.IVImage?.Url != null)
                    {
                        builder.OpenElement(11, "picture");
                        builder.OpenElement(12, "source");
                        builder.AddAttribute(13, "media", "(max-width:767px)");
                        builder.AddAttribute(14, "srcset", ViewModel.IVImage.Url);
                        builder.CloseElement();
                        builder.AddMarkupContent(15, "\n\n                                ");
                        builder.OpenComponent<Image>(16);
                        builder.AddAttribute(17, "Img", ViewModel.BigImage);
                        builder.AddAttribute(18, "LazyLoading", false);
                        builder.AddAttribute(19, "Width", "585");
                        builder.AddAttribute(20, "Height", "491");
                        builder.AddAttribute(21, "ImageClass", "bigimage");
                        builder.CloseComponent();
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenComponent<Image>(22);
                        builder.AddAttribute(23, "Img", ViewModel.BigImage);
                        builder.AddAttribute(24, "LazyLoading", false);
                        builder.AddAttribute(25, "Width", "585");
                        builder.AddAttribute(26, "Height", "491");
                        builder.AddAttribute(27, "ImageClass", "bigimage");
                        builder.CloseComponent();
                    }
                }
                else if (!string.IsNullOrEmpty(ViewModel.Mp4Video))
                {
                    builder.OpenElement(28, "video");
                    builder.AddAttribute(29, "src", ViewModel.Mp4Video);
                    // The poster falls back to an empty string when IVImage is null; when IVImage
                    // exists, its Url is passed as is.
                    builder.AddAttribute(30, "poster", ViewModel.IVImage is not null ? ViewModel.IVImage.Url : "");
                    builder.AddAttribute(31, "type", "video/mp4");
                    builder.AddAttribute(32, "preload", "auto");
                    // AddAttribute with only a name adds controls as a boolean attribute set to
                    // true.
                    builder.AddAttribute(33, "controls");
                    builder.CloseElement();
                }
                else if (!string.IsNullOrEmpty(ViewModel.IVImage?.Url))
                {
                    builder.OpenComponent<Image>(34);
                    builder.AddAttribute(35, "Img", ViewModel.IVImage);
                    builder.AddAttribute(36, "Width", "570");
                    builder.AddAttribute(37, "Height", "625");
                    // Unlike the big image, this Image gets TeaserColor as its class, smaller
                    // portrait dimensions and no LazyLoading parameter.
                    builder.AddAttribute(38, "ImageClass", ViewModel.TeaserColor);
                    builder.CloseComponent();
                }
                else if (!string.IsNullOrEmpty(ViewModel.Icon))
                {
                    builder.OpenElement(39, "div");
                    // The icon is wrapped in a grid column so it takes a fixed share of the media
                    // box width.
                    builder.AddAttribute(40, "class", "puff-block-icon col-4 col-lg-3");
                    builder.OpenComponent<Icon>(41);
                    builder.AddAttribute(42, "IconType", ViewModel.Icon);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
                {
                    builder.OpenComponent<Youtube>(43);
                    builder.AddAttribute(44, "YoutubeUrl", ViewModel.YoutubeUrl);
                    builder.CloseComponent();
                }

                // These three closes end media-block__inner, media-block__container and
                // puff-block__image in that order, whichever media branch ran, including none.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "puff-block__content");
                // This mirrors the earlier check: the title is rendered here only when it was not
                // already rendered before the media area.
                if (!ReadmorePuff())
                {
                    builder.OpenElement(47, "span");
                    builder.AddAttribute(48, "class", "h2");
                    builder.AddContent(49, (MarkupString)ViewModel.Title);
                    builder.CloseElement();
                }
                // The text paragraph is dropped whenever Icon is set, even when a higher-priority
                // branch showed an image or video instead of the icon.
                if (string.IsNullOrEmpty(ViewModel.Icon))
                {
                    builder.OpenElement(50, "p");
                    builder.AddContent(51, ViewModel.Text);
                    builder.CloseElement();
                }
                builder.OpenElement(52, "a");
                builder.AddAttribute(53, "class", "arrow-link");
                builder.AddAttribute(54, "href", ViewModel.Page);
                // The target comes from IsNewTab() and the icon class from IsExternal(); these are
                // two separate checks.
                builder.AddAttribute(55, "target", IsNewTab() ? "_blank" : "_self");
                builder.OpenElement(56, "span");
                builder.AddAttribute(57, "class", "arrow-link__text");
                builder.OpenElement(58, "span");
                builder.AddAttribute(59, "class", IsExternal() ? "icon-external-link" : "icon-arrow-dash-right");
                builder.CloseElement();
                builder.AddMarkupContent(60, "\n                    ");
                builder.AddContent(61, ViewModel.LinkText);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the outer wrapper opened at the start, in both the null and non-null
            // ViewModel cases.
            builder.CloseElement();
        }
    }
}

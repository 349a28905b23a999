/*
 * Renders a media area that shows at most one medium, chosen in a fixed order: an MP4 video if its
 * URL is set, otherwise an image if HasMFImage allows it, otherwise an embedded YouTube component.
 * The three nested wrapper divs are emitted whenever the view model exists, so an empty frame
 * remains when none of the three sources is present. Nothing at all renders while ViewModel is
 * null.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class MediaBlock : MediaBlockBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ViewModel != null)
            {
                builder.OpenElement(0, "div");
                // The Bootstrap class d-print-none keeps the block off printed pages, and
                // GetBlockClass adds the variant class.
                builder.AddAttribute(1, "class", "media-block " + GetBlockClass() + " d-print-none");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "media-block__container");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "media-block__inner");
                if (!string.IsNullOrEmpty(ViewModel.Mp4Video))
                {
                    builder.OpenElement(6, "video");
                    builder.AddAttribute(7, "class");
                    builder.AddAttribute(8, "src", ViewModel.Mp4Video);
                    // The image, when there is one, also serves as the video poster; without one
                    // the poster attribute is an empty string.
                    builder.AddAttribute(9, "poster", ViewModel.IVImage != null ? ViewModel.IVImage.Url : "");
                    builder.AddAttribute(10, "type", "video/mp4");
                    builder.AddAttribute(11, "preload", "auto");
                    builder.AddAttribute(12, "controls");
                    builder.CloseElement();
                }
                else if (HasMFImage())
                {
                    builder.OpenComponent<Image>(13);
                    builder.AddAttribute(14, "Img", ViewModel.IVImage);
                    // Width and height go to the Image component as strings, not numbers.
                    builder.AddAttribute(15, "Width", "570");
                    builder.AddAttribute(16, "Height", "625");
                    builder.AddAttribute(17, "ImageClass", ViewModel.TeaserColor);
                    builder.CloseComponent();
                }
                else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
                {
                    builder.OpenComponent<Youtube>(18);
                    builder.AddAttribute(19, "YoutubeUrl", ViewModel.YoutubeUrl);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
    }
}

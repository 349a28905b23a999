/*
 * Describes a media block with an image, a YouTube URL, an MP4 video string, and teaser, image
 * colour and colour-position strings.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class MediaBlockViewModel : BlockBaseViewModel
    {
        public ImageViewModel IVImage { get; set; }
        public string YoutubeUrl { get; set; }
        public string Mp4Video { get; set; }
        public string TeaserColor { get; set; }
        public string ImageColor { get; set; }
        public string ImageColorPosition { get; set; }
    }
}

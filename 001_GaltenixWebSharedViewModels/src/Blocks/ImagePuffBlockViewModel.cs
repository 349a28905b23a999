/*
 * Describes a teaser block that combines a title, text, a link page and link text, two images, an
 * icon, video sources and colour strings.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "ImagePuffBlock")]
    public class ImagePuffBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Page { get; set; }
        public string LinkText { get; set; }
        /// <summary>
        /// This is nullable, so an unset new-tab choice stays null rather than false.
        /// </summary>
        public bool? OpenInNewTab { get; set; }
        public ImageViewModel IVImage { get; set; }
        public ImageViewModel BigImage { get; set; }
        public string Icon { get; set; }
        public string YoutubeUrl { get; set; }
        public string Mp4Video { get; set; }
        public string TeaserColor { get; set; }
        public string ImageColor { get; set; }
        public string BackgroundColor { get; set; }
        /// <summary>
        /// This is a plain bool, unlike OpenInNewTab, so it defaults to false.
        /// </summary>
        public bool UseBigImage { get; set; }
    }
}

/*
 * Describes a block registered as ImageBlock, holding a landscape, a portrait and a big image
 * variant.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "ImageBlock")]
    public class ImageBlockViewModel : BlockBaseViewModel
    {
        public ImageViewModel LandscapeImage { get; set; }
        public ImageViewModel PortraitImage { get; set; }
        public ImageViewModel BigImage { get; set; }
    }
}

/*
 * Holds one slide, made of a title, rich text and an image, without the block base class.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class SlideShowItemBlockViewModel
    {
        public string Title { get; set; }
        public XHtmlString Text { get; set; }
        public ImageViewModel Image { get; set; }
    }
}

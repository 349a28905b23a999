/*
 * Describes a slide show block with an id, a title, a list of images and a list of slide items.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class SlideShowBlockViewModel : BlockBaseViewModel
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public List<ImageViewModel> ImagesList { get; set; }
        public List<SlideShowItemBlockViewModel> SlideShowItems { get; set; }
    }
}

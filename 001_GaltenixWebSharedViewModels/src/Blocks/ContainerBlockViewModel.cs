/*
 * Describes a container block with markup content, an upper and a lower area of image puff blocks,
 * an area of button blocks, and a nullable flag for sliding in on mobile.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ContainerBlockViewModel : BlockBaseViewModel
    {
        public MarkupString Content { get; set; }
        public IEnumerable<ImagePuffBlockViewModel> UpperContentArea { get; set; }
        public IEnumerable<ImagePuffBlockViewModel> LowerContentArea { get; set; }
        public IEnumerable<ButtonBlockViewModel> BlockArea { get; set; }
        public bool? SlideInMobile { get; set; }
    }
}

/*
 * Link models for navigation: a tree node with active and current flags, a menu node that adds
 * quick links, and a plain link made of a URL and a name.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels
{
    public class SimpleLinkItemViewModel
    {
        public string Url { get; set; }

        public string PageName { get; set; }

        public bool Active { get; set; }

        public bool Current { get; set; }

        public IList<SimpleLinkItemViewModel> Children { get; set; }

        /// <summary>
        /// Set independently of Children; nothing here keeps the two in step.
        /// </summary>
        public bool HasChildren { get; set; }
    }

    public class MenuLinkItemViewModel : SimpleLinkItemViewModel
    {
        public IList<IconQuickLinkViewModel> QuickLinks { get; set; }
    }

    public class SimpleLinkViewModel
    {
        public string Url { get; set; }

        public string Name { get; set; }
    }
}

/*
 * Block model that carries a sequence of link-list items, each with content and an icon, on top of
 * the shared block fields.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class AdvancedLinkListBlockViewModel : BlockBaseViewModel
    {
        public IEnumerable<AdvancedLinkListItemViewModel> LinkList { get; set; }
    }

}

/*
 * Block model that carries a sequence of bullet items, each with a title, content and icon, on top
 * of the shared block fields.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class AdvancedBulletBlockViewModel : BlockBaseViewModel
    {
        public IEnumerable<AdvancedBulletItemViewModel> Bullets { get; set; }
    }

}

/*
 * Describes a list block made of item view models, with a no-background-colour flag.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ListBlockViewModel : BlockBaseViewModel
    {
        public IEnumerable<ListItemViewModel> ListItems { get; set; }
        /// <summary>
        /// Backs NoBgColor, where setting null stores false, so the getter never returns null.
        /// </summary>
        public bool _noBgColor;
        public bool? NoBgColor
        {
            get => _noBgColor;
            set
            {
                if (value != null) _noBgColor = value.Value;
                else
                    _noBgColor = false;
            }
        }
    }
}

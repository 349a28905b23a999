/*
 * Abstract base that adds one lower block area with a background color and a slide-in-on-mobile
 * flag. Assigning null to the flag stores false, so its getter always returns true or false.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public abstract class LowerContentPageBaseViewModel : PageBaseViewModel
    {
        public IEnumerable<BlockBaseViewModel> LowerContentArea { get; set; }

        private bool _slideInMobile;
        public bool? LowerContentAreaSlideInMobile
        {
            get
            {
                return _slideInMobile;
            }

            set
            {
                if (value != null)
                {
                    _slideInMobile = (bool)value;
                }
                else
                {
                    _slideInMobile = false;
                }
            }
        }

        public string LowerContentAreaBackgroundColor { get; set; }
    }
}

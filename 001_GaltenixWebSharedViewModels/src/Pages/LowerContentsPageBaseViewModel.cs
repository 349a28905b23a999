/*
 * Abstract base for pages with left and right rich-text pairs numbered 2, 4 and 6, each pair with
 * its own background color, plus a single LeftContent. It also holds a main block area and four
 * numbered lower block areas. Each lower area has a background color and a slide-in-on-mobile
 * flag. Unlike LowerContentAreaPageBaseViewModel, there are no sort-order flags here.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public abstract class LowerContentsPageBaseViewModel : PageBaseViewModel
    {
        public string _mainContentClass;
        /// <summary>
        /// Backing fields for the four slide-in flags, declared together; each property below reads
        /// and writes exactly one of them.
        /// </summary>
        private bool _slideInMobile1;
        private bool _slideInMobile2;
        private bool _slideInMobile3;
        private bool _slideInMobile4;
        /// <summary>
        /// LeftContent has no right-hand partner or background color of its own, unlike the 2, 4
        /// and 6 groups.
        /// </summary>
        public XHtmlString LeftContent { get; set; }
        public XHtmlString LeftContent2 { get; set; }
        public XHtmlString RightContent2 { get; set; }

        public string BackgroundColor2 { get; set; }

        public XHtmlString LeftContent4 { get; set; }
        public XHtmlString RightContent4 { get; set; }

        public string BackgroundColor4 { get; set; }

        public XHtmlString LeftContent6 { get; set; }
        public XHtmlString RightContent6 { get; set; }
        public string BackgroundColor6 { get; set; }
        /// <summary>
        /// The main area here has only a background color, with no sort-order flag.
        /// </summary>
        public IEnumerable<BlockBaseViewModel> MainContentArea { get; set; }
        public string MainContentBackgroundColor { get; set; }
        public IEnumerable<BlockBaseViewModel> LowerContentArea1 { get; set; }

        /// <summary>
        /// Null is stored as false, so the getter always returns true or false. Areas 2 to 4 repeat
        /// this logic against their own backing fields.
        /// </summary>
        public bool? LowerContentArea1SlideInMobile
        {
            get
            {
                return _slideInMobile1;
            }

            set
            {
                if (value != null)
                {
                    _slideInMobile1 = (bool)value;
                }
                else
                {
                    _slideInMobile1 = false;
                }
            }
        }

        public string LowerContentArea1BackgroundColor { get; set; }

        public IEnumerable<BlockBaseViewModel> LowerContentArea2 { get; set; }

        public bool? LowerContentArea2SlideInMobile
        {
            get
            {
                return _slideInMobile2;
            }

            set
            {
                if (value != null)
                {
                    _slideInMobile2 = (bool)value;
                }
                else
                {
                    _slideInMobile2 = false;
                }
            }
        }
        public string LowerContentArea2BackgroundColor { get; set; }

        public IEnumerable<BlockBaseViewModel> LowerContentArea3 { get; set; }

        public bool? LowerContentArea3SlideInMobile
        {
            get
            {
                return _slideInMobile3;
            }

            set
            {
                if (value != null)
                {
                    _slideInMobile3 = (bool)value;
                }
                else
                {
                    _slideInMobile3 = false;
                }
            }
        }
        public string LowerContentArea3BackgroundColor { get; set; }

        public IEnumerable<BlockBaseViewModel> LowerContentArea4 { get; set; }

        public bool? LowerContentArea4SlideInMobile
        {
            get
            {
                return _slideInMobile4;
            }

            set
            {
                if (value != null)
                {
                    _slideInMobile4 = (bool)value;
                }
                else
                {
                    _slideInMobile4 = false;
                }
            }
        }
        public string LowerContentArea4BackgroundColor { get; set; }
    }
}

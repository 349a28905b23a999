/*
 * Abstract base for pages with a main block area and four numbered lower block areas. Each area
 * carries a background color, and each lower area also has a slide-in-on-mobile flag and a
 * sort-order flag. Every flag is a nullable bool backed by a plain bool: assigning null stores
 * false, so the getters never return null. Only the main area's sort order derives a CSS class,
 * kept in the public _mainContentClass field.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public abstract class LowerContentAreaPageBaseViewModel : PageBaseViewModel
    {
        public IEnumerable<BlockBaseViewModel> MainContentArea { get; set; }

        private bool _mainContentSortOrder;
        /// <summary>
        /// Each assignment first clears _mainContentClass, then sets it to "order-reverse" only for
        /// true. False and null both leave it empty, so assigning true then null gives
        /// "order-reverse" then "". Before any assignment the field is null, and each assignment
        /// overwrites anything written to the field directly.
        /// </summary>
        public bool? MainContentSortOrder
        {
            get
            {
                return _mainContentSortOrder;
            }
            set
            {
                _mainContentClass = "";
                if (value != null)
                {
                    _mainContentSortOrder = (bool)value;
                    if (_mainContentSortOrder)
                    {
                        _mainContentClass = "order-reverse";
                    }
                }
                else
                {
                    _mainContentSortOrder = false;
                }
            }
        }
        /// <summary>
        /// Derived from MainContentSortOrder. It is public and writable, but it is replaced on
        /// every MainContentSortOrder assignment.
        /// </summary>
        public string _mainContentClass;
        public string MainContentBackgroundColor { get; set; }

        /// <summary>
        /// First lower block area. Areas 1 to 4 repeat the same member set: blocks, a slide-in
        /// flag, a sort-order flag and a background color.
        /// </summary>
        public IEnumerable<BlockBaseViewModel> LowerContentArea1 { get; set; }

        private bool _slideInMobile1;
        /// <summary>
        /// Null is stored as false, so the getter returns only true or false.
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
        private bool _SortOrder1;
        /// <summary>
        /// Unlike MainContentSortOrder, this setter derives no class; it only stores the flag, with
        /// null as false. Areas 2 to 4 behave the same way.
        /// </summary>
        public bool? LowerContentArea1SortOrder
        {
            get
            {
                return _SortOrder1;
            }

            set
            {
                if (value != null)
                {
                    _SortOrder1 = (bool)value;
                }
                else
                {
                    _SortOrder1 = false;
                }
            }
        }
        public string LowerContentArea1BackgroundColor { get; set; }

        /// <summary>
        /// Second lower area, with the same null-to-false handling as area 1 for both flags.
        /// </summary>
        public IEnumerable<BlockBaseViewModel> LowerContentArea2 { get; set; }

        private bool _slideInMobile2;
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
        private bool _SortOrder2;
        public bool? LowerContentArea2SortOrder
        {
            get
            {
                return _SortOrder2;
            }

            set
            {
                if (value != null)
                {
                    _SortOrder2 = (bool)value;
                }
                else
                {
                    _SortOrder2 = false;
                }
            }
        }

        public string LowerContentArea2BackgroundColor { get; set; }

        /// <summary>
        /// Third lower area, with the same null-to-false handling for both flags.
        /// </summary>
        public IEnumerable<BlockBaseViewModel> LowerContentArea3 { get; set; }
        private bool _slideInMobile3;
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
        private bool _SortOrder3;
        public bool? LowerContentArea3SortOrder
        {
            get
            {
                return _SortOrder3;
            }

            set
            {
                if (value != null)
                {
                    _SortOrder3 = (bool)value;
                }
                else
                {
                    _SortOrder3 = false;
                }
            }
        }

        public string LowerContentArea3BackgroundColor { get; set; }

        /// <summary>
        /// Fourth lower area, with the same null-to-false handling for both flags.
        /// </summary>
        public IEnumerable<BlockBaseViewModel> LowerContentArea4 { get; set; }

        private bool _slideInMobile4;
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
        private bool _SortOrder4;
        public bool? LowerContentArea4SortOrder
        {
            get
            {
                return _SortOrder4;
            }

            set
            {
                if (value != null)
                {
                    _SortOrder4 = (bool)value;
                }
                else
                {
                    _SortOrder4 = false;
                }
            }
        }

        public string LowerContentArea4BackgroundColor { get; set; }
    }
}

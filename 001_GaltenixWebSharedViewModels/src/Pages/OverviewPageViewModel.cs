/*
 * Overview page model with a landing flag, a jumbotron, a quick-link area, topical subjects, and
 * several block areas each paired with a background color. Two of its nullable flags are backed by
 * plain bool fields, so a null written to them is stored as false, while
 * MainContentAreaSlideInMobile keeps null as given.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class OverviewPageViewModel : PageBaseViewModel
    {
        /// <summary>
        /// Public backing field; writing it directly skips the null-to-false setter.
        /// </summary>
        public bool _landingPage;
        /// <summary>
        /// Setting null stores false, so this getter never returns null.
        /// </summary>
        public bool? LandingPage
        {
            get => _landingPage;
            set 
            {
                if (value is null) _landingPage = false; else _landingPage = (bool)value;
            }
        }
        public JumbotronBlockViewModel? JumbotronBlock { get; set; }
        public string? QuickLinkHeader { get; set; }
        public IEnumerable<IconQuickLinkViewModel>? QuickLinkArea { get; set; }
        public string? QuickLinkBackgroundColor { get; set; }

        public IEnumerable<TextLinkViewModel>? ActualSubjects { get; set; }

        /// <summary>
        /// Block areas are typed by the base block model, so a block of any derived type can sit in
        /// them.
        /// </summary>
        public IEnumerable<BlockBaseViewModel>? TopBlockArea { get; set; }

        public IEnumerable<BlockBaseViewModel>? UpperContentArea { get; set; }
        public string? UpperContentBackgroundColor { get; set; }

        public IEnumerable<BlockBaseViewModel>? PageLinksContentArea { get; set; }
        public string? PageLinksBackgroundColor { get; set; }

        public IEnumerable<BlockBaseViewModel>? MainContentArea { get; set; }
        /// <summary>
        /// Plain nullable auto-property: unlike LandingPage and LowerContentAreaSlideInMobile, a
        /// null written here reads back as null.
        /// </summary>
        public bool? MainContentAreaSlideInMobile { get; set; }
        public string? MainContentBackgroundColor { get; set; }


        /// <summary>
        /// Private backing field for LowerContentAreaSlideInMobile; it starts as false, so the
        /// getter returns false until a true is set.
        /// </summary>
        private bool _slideInMobile;
        public bool? LowerContentAreaSlideInMobile
        {
            get => _slideInMobile;
            set
            {
                if (value is null) _slideInMobile = false; else _slideInMobile = (bool)value;
            }
        }
    }
}

/*
 * Start page model that combines hero and quick-link content, topical subjects, three block areas
 * with background colors, header navigation links, mobile labels, links to company, offline-info
 * and recycling station list pages, button texts, news categories and a chat script.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class StartPageViewModel : LowerContentPageBaseViewModel
    {
        public string? Title { get; set; }
        public JumbotronBlockViewModel? JumbotronBlock {get; set; }
        public string? QuickLinkHeader { get; set; }
        public IEnumerable<IconQuickLinkViewModel>? QuickLinkArea { get; set; }
        public string? QuickLinkBackgroundColor { get; set; }

        public IEnumerable<TextLinkViewModel>? ActualSubjects { get; set; }
        /// <summary>
        /// Typed by the base block model, so any derived block type can be placed in these areas.
        /// </summary>
        public IEnumerable<Web.Shared.ViewModels.Blocks.BlockBaseViewModel>? MainContentArea { get; set; }
        public IEnumerable<Web.Shared.ViewModels.Blocks.BlockBaseViewModel>? MainContentAreaRight { get; set; }
        public string? MainContentBackgroundColor { get; set; }
        public IEnumerable<Web.Shared.ViewModels.Blocks.BlockBaseViewModel>? UpperContentArea { get; set; }
        public string? UpperContentBackgroundColor { get; set; }

        /// <summary>
        /// Its element type is SimpleLinkViewModel, which differs from
        /// ExtendedPageBaseViewModel.TopMenuLinks (SimpleLinkItemViewModel), so one cannot be
        /// assigned to the other directly.
        /// </summary>
        public IEnumerable<SimpleLinkViewModel>? TopMenuLinks { get; set; }

        public SimpleLinkViewModel? BecomeCustomerLink { get; set; }

        public SimpleLinkViewModel? SearchResultPage { get; set; }

        public string? MenuMobileText { get; set; }
        public string? SearchMobileText { get; set; }
        public string? MyPagesMobileText { get; set; }
        public string? MyPagesUrl { get; set; }
        public string? BecomeCustomerText { get; set; }
        /// <summary>
        /// Page links given as nullable SimpleLinkItemViewModel values.
        /// </summary>
        public SimpleLinkItemViewModel? CompanyStartPage { get; set; }
        public SimpleLinkItemViewModel? OfflineInfoPage { get; set; }
        public SimpleLinkItemViewModel? RecyclingStationListPage { get; set; }
        public string? CompanyButtonText { get; set; }
        public string? PrivateButtonText { get; set; }
        /// <summary>
        /// A sequence of categories, separate from the page's own Category list.
        /// </summary>
        public IEnumerable<EpiCategory>? NewsCategories { get; set; }
        public string? ChatScript { get; set; }
    }
}

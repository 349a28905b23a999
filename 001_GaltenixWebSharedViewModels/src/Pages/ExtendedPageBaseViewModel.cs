/*
 * Wraps the current page model with site-wide layout data: top and main menu links, customer,
 * company and private buttons, search and job links, an important message, cookie settings, mobile
 * labels, and chat and external-link values. It does not inherit from PageBaseViewModel; the page
 * itself sits in CurrentPage.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class ExtendedPageBaseViewModel
    {
        public PageBaseViewModel? CurrentPage { get; set; }
        public IEnumerable<SimpleLinkItemViewModel>? TopMenuLinks { get; set; }
        public SimpleLinkViewModel? BecomeCustomerLink { get; set; }
        public string? CompanyStartPageUrl { get; set; }
        public string? CompanyButtonText { get; set; }
        public string? PrivateButtonText { get; set; }
        public SimpleLinkViewModel? SearchResultPage { get; set; }
        public SimpleLinkViewModel? JobPageLink { get; set; }
        public IEnumerable<MenuLinkItemViewModel>? MainMenuLinks { get; set; }
        public ImportantMessageViewModel? ImportantMessage { get; set; }
        public CookiesViewModel? Cookies { get; set; }
        /// <summary>
        /// ShareText, ShareModalText, ExternalLinkUrl and ExternalLinkTarget also exist on
        /// PageBaseViewModel; these are separate properties, so setting one copy does not change
        /// the one on CurrentPage.
        /// </summary>
        public string? ShareText { get; set; }
        public string? ShareModalText { get; set; }
        public string? MenuMobileText { get; set; }
        public string? SearchMobileText { get; set; }
        public string? MyPagesMobileText { get; set; }
        public string? MyPagesUrl { get; set; }
        /// <summary>
        /// Separate from CurrentPage.ChatScript; the two values are not linked.
        /// </summary>
        public string? ChatSCript { get; set; }
        public string? ExternalLinkUrl { get; set; }
        public string? ExternalLinkTarget { get; set; }
    }
}

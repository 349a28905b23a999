/*
 * Site-wide layout data: menus, key links, button and mobile texts, cookie consent texts, a
 * company/private flag and a chat script string. CookiesViewModel holds the texts for the consent
 * banner and for its settings modal, which has necessary, custom and offline sections.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels
{
    public class SiteWideProperties
    {

        /// <summary>
        /// Top menu links have only a URL and a name, unlike the main menu's tree nodes.
        /// </summary>
        public IEnumerable<SimpleLinkViewModel> TopMenuLinks { get; set; }
        public SimpleLinkViewModel BecomeCustomerLink { get; set; }
        public SimpleLinkItemViewModel OfflineInfoLink { get; set; }
        public string CompanyStartPageUrl { get; set; }
        public string CompanyButtonText { get; set; }
        public string PrivateButtonText { get; set; }
        /// <summary>
        /// Main menu entries carry quick links, while the company and private menu lists below are
        /// only strings.
        /// </summary>
        public IEnumerable<MenuLinkItemViewModel> MainMenuLinks { get; set; }
        public IList<string> MainCompanyMenuLinks { get; set; }
        public IList<string> MainPrivateMenuLinks { get; set; }
        public CookiesViewModel Cookies { get; set; }
        public SimpleLinkViewModel SearchResultPage { get; set; }
        public string MenuMobileText { get; set; }
        public string SearchMobileText { get; set; }
        public string MyPagesMobileText { get; set; }
        public string MyPagesUrl { get; set; }
        public bool IsCompany { get; set; }
        public string RedirectUrl { get; set; }
        public string ExternalLinkUrl { get; set; }
        public string ExternalLinkTarget { get; set; }
        /// <summary>
        /// Raw script text; nothing here escapes it, so whatever renders it decides how it is
        /// emitted.
        /// </summary>
        public string ChatScript { get; set; }
    }

    public class CookiesViewModel
    {
        public string Heading { get; set; }

        public string Text { get; set; }

        public string ButtonText { get; set; }

        public string AllButtonText { get; set; }

        public string ModalHeading { get; set; }

        public string ModalText { get; set; }

        public string ModalNecessaryHeading { get; set; }

        public string ModalNecessaryText { get; set; }

        public string ModalCustomHeading { get; set; }

        public string ModalCustomText { get; set; }

        public string ModalOfflineHeading { get; set; }

        public string ModalOfflineText { get; set; }

        public string SaveButtonText { get; set; }

        public string BackButtonText { get; set; }
    }
}

/*
 * Holds site-wide layout state such as menus, chat script and button texts, and raises
 * OnStateChange after each Set. SetModel converts SiteWideProperties into a GlobalState and fills
 * either the private or the company fields, chosen by the IsCompany flag.
 */
using System;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    public class GlobalStateContainerService
    {
        public GlobalState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(GlobalState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        public void SetModel(SiteWideProperties props)
        {
            var company = props.IsCompany;
            // Each call starts from a new GlobalState rather than the current ViewModel, so values
            // that an earlier call stored for the other side of the site are not carried over into
            // the new state.
            var model = new GlobalState
            {
                ChatScript = props.ChatScript,
                IsCompanyActive = company,
                MenuMobileText = props.MenuMobileText,
                SearchMobileText = props.SearchMobileText,
                MyPagesMobileText = props.MyPagesMobileText,
                MainCompanyMenuLinks = props.MainCompanyMenuLinks,
                MainPrivateMenuLinks = props.MainPrivateMenuLinks,
                MyPagesUrl = props.MyPagesUrl,
                BecomeCustomerLink = props.BecomeCustomerLink,
                OfflineInfoLink = props.OfflineInfoLink,
                CompanyButtonText = props.CompanyButtonText,
                PrivateButtonText = props.PrivateButtonText,
                Initialized = true
            };
            // The same source properties, main menu, top menu, search result page and
            // become-customer link, fill different fields depending on the side, so components
            // must read the fields that match IsCompanyActive.
            if (!company)
            {
                // PrivateStartPagePropertiesLoaded is set only here, so a company load leaves it
                // false.
                model = model with
                {
                    PrivateMainMenuLinks = props.MainMenuLinks,
                    PrivateTopLinks = props.TopMenuLinks,
                    SearchResultPage = props.SearchResultPage,
                    PrivateStartPagePropertiesLoaded = true,
                    BecomeCustomerLink = props.BecomeCustomerLink,
                };
            }
            else
            {
                // Company loads write the company-named fields and set
                // CompanyStartPagePropertiesLoaded; BecomeCustomerLink itself already holds the
                // value from the initializer above.
                model = model with
                {
                    CompanyMainMenuLinks = props.MainMenuLinks,
                    CompanyTopLinks = props.TopMenuLinks,
                    ComapanySearchResultPage = props.SearchResultPage,
                    CompanyStartPagePropertiesLoaded = true,
                    CompanyBecomeCustomerLink = props.BecomeCustomerLink
                };
            }
            Set(model);
        }
        
        private void Notify() => OnStateChange?.Invoke();
    }
}

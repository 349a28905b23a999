/*
 * Drives a cookie consent banner for a Blazor component. On initialization, and only for
 * WebAssembly requests, it reads the cookie and offline consents from the cookie service. If
 * either is missing, it loads the banner model and shows the banner when that model has a heading.
 * Saving stores all three consents, then sets a CSS class that closes the banner.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared
{
    public partial class CookiesBanner : ComponentBase
    {
        /// <summary>
        /// Set to "allowCookies cookies__closed" when cookies are accepted, otherwise "
        /// cookies__closed" with a leading space.
        /// </summary>
        private string hideClass;

        [Inject]
        public IJSRuntime JS { get; set; } = default!;

        public CookiesViewModel Cookies { get; set; }

        [Inject]
        private ICookieService CookieService { get; set; } = default!;

        /// <summary>
        /// These three flags start true and are the values SaveCookies passes as consents.
        /// </summary>
        public bool All = true;
        public bool Necessary = true;
        public bool Offline = true;
        private bool HideBanner { get; set; } = default!;
        private bool Show { get; set; } = default!;

        private void HideCookiesBanner(string allowCookies)
        {
            hideClass = allowCookies + " cookies__closed";
        }

        private async Task SaveCookies()
        {
            await AllowCookies(Necessary, All, Offline);
        }

        private async Task AllowCookies(bool allowNecessary, bool allowCookies, bool allowOffline)
        {
            await CookieService.SetCookieConsent(allowCookies);
            await CookieService.SetOfflineConsent(allowOffline);
            await CookieService.SetNecessaryConsent(allowNecessary);
            if (allowCookies)
            {
                HideCookiesBanner("allowCookies");
            }
            else
            {
                HideCookiesBanner("");
            }
            // Requests a re-render so the new hideClass takes effect.
            StateHasChanged();

        }

        private async Task SyncOffline()
        {
            await CookieService.SyncOfflineContent();
        }

        protected override async Task OnInitializedAsync()
        {
            base.OnInitialized();
            if (InfrastructureExtensions.WasmRequest())
            {
                bool? cookieSet = await CookieService.GetCookieConsent();
                bool? c = await CookieService.GetOfflineConsent();

                // A null consent means it was never stored, so the banner is needed.
                if (!cookieSet.HasValue || !c.HasValue)
                {
                    Cookies = await CookieService.GetCookieModel();
                    // Show stays false when the model or its heading is null.
                    Show = Cookies?.Heading != null;
                }
            }
        }
    }
}

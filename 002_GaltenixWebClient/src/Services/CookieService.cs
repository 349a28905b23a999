/*
 * Keeps consent flags and the last offline sync time in browser local storage under fixed keys,
 * and syncs offline pages into the local page repository. Cookie consent is read from storage only
 * under WebAssembly and is reported as true otherwise, while offline consent is always reported as
 * false. The offline sync resembles the content service's version but accepts an empty page list,
 * adds the configured offline routes, and records the sync time afterwards.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Services
{
    public class CookieService : ICookieService
    {
        /// <summary>
        /// Local storage keys; renaming one means values already saved under the old name are no
        /// longer read.
        /// </summary>
        const string CookieConsent = "CookieConsent";
        const string OfflineConsent = "OfflineConsent";
        const string OfflineSynced = "OfflineSynced";
        const string NecessaryConsent = "NecessaryConsent";
        private readonly IRepositoryServiceFactory _repoFactory;
        private readonly IApiRequestService<ApiManagementType> _requestService;
        private readonly ILocalStorageService _localStorageService;
        private readonly IJSRuntime _jsRuntime;
        private NavigationManager _navigationManager { get; set; }

        public CookieService(IRepositoryServiceFactory repoFactory, IApiRequestService<ApiManagementType> requestService, ILocalStorageService localStorageService, NavigationManager navigationManager, IJSRuntime jsRuntime)
        {
            _repoFactory = repoFactory;
            _requestService = requestService;
            _localStorageService = localStorageService;
            _navigationManager = navigationManager;
            _jsRuntime = jsRuntime;
        }

        public async Task<bool?> GetCookieConsent()
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                // Under WebAssembly the stored value is returned as is, which may be null before
                // the user has chosen.
                return await _localStorageService.GetItemAsync<bool?>(CookieConsent);
            }
            return await Task.FromResult(true);
        }

        public Task<bool?> GetOfflineConsent()
        {
            // The stored OfflineConsent value is not read here; false is always returned.
            return Task.FromResult<bool?>(false);
        }

        public async Task<bool?> GetNecessaryConsent()
        {
            return await _localStorageService.GetItemAsync<bool?>(NecessaryConsent);
        }
        
        public async Task SetCookieConsent(bool consent)
        {
            await _localStorageService.SetItemAsync(CookieConsent, consent);
            if (consent)
            {
                // The analytics script is started only when consent is given and the base URI host
                // contains "www"; turning consent off does not call into the script.
                if (new System.Uri(_navigationManager.BaseUri).Host.Contains("www"))
                {
                    await _jsRuntime.InvokeVoidAsync("matomo.initMatomo", consent, 4);   
                }
            }
        }

        public async Task SetOfflineConsent(bool consent)
        {
            await _localStorageService.SetItemAsync(OfflineConsent, consent);
        }

        public async Task SetNecessaryConsent(bool consent)
        {
            await _localStorageService.SetItemAsync(NecessaryConsent, consent);
        }

        public async Task SyncOfflineContent()
        {
            var pages = await _requestService.GetAsync<List<OfflineDataModel>>($"api/offlinedata/");
            // Only a null model stops the sync; an empty list still cleans storage and resyncs
            // with just the offline routes.
            if (pages?.Model is null)
                return;


            using var db = await _repoFactory.CreatePageRepository();

            await db.CleanupStorage();

            async Task<string> DownloadString(string s)
            {
                try
                {
                    return await _requestService.GetStringAsync(s);
                }
                catch
                {
                    return null;
                }
            }

            var data = pages.Model.Select(x =>
            {
                return new KeyValuePair<string, DateTime>(x.Url.GetContentRoute(out _), x.Published);
            }).ToList();
            // DefaultIfEmpty makes an empty list give DateTime.MinValue rather than throw, so the
            // offline routes then carry that date.
            var max = pages.Model.Select(x => x.Published).DefaultIfEmpty().Max();

            // Offline routes have no publish date of their own and are each given the newest page
            // date.
            foreach (var offlineRoute in Constants.Routes.OfflineRoutes)
            {
                data.Add(new KeyValuePair<string, DateTime>(offlineRoute, max));
            }
            
            if (await db.Resync(DownloadString, data))
            {
                await db.Commit();
            }
            // The sync time is stored in UTC even when Resync returned false and nothing was
            // committed.
            await SetOfflineSynced(DateTime.UtcNow);
        }

        public async Task<CookiesViewModel> GetCookieModel()
        {
            return (await _requestService.GetAsync<CookiesViewModel>(
                $"api/cookies/"))?.Model;
        }

        public async Task<DateTime?> GetLastOfflineSync()
        {
            return await _localStorageService.GetItemAsync<DateTime?>(OfflineSynced);
        }
        
        public async Task SetOfflineSynced(DateTime date)
        {
            await _localStorageService.SetItemAsync(OfflineSynced, date);
        }

        /// <summary>
        /// Returns true only when the factory was already initialized; otherwise it creates a
        /// repository, disposes it at once and returns false, so the first call reports false.
        /// </summary>
        public async Task<bool> AttemptInitDbAsync()
        {
            if (_repoFactory.IsInitialized())
            {
                return true;
            }

            using (await _repoFactory.CreatePageRepository())
            {
                return false;
            }
        }
    }
}

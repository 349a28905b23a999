/*
 * Fetches page, message, cookie and navigation models through the API request service and keeps a
 * local page repository in step with the server's list of offline pages. Page lookups choose a
 * JSON mode by whether the code runs under WebAssembly, turn the URL into a content route and fall
 * back to a not-found model. Offline sync opens a repository, cleans its storage, builds route and
 * publish-date pairs and commits only when the resync reports a change. Navigation loading issues
 * the cookie and navigation requests together and attaches the cookie model to the navigation
 * result.
 */
using Microsoft.Extensions.Logging;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    /// <summary>
    /// Pairs a returned model with flags for whether it was served offline and whether it came from
    /// a cache; all three stay settable after construction.
    /// </summary>
    public class ApiResult<T> where T : class
    {
        public ApiResult(T model, bool offline, bool cached)
        {
            Model = model;
            Offline = offline;
            Cached = cached;
        }

        public T Model { get; set; }
        public bool Offline { get; set; }
        public bool Cached { get; set; }
    }

    public class ContentApiService : IContentApiService
    {
        private readonly IRepositoryServiceFactory _repoFactory;
        private readonly IApiRequestService<ApiManagementType> _requestService;

        [Microsoft.AspNetCore.Components.Inject]
        private ILogger<ContentApiService> Logger { get; set; }

        public ContentApiService(IApiRequestService<ApiManagementType> requestService, IRepositoryServiceFactory repositoryServiceFactory)
        {
            _requestService = requestService;
            _repoFactory = repositoryServiceFactory;
        }

        public ApiResult<PageBaseViewModel> GetPageBaseViewModel(string url, bool allowOffline = false)
        {
            return _requestService.GetPage(url, allowOffline);
        }

        public async Task<PageBaseViewModel> GetCurrentViewModel(string url, bool allowOffline = false, bool offlineLast = false)
        {
            var mode = InfrastructureExtensions.WasmRequest()
                ? JsonOptionsMode.Wasm
                : JsonOptionsMode.Server;

            // GetContentRoute yields the route to request and, through its out parameter, an item
            // id that is copied onto dynamic item pages below.
            var result = await _requestService.GetAsync<PageBaseViewModel>(url.GetContentRoute(out var itemId), allowOffline, mode, offlineLast);
            // A null result or a null model both give a not-found model whose ContentType is
            // "PageNotFound", so callers of this method never receive null.
            if (result?.Model == null)
                return new PageNotFoundViewModel {ContentType = new[] {"PageNotFound"}};

            if (result.Model is IDynamicItemPage model)
            {
                model.ItemId = itemId;
            }

            return result.Model;
        }

        public async Task<ApiResult<ImportantMessageViewModel>> GetImportantMessage()
        {
            return await _requestService.GetAsync<ImportantMessageViewModel>(
                $"api/importantmessage/");
        }

        public async Task<CookiesViewModel> GetCookies()
        {
            return (await _requestService.GetAsync<CookiesViewModel>(
                $"api/cookies/"))?.Model;
        }

        public async Task SyncOfflineContent()
        {
            var pages = await _requestService.GetAsync<List<OfflineDataModel>>($"api/offlinedata/");
            // A missing or empty list returns before the repository is opened, so storage is not
            // cleaned; this also keeps the Max call below from running on an empty sequence.
            if (pages?.Model is null || pages.Model.Count == 0)
                return;


            using var db = await _repoFactory.CreatePageRepository();
            await db.CleanupStorage();

            // Any exception from a single download becomes null, so one failing URL does not throw
            // out of Resync.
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
            // Navigation routes have no publish date of their own, so they take the newest page
            // date.
            var max = pages.Model.Max(x => x.Published);
            data.Add(new KeyValuePair<string, DateTime>("/foretag".GetNavigationRoute(), max));
            data.Add(new KeyValuePair<string, DateTime>("/".GetNavigationRoute(), max));

            // Commit is called only when Resync returns true; the repository is disposed by the
            // using declaration either way.
            if (await db.Resync(DownloadString, data))
            {
                await db.Commit();
            }
            
        }

        public async Task ClearOfflineContent()
        {
            // Clears all stored pages and commits, without first asking the server for anything.
            using var db = await _repoFactory.CreatePageRepository();
            await db.ClearStorage();
            await db.Commit();
        }

        public async Task<SiteWideProperties> LoadNavigation(string currentPath, bool allowOffline = false)
        {
            // Cookies and navigation are fetched in parallel; if the navigation result or its
            // model is null, null is returned.
            var cookies = GetCookies();
            var nav = _requestService.GetAsync<SiteWideProperties>(currentPath.GetNavigationRoute(), allowOffline);

            // Both requests are already running, so waiting on both here makes the later Result
            // reads non-blocking; the cookie request still completes even when navigation yields
            // nothing.
            await Task.WhenAll(nav, cookies);
            var result = nav.Result?.Model;
            if (result == null)
                return null;
            result.Cookies = cookies.Result;
            return result;
        }
    }
}

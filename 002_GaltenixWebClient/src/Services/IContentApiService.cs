/*
 * Contract for loading page view models, site navigation, cookie settings and important messages,
 * with optional offline fallback on several calls, plus methods that sync or clear stored offline
 * content.
 */
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    public interface IContentApiService
    {
        Task<PageBaseViewModel> GetCurrentViewModel(string url, bool allowOffline = false, bool offlineLast = false);
        ApiResult<PageBaseViewModel> GetPageBaseViewModel(string url, bool allowOffline = false);
        Task<SiteWideProperties> LoadNavigation(string currentPath, bool allowOffline = false);
        Task SyncOfflineContent();
        Task ClearOfflineContent();
        Task<CookiesViewModel> GetCookies();
        Task<ApiResult<ImportantMessageViewModel>> GetImportantMessage();
    }
}

/*
 * Generic contract for API calls: raw string and typed JSON GETs with optional offline fallback
 * and JSON options, a synchronous page lookup, and setting auth headers.
 */
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services;

public interface IApiRequestService<S>
{
    Task<string> GetStringAsync(string route);
    Task<ApiResult<T>> GetAsync<T>(string route, bool allowOffline = false, JsonOptionsMode options = JsonOptionsMode.None, bool offlineLast = false) where T : class;

    ApiResult<PageBaseViewModel> GetPage(string route, bool allowOffline);
    void SetAuthHeaders(IEnumerable<string> headers);
}

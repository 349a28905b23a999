/*
 * Sends GET requests through a named HttpClient and turns the JSON replies into ApiResult values,
 * with a local page repository as an optional cache. GetAsync picks serializer options by mode. It
 * then asks only the network, or the cache first when the repository factory is initialized, or
 * the network first with the cache as fallback. Only answers that did not come from the cache
 * update the shared offline state. GetPage is a blocking variant for content pages, and
 * SetAuthHeaders puts customerauth values on the client's default headers.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;
using Galtenix.Web.Shared.Json;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{    
    public class ApiRequestService<S> : IApiRequestService<S>
    {
        protected HttpClient _httpClient;

        private readonly JsonSerializerOptions _pageOptions;
        private readonly JsonSerializerOptions _minimalPageOptions;
        private readonly JsonSerializerOptions _options;
        private readonly IRepositoryServiceFactory _repoFactory;        
        private readonly OfflineStateContainerService _offlineState;        

        public ApiRequestService(IHttpClientFactory httpClientFactory, IRepositoryServiceFactory repoFactory, OfflineStateContainerService offlineState)
        {            
            // The first generic argument picks the named client: DefaultApiType gets "Default" and
            // any other type gets "ApiM", so which configured client is used depends only on S.
            _httpClient = httpClientFactory.CreateClient(this.GetType().GenericTypeArguments[0] == typeof(DefaultApiType) ? "Default" : "ApiM");            
            _repoFactory = repoFactory;            
            // Full page options: camelCase names plus the page and block converters, used by the
            // Page, Wasm and Server modes.
            _pageOptions = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase,                                                        
                                                       Converters = { new PageTypeConverter(), new BlockTypeConverter() }};

            // This is needed to handle recursion when de-serializing page options
            _minimalPageOptions = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase,                                                                        
                                                              Converters = { new MinimalPageTypeConverter() } };

            _options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            _offlineState = offlineState;            
        }

        public async Task<string> GetStringAsync(string route)
        {
            try
            {
                return await _httpClient.GetStringAsync(route);
            }
            catch (Exception)
            {                
                // Every failure, error statuses included, becomes an empty string, so a caller
                // cannot tell it apart from an empty body.
                return string.Empty;
            }
        }

        private JsonSerializerOptions GetOptions(JsonOptionsMode mode)
        {
            // None, which is the default of GetAsync, and any unlisted value give null, so
            // JsonSerializer falls back to its default options without camelCase.
            return mode switch
            {
                JsonOptionsMode.Page or JsonOptionsMode.Wasm or JsonOptionsMode.Server => _pageOptions,
                JsonOptionsMode.MinimalPage => _minimalPageOptions,
                JsonOptionsMode.Default => _options,
                _ => null
            };
        }

        public async Task<ApiResult<T>> GetAsync<T>(string route, bool allowOffline = false, JsonOptionsMode mode = JsonOptionsMode.None, bool offlineLast = false) where T : class
        {
            var options = GetOptions(mode);

            ApiResult<T> ret;
            // With allowOffline, an initialized repository is read before the network; otherwise
            // the network goes first and the repository is read only on a miss.
            if (allowOffline)
            {
                if (_repoFactory.IsInitialized())
                {
                    ret = await GetInternalOfflineFirstAsync<T>(route, options);
                }
                else
                {
                    ret = await GetInternalOfflineLastAsync<T>(route, options);
                }
            }
            else
            {
                ret = await GetInternalAsync<T>(route, options);
            }

            // A cache hit says nothing about connectivity, so only network answers set the offline
            // flag, and after a cached result the flag keeps its earlier value.
            if (ret != null && !ret.Cached)
            {
                _offlineState.SetOffline(ret.Offline);
            }            

            return ret;
        }

        public ApiResult<PageBaseViewModel> GetPage(string route, bool allowOffline)
        {
            // Drops the query and, on item routes, splits the trailing item id off before the path
            // is sent as the url parameter.
            var url = GetRequestUrl(route, out var itemId);
            HttpRequestMessage apiRequest = new HttpRequestMessage(HttpMethod.Get, $"api/Content?url={url}");

            if (apiRequest != null)
            {
                try
                {
                    HttpResponseMessage response = _httpClient.Send(apiRequest);
                    if (response.IsSuccessStatusCode)
                    {
                        using var s = new StreamReader(response.Content.ReadAsStream());
                        var page = JsonSerializer.Deserialize<PageBaseViewModel>(s.ReadToEnd(), _pageOptions);
                        // Pages that implement IDynamicItemPage get the item id that was cut from
                        // the path, since the server never saw it.
                        if (page is IDynamicItemPage dynamicItemPage)
                        {
                            dynamicItemPage.ItemId = itemId;
                        }
                        return new ApiResult<PageBaseViewModel>(page, false, false);
                    }
                    else if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        // A 404 gives a result with a null model, while other error statuses and
                        // any exception fall through to a null result, so callers can tell not
                        // found from failure.
                        return new ApiResult<PageBaseViewModel>(null, false, false);
                    }
                }
                catch
                {

                }

            }
            return null;
        }

        private async Task<ApiResult<T>> GetInternalAsync<T>(string route, JsonSerializerOptions options) where T : class
        {
            try
            {
                return new ApiResult<T>(JsonSerializer.Deserialize<T>(await _httpClient.GetStringAsync(route), options), false, false);
            }
            catch (HttpRequestException e)
            {
                // A request that got no answer at all means the site can't be reached: offline. An
                // error status, like every other failure, is a null model that is not offline.
                return new ApiResult<T>(null, e.StatusCode == null, false);
            }
            catch
            {
                // JSON errors and any other exception also give a null model that is not offline,
                // so GetAsync passes false to the offline state.
                return new ApiResult<T>(null, false, false);
            }
        }

        private async Task<ApiResult<T>> GetInternalOfflineFirstAsync<T>(string route, JsonSerializerOptions options) where T : class
        {
            using var repo = await _repoFactory.CreatePageRepository();

            // offline        
            var result = repo.GetPage(route);            
            if (result != null)
            {
                return new ApiResult<T>(JsonSerializer.Deserialize<T>(result, options), false, true);
            }
            else
            {
                // offline not found
                return await GetInternalAsync<T>(route, options);                
            }
        }

        private async Task<ApiResult<T>> GetInternalOfflineLastAsync<T>(string route, JsonSerializerOptions options) where T : class
        {
            // api
            var result = await GetInternalAsync<T>(route, options);
            // The cache is read whenever the model is missing, so a 404, a bad payload or a lost
            // connection all fall back to the stored page.
            if (result?.Model == null)
            {
                // offline
                using var repo = await _repoFactory.CreatePageRepository();
                var offline = repo.GetPage(route);
                if (offline != null)
                {
                    return new ApiResult<T>(JsonSerializer.Deserialize<T>(offline, options), false, true);
                }
            }
            // If the cache misses too, the network result is returned with its own offline flag.
            return result;
        }

        /// <summary>
        /// A null or empty url becomes "/" with a null itemId. Otherwise the query is dropped, and
        /// if any segment equals one of Constants.ItemUrlSlugs, the last segment becomes itemId and
        /// is cut from the path: for a slug s, "/list/s/42?a=1" gives "/list/s" and itemId "42".
        /// </summary>
        private static string GetRequestUrl(string url, out string itemId)
        {
            if (!string.IsNullOrEmpty(url))
            {                
                if (url.Contains('?'))
                {
                    url = url.Split('?')[0];
                }
            }
            else
            {
                url = "/";
            }

            itemId = null;
            if (string.IsNullOrEmpty(url))
            {
                return "/";
            }

            // Trimming and removing empty entries keep leading, trailing and doubled slashes from
            // producing empty segments.
            var segments = url.Trim().Split('/', StringSplitOptions.RemoveEmptyEntries);

            if (Constants.ItemUrlSlugs.Any(s => segments.Contains(s)))
            {
                itemId = segments.Last();
                return url.Remove(url.LastIndexOf('/'));
            }
            return url;
        }

        public void SetAuthHeaders(IEnumerable<string> headers)
        {
            // The given values replace those set before, so a replaced login is no longer sent.
            _httpClient.DefaultRequestHeaders.Remove("customerauth");
            // An empty list leaves no customerauth header at all after the removal above.
            foreach (string header in headers)
            {                                
                // Adds each value once. A value already present is skipped.
                if (!_httpClient.DefaultRequestHeaders.Contains("customerauth") || !_httpClient.DefaultRequestHeaders.GetValues("customerauth").Any(x => x.Equals(header)))
                {                    
                    _httpClient.DefaultRequestHeaders.Add("customerauth", header);                    
                }
            }
        }
    }
}

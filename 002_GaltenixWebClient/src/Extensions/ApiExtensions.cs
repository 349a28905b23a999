/*
 * Builds relative API routes for navigation and content lookups, and fetches JSON through
 * HttpClient, turning failures into null. GetContentRoute normalises a page URL and splits off a
 * trailing item id when the path holds an item slug. It then returns the escaped content route,
 * which the SafeGet methods can use to retrieve a view model.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Extensions
{
    public static class ApiExtensions
    {
        public static string GetNavigationRoute(this string currentPath)
        {
            // currentPath is URL encoded before it is inserted.
            return $"api/navigation/?currentPath={Uri.EscapeDataString(currentPath)}";
        }

        /// <summary>
        /// Strips the leading slash, query and fragment, then makes sure the path ends in a slash.
        /// Example: with s in Constants.ItemUrlSlugs, "/news/s/42?x=1" becomes "news/s/42", itemId
        /// is "42", the path is cut at its last slash to "news/s", and the route is
        /// api/Content?url=news%2Fs%2F. An empty input becomes "/" and itemId stays null.
        /// </summary>
        public static string GetContentRoute(this string url, out string itemId)
        {
            url = url.TrimStart('/');

            if (!string.IsNullOrEmpty(url))
            {
                if (url.Contains('?'))
                {
                    url = url.Split('?')[0];
                }

                if (url.Contains('#'))
                {
                    url = url.Split('#')[0];
                }
            }
            else
            {
                url = "/";
            }

            itemId = null;
            var segments = url.Trim().Split('/', StringSplitOptions.RemoveEmptyEntries);

            if (Constants.ItemUrlSlugs.Any(s => segments.Contains(s)))
            {
                itemId = segments.Last();
                url = url.TrimEnd('/');
                url = url.Remove(url.LastIndexOf('/'));
            }

            if (!url.EndsWith('/'))
            {
                url += '/';
            }

            return $"api/Content?url={Uri.EscapeDataString(url)}";
        }

        /// <summary>
        /// Every exception is swallowed and reported as null, including the one GetFromJsonAsync
        /// throws for a non-success status.
        /// </summary>
        public static async Task<T?> SafeGetAsync<T>(this HttpClient client, string route, JsonSerializerOptions options) where T: class
        {
            try
            {
                return await client.GetFromJsonAsync<T>(route, options);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Blocking counterpart of SafeGetAsync: non-success status codes and exceptions both give
        /// null, and default JsonSerializerOptions are used when none are passed.
        /// </summary>
        public static T? SafeGet<T>(this HttpClient client, string route, JsonSerializerOptions? options = null) where T : class
        {
            try
            {
                var message = new HttpRequestMessage(HttpMethod.Get, route);
                using var response = client.Send(message);

                if (response.IsSuccessStatusCode)
                {
                    using var stream = new StreamReader(response.Content.ReadAsStream());

                    return JsonSerializer.Deserialize<T>(stream.ReadToEnd(), options ?? new JsonSerializerOptions());
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
    }
}

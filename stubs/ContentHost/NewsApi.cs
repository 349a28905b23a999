// Stand-in for the CMS site that hosts the client (not available here): its news and press
// releases, from data/news.json, filtered by category and type and paged.
using System.Globalization;
using System.Text.Json.Nodes;

namespace ContentHost;

/// <summary>
/// The news and press releases (newest first) and their categories.
/// </summary>
public class NewsData
{
    public const string NewsListUrl = "/nyheter/";
    public const string PressReleaseUrl = "/pressrum/pressrelease/";

    private readonly JsonArray _categories;

    public NewsData(ContentStore store)
    {
        var data = store.Read("news");
        _categories = data?["categories"] as JsonArray ?? new JsonArray();
        Items = (data?["items"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
            .OrderByDescending(item => (string?)item["date"]).ToList();
    }

    public List<JsonObject> Items { get; }

    public static bool IsNews(JsonObject item) => (string?)item["type"] == "news";

    private static IEnumerable<int> CategoryIds(JsonObject item) =>
        (item["categoryIds"] as JsonArray ?? new JsonArray()).Select(id => (int)id!);

    private string CategoryName(int id) =>
        (string?)_categories.FirstOrDefault(c => (int?)c?["Id"] == id)?["Name"] ?? string.Empty;

    private IEnumerable<string> CategoryNames(JsonObject item) => CategoryIds(item).Select(CategoryName);

    /// <summary>
    /// Items of the type ("news", "press"; the Swedish type names too; anything else: both) in any
    /// of the categories, named by id or by name (none: all).
    /// </summary>
    public IEnumerable<JsonObject> Filter(string? type, IList<string> categories)
    {
        bool? news = type switch
        {
            "news" or "Nyheter" => true,
            "press" or "Pressmeddelanden" => false,
            _ => null
        };
        return Items
            .Where(item => news == null || IsNews(item) == news)
            .Where(item => categories.Count == 0
                           || CategoryIds(item).Any(id => categories.Contains(id.ToString(CultureInfo.InvariantCulture)))
                           || CategoryNames(item).Any(categories.Contains));
    }

    /// <summary>
    /// The categories, each marked with whether items (of the type, when given) are in it.
    /// </summary>
    public JsonArray Categories(bool? news)
    {
        return new JsonArray(_categories.Select(category => (JsonNode)new JsonObject
        {
            ["Id"] = (int)category!["Id"]!,
            ["Name"] = (string?)category["Name"],
            ["Description"] = (string?)category["Description"],
            ["HasItems"] = Items.Any(item => (news == null || IsNews(item) == news) && CategoryIds(item).Contains((int)category["Id"]!))
        }).ToArray());
    }

    public static string Url(JsonObject item) =>
        IsNews(item) ? $"{NewsListUrl}{item["id"]}/" : $"{PressReleaseUrl}{item["id"]}";

    public JsonNode ListItem(JsonObject item)
    {
        return new JsonObject
        {
            ["Headline"] = (string?)item["headline"],
            ["Url"] = Url(item),
            ["DateString"] = DateTime.Parse((string)item["date"]!, CultureInfo.InvariantCulture).ToString("d MMMM yyyy", new CultureInfo("sv-SE")),
            ["Categories"] = string.Join(", ", CategoryNames(item)),
            ["Type"] = IsNews(item) ? "Nyheter" : "Pressmeddelanden",
            ["IVImage"] = new JsonObject { ["Url"] = (string?)item["image"], ["Alt"] = (string?)item["headline"] }
        };
    }

    public JsonObject PressRelease(JsonObject item)
    {
        return new JsonObject
        {
            ["Id"] = (string?)item["id"],
            ["Title"] = (string?)item["headline"],
            ["Category"] = string.Join(", ", CategoryNames(item)),
            ["Date"] = (string?)item["date"],
            ["SubHeader"] = (string?)item["subHeader"],
            ["Intro"] = (string?)item["intro"],
            ["Body"] = (string?)item["body"],
            ["Image"] = new JsonObject { ["Url"] = (string?)item["image"], ["Alt"] = (string?)item["headline"] },
            ["Quotes"] = item["quotes"]?.DeepClone(),
            ["Facts"] = (string?)item["facts"],
            ["CompanyInformation"] = (string?)item["companyInformation"],
            ["Images"] = item["images"]?.DeepClone(),
            ["Links"] = item["links"]?.DeepClone()
        };
    }

    /// <summary>
    /// The news page of the news item at the address (/nyheter/{id}/), or null.
    /// </summary>
    public JsonObject? NewsPage(string? url)
    {
        var path = "/" + ContentStore.NormalizeUrl(url) + "/";
        var item = Items.FirstOrDefault(i => IsNews(i) && Url(i) == path);
        if (item == null)
        {
            return null;
        }
        var headline = (string?)item["headline"];
        return new JsonObject
        {
            ["url"] = path,
            ["contentType"] = new JsonArray("Page", "NewsPage"),
            ["name"] = headline,
            ["metaTitle"] = headline,
            ["header"] = headline,
            ["date"] = (string?)item["date"],
            ["category"] = new JsonArray(CategoryIds(item).Select(id => (JsonNode)new JsonObject
            {
                ["id"] = id, ["name"] = CategoryName(id), ["description"] = CategoryName(id)
            }).ToArray()),
            ["ivImage"] = new JsonObject { ["url"] = (string?)item["image"], ["alt"] = headline },
            ["shareText"] = (string?)item["shareText"],
            ["shareModalText"] = (string?)item["shareModalText"],
            ["content"] = new JsonObject { ["content"] = new JsonArray((string?)item["text"]) },
            ["tabLink"] = new JsonObject { ["pageName"] = "Nyheter", ["url"] = NewsListUrl },
            ["breadcrumbs"] = new JsonArray(
                new JsonObject { ["pageName"] = "Start", ["url"] = "/" },
                new JsonObject { ["pageName"] = "Nyheter", ["url"] = NewsListUrl },
                new JsonObject { ["pageName"] = headline, ["url"] = path, ["active"] = true })
        };
    }
}

public static class NewsApi
{
    public static void MapNewsApi(this IEndpointRouteBuilder app)
    {
        // The news list page asks with skip (a page of the list, with its categories); the news
        // list block without (the newest items).
        app.MapGet("/api/news", (HttpRequest request, int? skip, int? take, ContentStore store) =>
        {
            var data = new NewsData(store);
            var categories = request.Query["categoryFilter"].Concat(request.Query["categories"]).Select(c => c!).ToList();
            var news = data.Filter("news", categories).ToList();
            var page = news.Skip(skip ?? 0).Take(take ?? 9).Select(data.ListItem).ToArray();
            if (skip == null)
            {
                return ContentApi.Json(new JsonArray(page));
            }
            return ContentApi.Json(new JsonObject
            {
                ["TotalMatching"] = news.Count,
                ["Items"] = new JsonArray(page),
                ["Categories"] = data.Categories(true)
            });
        });

        app.MapGet("/api/pressrelease/getitems", (string? categories, string? type, int? take, ContentStore store) =>
        {
            var data = new NewsData(store);
            return ContentApi.Json(new JsonArray(data.Filter(type, Split(categories)).Take(take ?? 4).Select(data.ListItem).ToArray()));
        });

        // A page of the press room: press releases, or news and press releases together, newest
        // first; NewsCount tells how many of the page are news. Without a type, the list page's
        // own list type holds.
        app.MapGet("/api/pressrelease/getall", (string? listPage, string? categories, string? type, int? skip, int? take, bool? includecategories, ContentStore store) =>
        {
            var data = new NewsData(store);
            if (string.IsNullOrEmpty(type))
            {
                type = (string?)store.Pages.FirstOrDefault(page => (string?)page["id"] == listPage)?["newsListType"] ?? "press";
            }
            var items = data.Filter(type, Split(categories)).ToList();
            var page = items.Skip(skip ?? 0).Take(take ?? 12).ToList();
            return ContentApi.Json(new JsonObject
            {
                ["TotalCount"] = items.Count,
                ["NewsCount"] = page.Count(NewsData.IsNews),
                ["AllCategories"] = includecategories == false ? null : data.Categories(null),
                ["Items"] = new JsonArray(page.Select(data.ListItem).ToArray())
            });
        });

        app.MapGet("/api/PressRelease/GetById/{id}", (string id, ContentStore store) =>
        {
            var data = new NewsData(store);
            var item = data.Items.FirstOrDefault(i => (string?)i["id"] == id && !NewsData.IsNews(i));
            return item == null ? Results.NotFound() : ContentApi.Json(data.PressRelease(item));
        });
    }

    private static List<string> Split(string? categories) =>
        (categories ?? string.Empty).Split('|', StringSplitOptions.RemoveEmptyEntries).ToList();
}

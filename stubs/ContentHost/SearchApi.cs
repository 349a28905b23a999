// Stand-in for the CMS site that hosts the client (not available here): its site search over the
// pages it holds, with section facets, paging and word suggestions.
using System.Globalization;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace ContentHost;

public static class SearchApi
{
    public const int PageSize = 10;
    public const string PrivateSection = "Privat";
    public const string CompanySection = "Företag";

    /// <summary>
    /// One searchable page (none behind a customer login): its title, plain text, section (company
    /// pages lie under /foretag) and subsection (the first segment of its path below the section).
    /// </summary>
    public record SearchPage(string Url, string Title, string Text, string Section, string Subsection, JsonArray? Breadcrumbs);

    public static void MapSearchApi(this IEndpointRouteBuilder app)
    {
        app.MapGet("/api/Search", (HttpRequest request, string? query, int? skip, string? section, string? subsection, ContentStore store) =>
        {
            var siteUrl = $"{request.Scheme}://{request.Host}";
            return ContentApi.Json(Search(Index(store), query, skip ?? 0, section, subsection, siteUrl));
        });

        app.MapGet("/api/search/getautocomplete/{term}", (string term, ContentStore store) =>
            ContentApi.Json(new JsonArray(Suggest(Index(store), term)
                .Select(word => (JsonNode)new JsonObject { ["Query"] = word, ["Type"] = "Sökord" }).ToArray())));
    }

    public static List<SearchPage> Index(ContentStore store)
    {
        return store.Pages
            .Where(page => ContentStore.ContentType(page) is not ("SearchPage" or null) && page["authModel"] == null)
            .Select(page =>
            {
                var url = "/" + ContentStore.NormalizeUrl((string?)page["url"]);
                var segments = url.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);
                var company = segments.FirstOrDefault() == "foretag";
                var below = company ? segments.Skip(1) : segments;
                return new SearchPage(
                    url.Length > 1 ? url + "/" : url,
                    (string?)page["title"] ?? (string?)page["name"] ?? url,
                    PlainText(page),
                    company ? CompanySection : PrivateSection,
                    below.FirstOrDefault() ?? string.Empty,
                    page["breadcrumbs"] as JsonArray);
            })
            .ToList();
    }

    /// <summary>
    /// The words of every text of the page, without markup; addresses, links, colours, icons,
    /// ids, types and breadcrumbs left out.
    /// </summary>
    public static string PlainText(JsonNode? node)
    {
        return node switch
        {
            JsonObject obj => string.Join(" ", obj
                .Where(property => property.Key is not ("published" or "contentType" or "id" or "displayOption" or "breadcrumbs" or "icon")
                                   && !Regex.IsMatch(property.Key, "(url|Url|link|Link|olor)$"))
                .Select(property => PlainText(property.Value))),
            JsonArray array => string.Join(" ", array.Select(PlainText)),
            JsonValue value when value.TryGetValue<string>(out var text) && !text.StartsWith('/') && !text.StartsWith("http") =>
                Regex.Replace(text, "<[^>]*>", " "),
            _ => string.Empty
        };
    }

    private static bool Matches(SearchPage page, string[] words)
    {
        return words.All(word => page.Title.Contains(word, StringComparison.CurrentCultureIgnoreCase)
                                 || page.Text.Contains(word, StringComparison.CurrentCultureIgnoreCase));
    }

    /// <summary>
    /// The hits of all words of the query. Facets list the subsections of the private (facets) and
    /// company (ffacets) hits; a section, and a subsection named by the section and its id, narrow
    /// the hits, which come ten at a time from skip.
    /// </summary>
    public static JsonObject Search(List<SearchPage> index, string? query, int skip, string? section, string? subsection, string siteUrl)
    {
        var words = (query ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var hits = words.Length == 0 ? new List<SearchPage>() : index.Where(page => Matches(page, words)).ToList();

        JsonArray Facets(string facetSection) => new(hits
            .Where(hit => hit.Section == facetSection && hit.Subsection.Length > 0)
            .Select(hit => hit.Subsection).Distinct().OrderBy(id => id)
            .Select(id => (JsonNode)new JsonObject { ["FacetId"] = id, ["FacetName"] = FacetName(index, facetSection, id) })
            .ToArray());

        var facets = Facets(PrivateSection);
        var companyFacets = Facets(CompanySection);
        var narrowed = hits
            .Where(hit => string.IsNullOrEmpty(section) || hit.Section == section)
            .Where(hit => string.IsNullOrEmpty(subsection) || hit.Section + hit.Subsection == subsection)
            .ToList();

        return new JsonObject
        {
            ["totalHits"] = narrowed.Count,
            ["searchAll"] = string.IsNullOrEmpty(section),
            ["facets"] = facets,
            ["ffacets"] = companyFacets,
            ["result"] = new JsonArray(narrowed.Skip(Math.Max(skip, 0)).Take(PageSize).Select(hit => (JsonNode)new JsonObject
            {
                ["Title"] = hit.Title,
                ["Excerpt"] = Excerpt(hit.Text, words),
                ["Url"] = siteUrl + hit.Url,
                ["Section"] = hit.Section,
                ["Subsection"] = hit.Subsection,
                ["BreadCrumbs"] = new JsonArray((hit.Breadcrumbs ?? new JsonArray()).Select(crumb => (JsonNode)new JsonObject
                {
                    ["PageName"] = (string?)crumb?["pageName"],
                    ["Url"] = (string?)crumb?["url"]
                }).ToArray())
            }).ToArray())
        };
    }

    /// <summary>
    /// The name the breadcrumbs give the top page of a subsection, or the subsection's id.
    /// </summary>
    private static string FacetName(List<SearchPage> index, string section, string id)
    {
        var top = section == CompanySection ? $"/foretag/{id}/" : $"/{id}/";
        var crumb = index.SelectMany(p => p.Breadcrumbs ?? new JsonArray()).FirstOrDefault(c => (string?)c?["url"] == top);
        return (string?)crumb?["pageName"] ?? CultureInfo.InvariantCulture.TextInfo.ToTitleCase(id.Replace('-', ' '));
    }

    /// <summary>
    /// Up to 200 characters of the text around the first word of the query.
    /// </summary>
    private static string Excerpt(string text, string[] words)
    {
        text = Regex.Replace(text, @"\s+", " ").Trim();
        var at = words.Select(word => text.IndexOf(word, StringComparison.CurrentCultureIgnoreCase)).Where(i => i >= 0).DefaultIfEmpty(0).Min();
        var start = Math.Max(0, at - 60);
        var excerpt = text.Substring(start, Math.Min(200, text.Length - start));
        return (start > 0 ? "…" : string.Empty) + excerpt + (start + excerpt.Length < text.Length ? "…" : string.Empty);
    }

    /// <summary>
    /// Up to ten words of the pages that begin with the term, most frequent first.
    /// </summary>
    public static IEnumerable<string> Suggest(List<SearchPage> index, string term)
    {
        return index
            .SelectMany(page => Regex.Matches(page.Title + " " + page.Text, @"[\p{L}\p{N}-]+").Select(m => m.Value.ToLowerInvariant()))
            .Where(word => word.Length > term.Length && word.StartsWith(term.ToLowerInvariant(), StringComparison.Ordinal))
            .GroupBy(word => word)
            .OrderByDescending(group => group.Count()).ThenBy(group => group.Key)
            .Take(10)
            .Select(group => group.Key);
    }
}

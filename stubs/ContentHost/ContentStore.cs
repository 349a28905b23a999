// Stand-in for the CMS site that hosts the client (not available here): the content it holds,
// read from the JSON files under its data folder.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ContentHost;

/// <summary>
/// The site's content: one JSON file per page under data/pages (each names its own "url"), and one
/// JSON file per other kind of content under data.
/// </summary>
public class ContentStore
{
    private readonly string _dataPath;
    private readonly Dictionary<string, JsonObject> _pages = new(StringComparer.OrdinalIgnoreCase);

    public ContentStore(string dataPath)
    {
        _dataPath = dataPath;
        foreach (var file in Directory.GetFiles(Path.Combine(dataPath, "pages"), "*.json"))
        {
            var page = (JsonObject)JsonNode.Parse(File.ReadAllText(file))!;
            _pages[NormalizeUrl((string?)page["url"])] = page;
        }
    }

    public IEnumerable<JsonObject> Pages => _pages.Values;

    /// <summary>
    /// "/foretag/", "foretag" and "/foretag" are the same page; "/" and "" are the start page.
    /// </summary>
    public static string NormalizeUrl(string? url)
    {
        return (url ?? string.Empty).Split('?', '#')[0].Trim('/');
    }

    public JsonObject? FindPage(string? url)
    {
        return _pages.TryGetValue(NormalizeUrl(url), out var page) ? page : null;
    }

    /// <summary>
    /// The last entry of a page's content type, the name its view model goes by.
    /// </summary>
    public static string? ContentType(JsonObject page)
    {
        return page["contentType"] is JsonArray types && types.Count > 0 ? (string?)types[^1] : null;
    }

    /// <summary>
    /// The JSON file data/{name}.json.
    /// </summary>
    public JsonNode? Read(string name)
    {
        var file = Path.Combine(_dataPath, name + ".json");
        return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) : null;
    }

    /// <summary>
    /// The objects of the JSON list in data/{name}.json, none when there is no such file.
    /// </summary>
    public IEnumerable<JsonObject> ReadList(string name) => (Read(name) as JsonArray ?? new JsonArray()).OfType<JsonObject>();

    public T? Read<T>(string name)
    {
        var node = Read(name);
        return node == null ? default : node.Deserialize<T>(JsonOptions);
    }

    public static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);
}

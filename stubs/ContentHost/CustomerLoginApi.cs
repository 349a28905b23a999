// Stand-in for the CMS site that hosts the client (not available here): pages kept for some
// customers. A page whose data has an "authModel" is protected: its content is only given when a
// customerauth header value is "{profileId}:{password}" with the password data/customers.json
// holds for that page; otherwise the page comes as its login texts alone.
using System.Text.Json.Nodes;
using Microsoft.Extensions.Primitives;

namespace ContentHost;

public static class CustomerLoginApi
{
    private static readonly string[] KeptOnLogin = { "url", "contentType", "id", "name", "title", "breadcrumbs", "published" };

    public static void MapCustomerLoginApi(this IEndpointRouteBuilder app)
    {
        // "Forgot password": a known e-mail of the page's customer gets a new one (status 3), another
        // e-mail is refused (status 1), a page without customers is an error (status 2).
        app.MapGet("/api/customerlogin", (string? email, string? page, ContentStore store) =>
        {
            var customer = Customer(store, page);
            var known = customer?["emails"] is JsonArray emails && emails.Any(e => string.Equals((string?)e, email?.Trim(), StringComparison.OrdinalIgnoreCase));
            return ContentApi.Json(new JsonObject
            {
                ["success"] = known,
                ["status"] = customer == null ? 2 : known ? 3 : 1
            });
        });
    }

    /// <summary>
    /// The page as the visitor may see it: whole without its authModel for a right password, else
    /// only its login texts, with badPassword set when a password for its profile was wrong.
    /// </summary>
    public static JsonObject? Guard(JsonObject? page, StringValues customerAuth, ContentStore store)
    {
        if (page?["authModel"] is not JsonObject authModel)
        {
            return page;
        }
        var profileId = (string?)authModel["profileId"];
        var passwords = customerAuth.SelectMany(header => (header ?? string.Empty).Split(','))
            .Select(value => value.Trim().Split(':', 2))
            .Where(parts => parts.Length == 2 && string.Equals(parts[0], profileId, StringComparison.OrdinalIgnoreCase))
            .Select(parts => parts[1])
            .ToList();
        if (passwords.Count > 0 && passwords.Contains((string?)Customer(store, (string?)page["id"])?["password"]))
        {
            var content = (JsonObject)page.DeepClone();
            content.Remove("authModel");
            return content;
        }
        var login = new JsonObject(KeptOnLogin.Where(page.ContainsKey).Select(name => KeyValuePair.Create(name, page[name]?.DeepClone())));
        var model = (JsonObject)authModel.DeepClone();
        model["badPassword"] = passwords.Count > 0;
        login["authModel"] = model;
        return login;
    }

    private static JsonObject? Customer(ContentStore store, string? page)
    {
        return store.ReadList("customers").FirstOrDefault(c => (string?)c["page"] == page);
    }
}

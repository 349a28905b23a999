// Stand-in for the CMS site that hosts the client (not available here): what it passes on from
// the recruitment system (open jobs, data/jobs.json) and the customer forum (questions,
// data/kundo.json).
using System.Text.Json.Nodes;

namespace ContentHost;

public static class ExternalServicesApi
{
    public static void MapExternalServicesApi(this IEndpointRouteBuilder app)
    {
        // Open jobs, the nearest last application day first.
        app.MapGet("/api/Jobs/GetVacancies", (ContentStore store) => ContentApi.Json(new JsonArray(Vacancies(store)
            .OrderBy(job => (string?)job["ApplicationDeadline"])
            .Select(job => (JsonNode)new JsonObject
            {
                ["Id"] = (string?)job["Id"],
                ["Title"] = (string?)job["Title"],
                ["Duration"] = (string?)job["Duration"],
                ["Date"] = (string?)job["ApplicationDeadline"]
            }).ToArray())));

        app.MapGet("/api/Jobs/GetVacancy/{id}", (string id, ContentStore store) =>
            ContentApi.Json(Vacancies(store).FirstOrDefault(job => (string?)job["Id"] == id)?.DeepClone()));

        // The questions of a forum: the most commented first for sort=popular, else the newest
        // first.
        app.MapGet("/api/kundo/get/{forumId}", (string forumId, string? sort, ContentStore store) =>
        {
            if (store.Read("kundo")?[forumId] is not JsonArray questions)
            {
                return Results.NotFound();
            }
            var ordered = sort == "popular"
                ? questions.OrderByDescending(q => (int?)q?["comments"])
                : questions.OrderByDescending(q => (string?)q?["date"]);
            return ContentApi.Json(new JsonArray(ordered.Select(q => q!.DeepClone()).ToArray()));
        });
    }

    private static IEnumerable<JsonObject> Vacancies(ContentStore store) =>
        store.ReadList("jobs");
}

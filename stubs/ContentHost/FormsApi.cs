// Stand-in for the CMS site that hosts the client (not available here): it receives the dynamic
// forms the client posts, checks them against the form blocks in the page data and keeps each
// accepted submission with its files in the folder named by FormSubmissions:Folder. It also
// renders the CMS's own forms that CustomFormContainerBlock shows in a frame (data/epiforms.json).
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ContentHost;

public static class FormsApi
{
    public static void MapFormsApi(this IEndpointRouteBuilder app)
    {
        // One multipart post per submission: FormId, a part per field, files as "file" and, after a
        // BankID check, the verified user's key as "ckformsvu".
        app.MapPost("/api/form/sendform", async (HttpRequest request, ContentStore store, IConfiguration configuration, IWebHostEnvironment environment) =>
        {
            if (!request.HasFormContentType)
            {
                return Results.BadRequest("Formuläret saknas.");
            }
            var form = await request.ReadFormAsync();
            var block = FindBlock(store, "DynamicFormBlock", form["FormId"]);
            if (block == null)
            {
                return Results.BadRequest("Okänt formulär.");
            }
            var missing = MissingFields(block, form);
            if (missing.Count > 0)
            {
                return Results.BadRequest("Obligatoriska fält saknas: " + string.Join(", ", missing));
            }
            var folder = Path.Combine(environment.ContentRootPath, configuration["FormSubmissions:Folder"] ?? "form-submissions",
                $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{form["FormId"]}-{Guid.NewGuid():N}");
            Directory.CreateDirectory(folder);
            foreach (var file in form.Files)
            {
                await using var target = File.Create(Path.Combine(folder, Path.GetFileName(file.FileName)));
                await file.CopyToAsync(target);
            }
            var submission = new JsonObject
            {
                ["FormId"] = form["FormId"].ToString(),
                ["Received"] = DateTime.UtcNow,
                ["Fields"] = new JsonObject(form.Where(part => part.Key != "FormId")
                    .Select(part => KeyValuePair.Create(part.Key, (JsonNode?)part.Value.ToString()))),
                ["Files"] = new JsonArray(form.Files.Select(file => (JsonNode)Path.GetFileName(file.FileName)).ToArray())
            };
            await File.WriteAllTextAsync(Path.Combine(folder, "submission.json"), submission.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            return Results.Ok();
        });

        // The CMS's form in a page of its own, for the frame of a CustomFormContainerBlock.
        app.MapGet("/Form/GetForm", (string? id, ContentStore store) =>
        {
            if (id == null || store.Read("epiforms")?[id] is not JsonObject epiForm)
            {
                return Results.NotFound();
            }
            var html = new StringBuilder("<!DOCTYPE html><html lang=\"sv\"><head><meta charset=\"utf-8\"><title>Formulär</title></head><body><form>");
            html.Append($"<h2>{WebUtility.HtmlEncode((string?)epiForm["title"])}</h2>");
            foreach (var field in (epiForm["fields"] as JsonArray ?? new JsonArray()).Select(f => WebUtility.HtmlEncode((string?)f)))
            {
                html.Append($"<p><label>{field}<br><input name=\"{field}\"></label></p>");
            }
            html.Append($"<button type=\"button\">{WebUtility.HtmlEncode((string?)epiForm["submitText"])}</button></form></body></html>");
            return Results.Content(html.ToString(), "text/html; charset=utf-8");
        });
    }

    /// <summary>
    /// The labels of the required fields the post leaves empty; an unchecked box posts "False".
    /// </summary>
    public static List<string> MissingFields(JsonObject block, IFormCollection form)
    {
        return (block["formItemsContentArea"] as JsonArray ?? new JsonArray()).OfType<JsonObject>()
            .Where(field => (bool?)field["required"] == true && (string?)field["fieldName"] is { } name
                            && form[name].ToString() is var value && (value.Length == 0 || value == "False"))
            .Select(field => (string?)field["label"] ?? (string)field["fieldName"]!)
            .ToList();
    }

    /// <summary>
    /// The block of that content type and block id in any page's content areas.
    /// </summary>
    public static JsonObject? FindBlock(ContentStore store, string contentType, string? blockId)
    {
        return store.Pages.SelectMany(page => Descendants(page))
            .FirstOrDefault(node => ContentStore.ContentType(node) == contentType && node["blockId"]?.ToString() == blockId);
    }

    private static IEnumerable<JsonObject> Descendants(JsonNode? node)
    {
        var children = node switch
        {
            JsonObject item => item.Select(property => property.Value),
            JsonArray items => items.AsEnumerable(),
            _ => Enumerable.Empty<JsonNode?>()
        };
        foreach (var child in children)
        {
            if (child is JsonObject item)
            {
                yield return item;
            }
            foreach (var descendant in Descendants(child))
            {
                yield return descendant;
            }
        }
    }
}

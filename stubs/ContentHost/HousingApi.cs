// Stand-in for the CMS site that hosts the client (not available here): what it passes on from
// the housing system (vacant apartments, data/apartments.json), the premises listing
// (data/premises.json), its neighbourhood pages (data/neighborhoods.json), the grid's outage
// reports (data/outages.json) and the meter change plan (data/meterchange.json).
using System.Globalization;
using System.Net;
using System.Text.Json.Nodes;

namespace ContentHost;

public static class HousingApi
{
    private static readonly string[] MeterTypes = { "El", "Fv", "Va" };

    public static void MapHousingApi(this IEndpointRouteBuilder app)
    {
        // The vacant apartments with the ranges and choices the filters offer.
        app.MapGet("/api/Vitec/GetPublishedApartments/{company}", (ContentStore store) =>
        {
            var apartments = store.ReadList("apartments").ToList();
            var costs = apartments.Select(a => (int)a["Cost"]!).DefaultIfEmpty(0).ToList();
            var rooms = apartments.Select(a => (int)a["Rooms"]!).Distinct().OrderBy(r => r).ToList();
            return ContentApi.Json(new JsonObject
            {
                ["Rooms"] = new JsonArray(rooms.Select(r => (JsonNode)r).ToArray()),
                ["MinPrice"] = costs.Min(),
                ["MaxPrice"] = costs.Max(),
                ["MinRooms"] = rooms.DefaultIfEmpty(0).Min(),
                ["MaxRooms"] = rooms.DefaultIfEmpty(0).Max(),
                ["Areas"] = Strings(apartments.Select(a => (string?)a["Area"])),
                ["Tags"] = Strings(apartments.SelectMany(a => (a["Tags"] as JsonArray ?? new JsonArray()).Select(t => (string?)t))),
                ["Types"] = Strings(apartments.Select(a => (string?)a["Type"])),
                ["PublishedObjects"] = new JsonArray(apartments.Select(a => a.DeepClone()).ToArray())
            });
        });

        app.MapGet("/api/objektvision/getall", (ContentStore store) => ContentApi.Json(new JsonObject
        {
            ["Pager"] = null,
            ["Result"] = store.Read("premises")
        }));

        // Addresses that hold the term, with their neighbourhood.
        app.MapGet("/api/neighborhood/autocomplete/{term}", (string term, ContentStore store) =>
            ContentApi.Json(new JsonArray((store.Read("neighborhoods")?["addresses"] as JsonArray ?? new JsonArray())
                .Where(a => ((string?)a?["Address"] ?? string.Empty).Contains(term, StringComparison.CurrentCultureIgnoreCase))
                .Select(a => a!.DeepClone()).ToArray())));

        // The neighbourhoods under the page with the id.
        app.MapGet("/api/neighborhood/GetAll/{parentId}", (int parentId, ContentStore store) =>
            ContentApi.Json(new JsonArray((store.Read("neighborhoods")?["areas"] as JsonArray ?? new JsonArray())
                .Where(a => (int?)a?["parentId"] == parentId)
                .Select(a => (JsonNode)new JsonObject
                {
                    ["Id"] = (int)a!["id"]!, ["Title"] = (string?)a["title"], ["Url"] = (string?)a["url"],
                    ["Latitude"] = (double)a["latitude"]!, ["Longitude"] = (double)a["longitude"]!
                }).ToArray())));

        app.MapGet("/api/Outage/Get", (HttpRequest request, ContentStore store) =>
            ContentApi.Json(Outages(Outage(store), $"{request.Scheme}://{request.Host}")));

        // The area of an outage, as a KML polygon for the map.
        app.MapGet("/api/Outage/Kml/{id}", (string id, ContentStore store) =>
        {
            var outage = Outage(store).FirstOrDefault(o => (string?)o["id"] == id);
            return outage == null ? Results.NotFound() : Results.Text(Kml(outage), "application/vnd.google-earth.kml+xml");
        });

        // One zone per meter type it has, with that type's status and counts.
        app.MapGet("/api/MeterChange/GetAll", (ContentStore store) =>
            ContentApi.Json(new JsonArray(Zones(store).SelectMany(zone => Enumerable.Range(0, MeterTypes.Length)
                .Where(type => zone["meters"]?[type.ToString(CultureInfo.InvariantCulture)] != null)
                .Select(type => (JsonNode)ZoneInfo(zone, type))).ToArray())));

        // The zones as GeoJSON: for one meter type, or for all with each type's counts.
        app.MapGet("/api/meterchange/geojson/{type?}", (int? type, ContentStore store) =>
            ContentApi.Json(new JsonObject
            {
                ["type"] = "FeatureCollection",
                ["features"] = new JsonArray(Zones(store)
                    .Where(zone => type == null || zone["meters"]?[type.Value.ToString(CultureInfo.InvariantCulture)] != null)
                    .Select(zone => (JsonNode)new JsonObject
                    {
                        ["type"] = "Feature",
                        ["geometry"] = new JsonObject { ["type"] = "Polygon", ["coordinates"] = new JsonArray(zone["polygon"]!.DeepClone()) },
                        ["properties"] = type == null ? AllTypes(zone) : ZoneInfo(zone, type.Value)
                    }).ToArray())
            }));
    }

    private static JsonArray Strings(IEnumerable<string?> values) =>
        new(values.Where(v => !string.IsNullOrEmpty(v)).Distinct().OrderBy(v => v).Select(v => (JsonNode)v!).ToArray());

    private static List<JsonObject> Outage(ContentStore store) => store.ReadList("outages").ToList();

    /// <summary>
    /// Per service, the disturbances and planned outages not yet over with the customers they
    /// affect; each outage with its latest report; the areas of those not over, as KML.
    /// </summary>
    public static JsonObject Outages(List<JsonObject> outages, string siteUrl)
    {
        var current = outages.Where(o => (int)o["status"]! != 0).ToList();
        return new JsonObject
        {
            ["Stats"] = new JsonArray(outages.Select(o => (string)o["service"]!).Distinct().Select(service =>
            {
                var ofService = current.Where(o => (string?)o["service"] == service).ToList();
                int Customers(string kind) => ofService.Where(o => (string?)o["kind"] == kind).Sum(o => (int)o["affectedCustomers"]!);
                return (JsonNode)new JsonObject
                {
                    ["Header"] = service,
                    ["Disturbances"] = ofService.Count(o => (string?)o["kind"] == "disturbance"),
                    ["Planned"] = ofService.Count(o => (string?)o["kind"] == "planned"),
                    ["DisturbanceCurrentAffectedCustomers"] = Customers("disturbance"),
                    ["PlannedCurrentAffectedCustomers"] = Customers("planned"),
                    ["HasAffectedCustomers"] = Customers("disturbance") + Customers("planned") > 0
                };
            }).ToArray()),
            ["Info"] = new JsonArray(outages.Select(o => (JsonNode)new JsonObject
            {
                ["Title"] = (string?)o["title"],
                ["Details"] = new JsonArray(new JsonObject
                {
                    ["Text"] = (string?)o["text"],
                    ["Date"] = (string?)o["date"],
                    ["DateString"] = DateTime.Parse((string)o["date"]!, CultureInfo.InvariantCulture).ToString("d MMMM HH:mm", new CultureInfo("sv-SE")),
                    ["StatusText"] = (string?)o["statusText"],
                    ["Status"] = (int)o["status"]!
                })
            }).ToArray()),
            ["KmlUrls"] = new JsonArray(current.Select(o => (JsonNode)$"{siteUrl}/api/Outage/Kml/{o["id"]}").ToArray())
        };
    }

    private static string Kml(JsonObject outage)
    {
        var coordinates = string.Join(" ", (outage["area"] as JsonArray ?? new JsonArray())
            .Select(p => string.Create(CultureInfo.InvariantCulture, $"{(double)p![0]!},{(double)p[1]!},0")));
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark>" +
               $"<name>{WebUtility.HtmlEncode((string?)outage["title"])}</name><Polygon><outerBoundaryIs><LinearRing><coordinates>{coordinates}</coordinates>" +
               "</LinearRing></outerBoundaryIs></Polygon></Placemark></Document></kml>";
    }

    private static IEnumerable<JsonObject> Zones(ContentStore store) => store.ReadList("meterchange");

    private static JsonObject ZoneInfo(JsonObject zone, int type)
    {
        var meters = zone["meters"]![type.ToString(CultureInfo.InvariantCulture)]!;
        return new JsonObject
        {
            ["name"] = (string?)zone["name"],
            ["displayName"] = (string?)zone["displayName"],
            ["status"] = (int)meters["status"]!,
            ["start"] = (string?)zone["start"],
            ["end"] = (string?)zone["end"],
            ["total"] = (int)meters["total"]!,
            ["Completed"] = (int)meters["completed"]!,
            ["type"] = type
        };
    }

    /// <summary>
    /// A zone's counts for every meter type, and its own status: the status its meter types share,
    /// or ongoing when they are partly done.
    /// </summary>
    private static JsonObject AllTypes(JsonObject zone)
    {
        var properties = new JsonObject
        {
            ["name"] = (string?)zone["name"], ["displayName"] = (string?)zone["displayName"], ["start"] = (string?)zone["start"], ["end"] = (string?)zone["end"]
        };
        var statuses = new List<int>();
        for (var type = 0; type < MeterTypes.Length; type++)
        {
            var meters = zone["meters"]?[type.ToString(CultureInfo.InvariantCulture)];
            properties["total" + MeterTypes[type]] = (int?)meters?["total"] ?? 0;
            properties["completed" + MeterTypes[type]] = (int?)meters?["completed"] ?? 0;
            if (meters != null)
            {
                statuses.Add((int)meters["status"]!);
            }
        }
        properties["status"] = statuses.Distinct().Count() > 1 ? 1 : statuses.DefaultIfEmpty(0).Min();
        return properties;
    }
}

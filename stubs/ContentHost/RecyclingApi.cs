// Stand-in for the CMS site that hosts the client (not available here): the recycling guide, the
// recycling stations (as the station system would give them), the recycling centres' opening
// hours and visitor statistics, and the garbage collection schedules, from the data files
// recycling.json, stations.json, openinghours.json and garbage.json.
using System.Globalization;
using System.Text.Json.Nodes;

namespace ContentHost;

public static class RecyclingApi
{
    private static readonly CultureInfo Swedish = new("sv-SE");
    private static readonly string[] WeekDays = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

    public static void MapRecyclingApi(this IEndpointRouteBuilder app)
    {
        app.MapGet("/api/RecyclingGuide/GetItemResult", (ContentStore store) => ContentApi.Json(store.Read("recycling")?["items"]?.DeepClone()));
        app.MapGet("/api/RecyclingGuide/GetMap", (ContentStore store) => ContentApi.Json(store.Read("recycling")?["places"]?.DeepClone()));
        app.MapGet("/api/RecyclingGuide/GetContainers", (ContentStore store) => ContentApi.Json(store.Read("recycling")?["containers"]?.DeepClone()));
        app.MapGet("/api/Thor/Stations", (ContentStore store) => ContentApi.Json(store.Read("stations")));

        app.MapGet("/api/RecycleOpenTimes/GetAllOpenTimes", (ContentStore store) =>
        {
            var hours = new OpeningHours(store, DateTime.Now);
            return ContentApi.Json(new JsonObject
            {
                ["ReturenOpenTimes"] = hours.Regular("Returen"),
                ["ReturenCurrVistors"] = hours.CurrentVisitors("Returen"),
                ["ReturenAbnDays"] = hours.AbnDays("Returen"),
                ["TvetaOpenTimes"] = hours.Regular("Tveta"),
                ["TvetaCurrVisitors"] = hours.CurrentVisitors("Tveta"),
                ["TvetaAbnDays"] = hours.AbnDays("Tveta"),
                ["CirkelnOpenTimes"] = hours.Regular("Cirkeln"),
                ["CirkelnAbnDays"] = hours.AbnDays("Cirkeln")
            });
        });
        app.MapGet("/api/RecycleOpenTimes/GetReturenVisitorStatisics", (ContentStore store) => ContentApi.Json(new OpeningHours(store, DateTime.Now).Statistics("Returen")));
        app.MapGet("/api/RecycleOpenTimes/GetTvetaVisitorStatisics", (ContentStore store) => ContentApi.Json(new OpeningHours(store, DateTime.Now).Statistics("Tveta")));

        // The centres of the opening hours block whose id is asked: this week day by day.
        app.MapGet("/api/v2/openinghours/GetOpeningHoursExtended/{id}", (string id, ContentStore store) =>
        {
            var hours = new OpeningHours(store, DateTime.Now);
            var centrals = hours.CentralsOfBlock(id);
            return centrals == null ? Results.NotFound() : ContentApi.Json(new JsonObject
            {
                ["Centrals"] = new JsonArray(centrals.Select(hours.Week).ToArray()),
                ["LiveVisitorCountText"] = (string?)hours.Data["liveVisitorCountText"],
                ["VisitingStatusDescription"] = (string?)hours.Data["visitingStatusDescription"]
            });
        });

        // Today's and tomorrow's hours of Returen and Tveta, with the regular hours beside them.
        app.MapGet("/api/recycleopeninghours/GetOpeningHours/{id}", (string id, ContentStore store) =>
        {
            var hours = new OpeningHours(store, DateTime.Now);
            return hours.CentralsOfBlock(id) == null ? Results.NotFound() : ContentApi.Json(new JsonObject
            {
                ["ReturenOpeningHours"] = hours.TodayAndTomorrow("Returen"),
                ["TvetaOpeningHours"] = hours.TodayAndTomorrow("Tveta")
            });
        });

        app.MapGet("/api/thorweb/garbagecollection/autocomplete/{term}", (string term, ContentStore store) =>
            ContentApi.Json(new JsonArray(Addresses(store)
                .Select(address => (string)address["address"]!)
                .Where(address => address.Contains(term, StringComparison.CurrentCultureIgnoreCase))
                .Take(10).Select(address => (JsonNode)address).ToArray())));

        app.MapGet("/api/thorweb/garbagecollection/schedule/{address}", (string address, ContentStore store) =>
        {
            var found = Addresses(store).FirstOrDefault(a => string.Equals((string?)a["address"], address.Trim(), StringComparison.CurrentCultureIgnoreCase));
            return found == null ? Results.NotFound() : ContentApi.Json(Schedule(found, DateTime.Today));
        });
    }

    private static IEnumerable<JsonObject> Addresses(ContentStore store) =>
        store.ReadList("garbage");

    /// <summary>
    /// Each bin's collection days, from its start date every interval, from a month ago to three
    /// months ahead.
    /// </summary>
    public static JsonArray Schedule(JsonObject address, DateTime today)
    {
        var days = new JsonArray();
        foreach (var bin in (address["bins"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
        {
            var interval = (int)bin["intervalDays"]!;
            var date = DateTime.Parse((string)bin["start"]!, CultureInfo.InvariantCulture);
            if (date < today.AddMonths(-1))
            {
                date = date.AddDays((today.AddMonths(-1) - date).Days / interval * interval);
            }
            for (; date <= today.AddMonths(3); date = date.AddDays(interval))
            {
                days.Add(new JsonObject
                {
                    ["containerId"] = (string?)bin["containerId"],
                    ["date"] = date.ToString("yyyy-MM-dd'T'00:00:00", CultureInfo.InvariantCulture),
                    ["title"] = (string?)bin["title"]
                });
            }
        }
        return days;
    }

    /// <summary>
    /// The opening hours of the recycling centres: the regular hours per weekday (1 Monday to 7
    /// Sunday, "hh:mm-hh:mm", empty: closed), deviating days that recur each year (month-day), and
    /// the usual number of visitors per hour and weekday.
    /// </summary>
    public class OpeningHours
    {
        private readonly DateTime _now;

        public OpeningHours(ContentStore store, DateTime now)
        {
            Data = store.Read("openinghours") as JsonObject ?? new JsonObject();
            _now = now;
        }

        public JsonObject Data { get; }

        private JsonObject Central(string name) => (JsonObject)Data["centrals"]![name]!;

        public string[]? CentralsOfBlock(string id) =>
            (Data["blocks"]?[id] as JsonArray)?.Select(c => (string)c!).ToArray();

        private static int WeekDay(DateTime date) => date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;

        /// <summary>
        /// The regular hours of the days the centre opens; a closed day is left out.
        /// </summary>
        public JsonObject Regular(string central) => new(((JsonObject)Central(central)["regular"]!)
            .Where(day => !string.IsNullOrEmpty((string?)day.Value))
            .Select(day => KeyValuePair.Create(day.Key, day.Value!.DeepClone())));

        private string RegularHours(string central, DateTime date) => (string?)Central(central)["regular"]?[WeekDay(date).ToString(CultureInfo.InvariantCulture)] ?? string.Empty;

        /// <summary>
        /// The deviation of the date, from the recurring deviating days.
        /// </summary>
        private JsonObject? Deviation(string central, DateTime date) =>
            (Central(central)["deviations"] as JsonArray)?.OfType<JsonObject>().FirstOrDefault(d => (string?)d["day"] == date.ToString("MM-dd", CultureInfo.InvariantCulture));

        private string Hours(string central, DateTime date) => Deviation(central, date) is { } deviation ? (string?)deviation["open"] ?? string.Empty : RegularHours(central, date);

        /// <summary>
        /// The days of the coming two months on which any centre deviates, in date order, each with
        /// this centre's hours that day (and its deviation's description where it deviates).
        /// </summary>
        public JsonArray AbnDays(string central)
        {
            var days = new JsonArray();
            var centrals = ((JsonObject)Data["centrals"]!).Select(c => c.Key).ToList();
            for (var date = _now.Date; date <= _now.Date.AddMonths(2); date = date.AddDays(1))
            {
                if (centrals.Any(c => Deviation(c, date) != null))
                {
                    days.Add(new JsonObject
                    {
                        ["Date"] = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        ["Open"] = Hours(central, date),
                        ["Descr"] = (string?)Deviation(central, date)?["descr"]
                    });
                }
            }
            return days;
        }

        private static (TimeSpan Open, TimeSpan Close)? Parse(string hours)
        {
            var parts = hours.Split('-');
            return parts.Length == 2 && TimeSpan.TryParse(parts[0], CultureInfo.InvariantCulture, out var open) && TimeSpan.TryParse(parts[1], CultureInfo.InvariantCulture, out var close)
                ? (open, close) : null;
        }

        private int UsualVisitors(string central, DateTime time)
        {
            var row = (Central(central)["statistics"] as JsonArray)?.FirstOrDefault(r => (string?)r?["Time"] == time.ToString("HH", CultureInfo.InvariantCulture));
            return (int?)row?[WeekDays[(int)time.DayOfWeek]] ?? 0;
        }

        /// <summary>
        /// The usual visitors of this hour while the centre is open, else none.
        /// </summary>
        public int CurrentVisitors(string central)
        {
            var open = Parse(Hours(central, _now));
            return open is { } o && _now.TimeOfDay >= o.Open && _now.TimeOfDay < o.Close ? UsualVisitors(central, _now) : 0;
        }

        /// <summary>
        /// The usual visitors per hour and weekday on the chart's scale, 0 to 13, where 13 is the
        /// centre's busiest hour.
        /// </summary>
        public JsonObject Statistics(string central)
        {
            var rows = Central(central)["statistics"] as JsonArray ?? new JsonArray();
            var peak = Math.Max(1, rows.SelectMany(row => WeekDays.Select(day => (int?)row?[day] ?? 0)).DefaultIfEmpty(0).Max());
            string Scaled(JsonNode? visitors) => ((int)visitors! * 13.0 / peak).ToString("0.#", CultureInfo.InvariantCulture);
            return new JsonObject
            {
                ["CurrentVistors"] = CurrentVisitors(central),
                ["Data"] = new JsonArray(rows.Select(row => (JsonNode)new JsonObject
                {
                    ["Time"] = (string?)row!["Time"],
                    ["Monday"] = Scaled(row["Monday"]), ["Tuesday"] = Scaled(row["Tuesday"]), ["Wednesday"] = Scaled(row["Wednesday"]),
                    ["Thursday"] = Scaled(row["Thursday"]), ["Friday"] = Scaled(row["Friday"]), ["Saturday"] = Scaled(row["Saturday"]),
                    ["Sunday"] = Scaled(row["Sunday"])
                }).ToArray())
            };
        }

        private JsonObject? Details(string central, DateTime date, string hours)
        {
            if (Parse(hours) is not { } open)
            {
                return null;
            }
            var levels = (Data["levels"] as JsonArray ?? new JsonArray()).OfType<JsonObject>().ToList();
            return new JsonObject
            {
                ["Open"] = open.Open.ToString("c", CultureInfo.InvariantCulture),
                ["Close"] = open.Close.ToString("c", CultureInfo.InvariantCulture),
                ["VisitStatus"] = new JsonArray(Enumerable.Range(open.Open.Hours, Math.Max(0, (int)Math.Ceiling(open.Close.TotalHours) - open.Open.Hours)).Select(hour =>
                {
                    var visitors = UsualVisitors(central, date.Date.AddHours(hour));
                    var level = levels.FindIndex(l => visitors <= (int)l["max"]!);
                    return (JsonNode)new JsonObject
                    {
                        ["Hour"] = hour,
                        ["Levels"] = new JsonArray(new JsonObject { ["Level"] = level + 1, ["Label"] = (string?)levels[Math.Max(level, 0)]["label"] })
                    };
                }).ToArray())
            };
        }

        /// <summary>
        /// Today and the six days after: the regular hours, and the deviation where there is one.
        /// </summary>
        public JsonNode Week(string central)
        {
            var days = Enumerable.Range(0, 7).Select(i => _now.Date.AddDays(i)).Select(date =>
            {
                var deviation = Deviation(central, date);
                return (JsonNode)new JsonObject
                {
                    ["Active"] = date == _now.Date,
                    ["DayName"] = Swedish.TextInfo.ToTitleCase(Swedish.DateTimeFormat.GetDayName(date.DayOfWeek)),
                    ["OpenHours"] = Details(central, date, RegularHours(central, date)),
                    ["SpecialDayOpenHours"] = deviation == null ? null : Details(central, date, (string?)deviation["open"] ?? string.Empty)
                        ?? new JsonObject { ["Open"] = "00:00:00", ["Close"] = "00:00:00", ["VisitStatus"] = new JsonArray() },
                    ["SpecialDayName"] = (string?)deviation?["descr"]
                };
            }).ToArray();
            return new JsonObject
            {
                ["Header"] = (string?)Central(central)["header"],
                ["VisitorStatusHeader"] = "Besöksstatus",
                ["LiveVisitorCount"] = CurrentVisitors(central),
                ["OpenToday"] = Parse(Hours(central, _now)) != null,
                ["OpenDays"] = true,
                ["Days"] = new JsonArray(days)
            };
        }

        public JsonObject TodayAndTomorrow(string central)
        {
            static string Show(string hours) => string.IsNullOrEmpty(hours) ? "Stängt" : hours.Replace(':', '.');
            var tomorrow = _now.Date.AddDays(1);
            return new JsonObject
            {
                ["TodaysOpeningHours"] = Show(Hours(central, _now)),
                ["TodaysOriginalOpeningHours"] = Deviation(central, _now) == null ? null : Show(RegularHours(central, _now)),
                ["TomorrowOpeningHours"] = Show(Hours(central, tomorrow)),
                ["TomorrowOriginalOpeningHours"] = Deviation(central, tomorrow) == null ? null : Show(RegularHours(central, tomorrow))
            };
        }
    }
}

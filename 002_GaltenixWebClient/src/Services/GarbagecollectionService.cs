/*
 * Queries the garbage collection endpoints with a URL-encoded search term. Autocomplete returns
 * trimmed suggestions, capped at ten, or an empty list. The schedule keeps entries from today to
 * two months ahead, groups them by title with one entry per date in date order, and names each day
 * in Swedish; it returns null when nothing is left.
 */
using System.Globalization;
using System.Text.Encodings.Web;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Api;

namespace Galtenix.Web.Client.Services
{
    public class GarbagecollectionService : IGarbagecollectionService
    {
        private readonly IApiRequestService<ApiManagementType> _requestService;
        public GarbagecollectionService(IApiRequestService<ApiManagementType> requestService)
        {
            _requestService = requestService;
        }

        public async Task<List<string>> AutoComplete(string searchTerm)
        {
            var response = await _requestService.GetAsync<List<string>>(
                $"api/thorweb/garbagecollection/autocomplete/{UrlEncoder.Default.Encode(searchTerm)}");
            if (response.Model == null || !response.Model.Any())
            {
                return new List<string>();
            }

            // Trimming happens before the cap, so at most ten suggestions come back however many
            // the server sends.
            return response.Model.Select(x => x.Trim()).Take(10).ToList();
        }

        public async Task<List<CalendarScheduleList>> GetSchedule(string searchTerm)
        {
            var response =
                await _requestService.GetAsync<List<CalendarSchedule>>(
                    $"api/thorweb/garbagecollection/schedule/{UrlEncoder.Default.Encode(searchTerm)}", false, JsonOptionsMode.Default);
            if (response.Model == null || !response.Model.Any())
            {
                return null;
            }

            var calendarSchedule = response.Model
                .Where(x => x.Date >= DateTime.Now.Date && x.Date <= DateTime.Now.Date.AddMonths(2)).ToList();
            if (!calendarSchedule.Any())
            {
                return null;
            }

            // Distinct compares titles case-sensitively while the filter below ignores case, so
            // titles differing only in case each get the same set of dates.
            var titles = calendarSchedule.Select(x => x.Title).Distinct();
            var tmpList = new List<CalendarScheduleList>();

            // The Swedish culture is used only for day names; the date text comes from
            // ToShortDateString and follows the current culture.
            CultureInfo culture = new("sv-SE");

            foreach (var title in titles)
            {
                tmpList.Add(new CalendarScheduleList
                {
                    Title = title,
                    CalendarSchedules = calendarSchedule
                        .Where(x => string.Equals(x.Title, title, StringComparison.InvariantCultureIgnoreCase))
                        .GroupBy(x => x.Date)
                        .Select(x => x.First())
                        .OrderBy(x => x.Date)
                        .Select(x => new DayDate
                        {
                            Day = culture.DateTimeFormat.GetDayName(x.Date.DayOfWeek),
                            Date = x.Date.ToShortDateString()
                        })
                        .ToList()
                });
            }

            return tmpList;
        }
    }
}

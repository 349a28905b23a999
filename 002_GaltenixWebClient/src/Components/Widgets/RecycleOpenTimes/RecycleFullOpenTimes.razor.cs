/*
 * Renders a week of opening hours for one recycling centre, Monday to Sunday, with each row
 * showing its date and its times. A row's times come from a matching AbnDay, shown in red, or else
 * from the regular OpenTimes entry. GetOpenTimesForDay resolves every row and normalises
 * 'start-end' strings into 'hh.mm-hh.mm'. IsOpenNow reuses that same path for today and parses the
 * formatted text back, so the visitor count appears only while today's range contains the current
 * time. A Loading component stands in until OpenTimes holds at least one entry.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes
{
    public class RecycleFullOpenTimes : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Null or empty OpenTimes means the data is not there yet, so only the Loading
            // component is rendered.
            if (OpenTimes == null || !OpenTimes.Any())
            {
                __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Loading>(0);
                __builder.CloseComponent();
                return;
            }

            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "opentimes-block__content-tveta col-12 col-sm-4 border");

            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "timescolumn");

            __builder.OpenElement(5, "span");
            __builder.AddAttribute(6, "class", "h3");

            __builder.AddContent(7, Heading);

            __builder.CloseElement();

            // Indices 1 to 7 run Monday to Sunday, the same numbering that GetTodayIndex produces
            // and that OpenTimes is keyed by.
            foreach (var dayIndex in Enumerable.Range(1, 7))
            {
                var dayOfWeek = GetDayOfWeekText(dayIndex);
                var date = GetDateForDayIndex(dayIndex);
                var (times, timeClass) = GetOpenTimesForDay(dayIndex, date);

                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "class", "daytime");

                __builder.OpenElement(10, "span");
                __builder.AddAttribute(11, "class", "day");

                __builder.AddContent(12, dayOfWeek);

                __builder.AddContent(13, " ");

                __builder.AddContent(14, date);

                __builder.CloseElement();
                __builder.AddMarkupContent(15, "\n                    ");

                __builder.OpenElement(16, "span");
                // timeClass is empty for a regular day and 'text-danger' for an AbnDay, so only
                // deviating days get the extra class.
                __builder.AddAttribute(17, "class", "time " + timeClass);

                __builder.AddContent(18, times);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            __builder.CloseElement();

            // The visitor line needs both a count and an open centre; IsOpenNow is evaluated on
            // every render, so after closing time the line is left out at the next render.
            if (CurrentVisitors.HasValue && IsOpenNow())
            {
                __builder.OpenElement(19, "div");
                __builder.AddAttribute(20, "class", "currentvisitors");
                __builder.OpenElement(21, "div");
                __builder.AddAttribute(22, "class", "bg-quaternary");
                __builder.OpenElement(23, "span");
                __builder.AddAttribute(24, "class", " text-sm");
                __builder.AddContent(25, GetCurrentVisitorsText());

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        /// <summary>
        /// Regular hours keyed 1 (Monday) to 7 (Sunday), each value a 'start-end' string; a missing
        /// key renders as 'stängt'.
        /// </summary>
        [Parameter]
        public Dictionary<int, string> OpenTimes { get; set; }
        /// <summary>
        /// Deviating days, matched on Date as a 'yyyy-MM-dd' string and checked before OpenTimes.
        /// </summary>
        [Parameter]
        public List<AbnDay> AbnDays { get; set; }
        [Parameter]
        public string Heading { get; set; }
        [Parameter]
        public string CurrentVisitorsText { get; set; }
        [Parameter]
        public int? CurrentVisitors { get; set; }
        private string GetDayOfWeekText(int dayIndex)
        {
            switch (dayIndex)
            {
                case 1: return "Mån";
                case 2: return "Tis";
                case 3: return "Ons";
                case 4: return "Tor";
                case 5: return "Fre";
                case 6: return "Lör";
                case 7: return "Sön";
                default: return "";
            }
        }
        /// <summary>
        /// Maps a weekday index to the date of its next occurrence from today, counting today
        /// itself. Earlier weekdays wrap to next week: on a Wednesday (3), Monday gives (1 - 3 + 7)
        /// % 7 = 5, so the date five days ahead is shown, while Wednesday gives 0, today.
        /// </summary>
        private string GetDateForDayIndex(int dayIndex)
        {
            var todayIndex = GetTodayIndex();
            var dayDifference = (dayIndex - todayIndex + 7) % 7; // Ensures days wrap around after Sunday
            var targetDate = DateTime.Now.ToRealLocalTime().AddDays(dayDifference);
            // The format 'd'/'M' gives e.g. '5/3' for 5 March; the quoted slash stays a literal
            // slash whatever the culture's date separator is.
            return targetDate.ToString("d'/'M");
        }
        /// <summary>
        /// An AbnDay on the day's date wins over the regular OpenTimes entry, and a day found in
        /// neither gives 'stängt'. The date uses the same wrap-around as GetDateForDayIndex, so an
        /// earlier weekday is looked up on next week's date.
        /// </summary>
        private (string times, string timeClass) GetOpenTimesForDay(int dayIndex, string dayDate)
        {
            var hasAbnDay = AbnDays.FirstOrDefault(day => day.Date == DateTime.Now.ToRealLocalTime().AddDays((dayIndex - GetTodayIndex() + 7) % 7).ToString("yyyy-MM-dd"));

            string timeClass = "";
            string times;

            if (hasAbnDay != null)
            {
                // An AbnDay with an empty Open formats to 'stängt' but still keeps the red class.
                times = FormatOpenTimes(hasAbnDay.Open);
                timeClass = "text-danger";
            }
            else if (OpenTimes.TryGetValue(dayIndex, out var currentTimes))
            {
                times = FormatOpenTimes(currentTimes);
            }
            else
            {
                times = "stängt";
            }

            return (times, timeClass);
        }

        /// <summary>
        /// Splits on '-' and formats both ends, so '8:00 - 16:30' becomes '08.00-16.30'. Empty
        /// input becomes 'stängt', and text that does not split into exactly two parts is returned
        /// unchanged.
        /// </summary>
        private string FormatOpenTimes(string times)
        {
            if (string.IsNullOrEmpty(times))
                return "stängt";

            var times_formatted = times.Split('-');
            if (times_formatted.Length != 2)
                return times; // return as is if unexpected format

            var startTime = times_formatted[0].Trim();
            var endTime = times_formatted[1].Trim();

            return FormatTime(startTime) + "-" + FormatTime(endTime);
        }

        private string FormatTime(string time)
        {
            // Convert time to hh.mm format; a bare number is read as whole hours
            if (int.TryParse(time, out _))
                time += ":00";
            if (TimeSpan.TryParse(time, out var ts))
            {
                // The escaped dot keeps a literal '.' between zero-padded hours and minutes;
                // IsOpenNow relies on this shape when it turns dots back into colons.
                return ts.ToString(@"hh\.mm");
            }
            return time; // return as is if parsing fails
        }

        /// <summary>
        /// DayOfWeek numbers Sunday as 0, so Sunday is moved to 7 to get Monday-first indices 1 to
        /// 7.
        /// </summary>
        private int GetTodayIndex()
        {
            var dayOfWeek = (int)DateTime.Now.ToRealLocalTime().DayOfWeek;
            return dayOfWeek == 0 ? 7 : dayOfWeek; // Convert to 1=Monday, ..., 7=Sunday
        }

        /// <summary>
        /// With text '{} besökare' and 42 visitors the result is '42 besökare'; text without '{}'
        /// gets the number appended directly, so 'Besökare: ' gives 'Besökare: 42'. The result is
        /// empty when either value is missing.
        /// </summary>
        public string GetCurrentVisitorsText()
        {
            string result = "";

            // Check if CurrentVisitors and CurrentVisitorsText are not null, with CurrentVisitorsText possibly containing placeholder for CurrentVisitors
            if (CurrentVisitors.HasValue && !string.IsNullOrEmpty(CurrentVisitorsText))
            {
                if (CurrentVisitorsText.Contains("{}"))
                {
                    result = CurrentVisitorsText.Replace("{}", CurrentVisitors.ToString());
                }
                else
                {
                    result = CurrentVisitorsText + CurrentVisitors.ToString();
                }
            }

            return result;
        }

        private bool IsOpenNow()
        {
            var todayIndex = GetTodayIndex();
            var dayText = GetDateForDayIndex(todayIndex);
            var (todayTimes, _) = GetOpenTimesForDay(todayIndex, dayText);

            // A closed day, including one closed by an AbnDay, never counts as open.
            if (todayTimes == "stängt" || string.IsNullOrEmpty(todayTimes))
                return false;

            // Assuming todayTimes format is "hh.mm-hh.mm", convert to TimeSpan
            var times = todayTimes.Replace(".", ":").Split('-');
            // Text that is not two parseable times after the dot-to-colon swap, such as an AbnDay
            // note returned unchanged, counts as closed.
            if (times.Length == 2 && TimeSpan.TryParse(times[0].Trim(), out var openingTime) && TimeSpan.TryParse(times[1].Trim(), out var closingTime))
            {
                var currentTime = DateTime.Now.ToRealLocalTime().TimeOfDay;
                // Both ends are inclusive, so at exactly the closing time the centre still counts
                // as open.
                return currentTime >= openingTime && currentTime <= closingTime;
            }

            return false;
        }

    }
}

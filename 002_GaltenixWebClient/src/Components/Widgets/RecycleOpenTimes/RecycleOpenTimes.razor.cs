/*
 * Renders two rows, today and tomorrow, with one recycling centre's opening hours reduced to whole
 * hours such as '8-16'. Each row takes the AbnDay for that date if there is one, otherwise the
 * OpenTimes entry for the weekday index, otherwise 'stängt'. The red 'text-danger' class for
 * deviating days is worked out into two fields whenever parameters are set, while the times are
 * recomputed on each render. Dates and weekdays come from DateTime.Now directly.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes
{
    public class RecycleOpenTimes : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Until OpenTimes has at least one entry, only the Loading component is rendered.
            if (OpenTimes == null || !OpenTimes.Any())
            {
                __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Loading>(0);
                __builder.CloseComponent();
                return;
            }

            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "daytime text-sm");

            __builder.OpenElement(3, "span");
            __builder.AddAttribute(4, "class", "day");

            __builder.AddContent(5, ToDayText);

            __builder.CloseElement();

            __builder.OpenElement(6, "span");

            // TodayClass is 'text-danger' when today is an AbnDay and empty otherwise, giving
            // 'time text-danger' or 'time '.
            __builder.AddAttribute(7, "class", "time " + TodayClass);

            __builder.AddContent(8, GetTodayOpenTimes());

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.OpenElement(9, "div");

            __builder.AddAttribute(10, "class", "daytime text-sm");

            __builder.OpenElement(11, "span");

            __builder.AddAttribute(12, "class", "day");

            __builder.AddContent(13, TomorrowText);

            __builder.CloseElement();

            __builder.OpenElement(14, "span");

            __builder.AddAttribute(15, "class", "time " + TomorrowClass);

            __builder.AddContent(16, GetTomorrowOpenTimes());

            __builder.CloseElement();

            __builder.CloseElement();
        }

        [Parameter]
        public string ToDayText { get; set; }
        [Parameter]
        public string TomorrowText { get; set; }
        /// <summary>
        /// Regular hours keyed by weekday index 1 to 7, with Sunday as 7 and values as 'start-end'
        /// strings.
        /// </summary>
        [Parameter]
        public Dictionary<int, string> OpenTimes { get; set; }
        /// <summary>
        /// Deviating days, matched by a 'yyyy-MM-dd' Date string; every lookup here allows this to
        /// be null.
        /// </summary>
        [Parameter]
        public List<AbnDay> AbnDays { get; set; }
        /// <summary>
        /// Both start empty and are set by SetDayClasses to 'text-danger' or back to empty.
        /// </summary>
        private string TodayClass = "";
        private string TomorrowClass = "";

        private int GetTodayIndex()
        {
            var dayOfWeek = (int)DateTime.Now.DayOfWeek;
            return dayOfWeek == 0 ? 7 : dayOfWeek; // Convert to 1=Monday, ..., 7=Sunday
        }
        /// <summary>
        /// Marks today and tomorrow red when any AbnDay carries that date, compared as 'yyyy-MM-dd'
        /// strings in the same format that GetTodayOpenTimes and GetTomorrowOpenTimes use.
        /// </summary>
        private void SetDayClasses()
        {

            var today = DateTime.Now.ToString("yyyy-MM-dd");
            var tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
            TodayClass = "";
            TomorrowClass = "";

            if (AbnDays != null && AbnDays.Any())
            {
                if (AbnDays.Any(day => day.Date == today))
                    TodayClass = "text-danger";

                if (AbnDays.Any(day => day.Date == tomorrow))
                    TomorrowClass = "text-danger";
            }
        }

        /// <summary>
        /// Splits the same way as the week view, but FormatTime keeps only the hour, so
        /// '08:00-16:30' becomes '8-16' and the half hour is dropped.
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
            // Convert time to the hour only
            if (TimeSpan.TryParse(time, out var ts))
            {
                // Hours is the whole-hour part without padding, so 07:45 shows as '7'.
                return ts.Hours.ToString();
            }
            return time; // return as is if parsing fails
        }
        private string GetTodayOpenTimes()
        {
            int todayIndex = GetTodayIndex();

            var hasAbnDay = AbnDays?.FirstOrDefault(day => day.Date == DateTime.Now.ToString("yyyy-MM-dd"));
            if (hasAbnDay != null)
            {
                return FormatOpenTimes(hasAbnDay.Open);
            }

            // With no AbnDay for today, this falls back to the weekday entry, or to 'stängt' when
            // the weekday has no key.
            return OpenTimes.TryGetValue(todayIndex, out var times) ? FormatOpenTimes(times) : "stängt";
        }

        private string GetTomorrowOpenTimes()
        {
            int todayIndex = GetTodayIndex();
            // Sunday (7) wraps to Monday (1) so that tomorrow's key stays in the 1 to 7 range.
            int tomorrowIndex = todayIndex == 7 ? 1 : todayIndex + 1;

            // Tomorrow's date comes from AddDays(1), so it crosses month and year ends.
            var hasAbnDay = AbnDays?.FirstOrDefault(day => day.Date == DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
            if (hasAbnDay != null)
            {
                return FormatOpenTimes(hasAbnDay.Open);
            }
            return OpenTimes.TryGetValue(tomorrowIndex, out var times) ? FormatOpenTimes(times) : "stängt";
        }
        /// <summary>
        /// OnParametersSet runs before the first render and again whenever parameters change, so
        /// the day classes follow the data.
        /// </summary>
        protected override void OnParametersSet()
        {
            SetDayClasses();
        }
    }
}

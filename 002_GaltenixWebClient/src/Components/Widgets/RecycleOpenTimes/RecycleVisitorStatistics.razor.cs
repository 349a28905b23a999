/*
 * Shows expected crowding per hour for two centres, Returen and Tveta, on one weekday picked from
 * a row of Monday-to-Sunday buttons that starts on today. OnParametersSetAsync awaits the
 * service's LoadStatistic. It then copies both statistic responses from the shared OpenTimesState
 * view model and derives one hour range spanning both centres' opening hours. For the chosen day,
 * GetVisitorStatisticsForDay turns each hourly row into a VisitStatus with a bar class and a
 * title, and marks hours outside that centre's own opening hours as closed. Clicking a day button
 * only changes the selected day and re-renders; no data is reloaded.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes
{
    public class RecycleVisitorStatistics : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Both responses stay null until OnParametersSetAsync copies them from the view model,
            // and the Loading component is shown until then.
            if (ReturenStatistic == null || TvetaStatistic == null)
            {
                __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Loading>(0);
                __builder.CloseComponent();
                return;
            }

            __builder.OpenElement(1, "div");

            __builder.AddAttribute(2, "class", "daystabs");

            // ((int)d + 6) % 7 maps Monday (1) to 0 and Sunday (0) to 6, so the buttons run Monday
            // first.
            foreach (var day in Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().OrderBy(d => ((int)d + 6) % 7))
            {
                __builder.OpenElement(3, "button");

                __builder.AddAttribute(4, "class", (day == _selectedDay ? "active" : "") + " text-sm");

                // The lambda captures this iteration's day, so each button selects its own
                // weekday.
                __builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                {
                    SetSelectedDay(day);
                }));

                // The first three letters sit directly in the button, and the rest of the Swedish
                // day name goes into a separate 'fulldaytext' span.
                __builder.AddContent(6, GetShortDay(day));

                __builder.OpenElement(7, "span");

                __builder.AddAttribute(8, "class", "fulldaytext");

                __builder.AddContent(9, GetRestDay(day));

                __builder.CloseElement();

                __builder.CloseElement();
            }

            __builder.CloseElement();

            __builder.AddMarkupContent(10, "\n    ");

            __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Tabs>(11);

            __builder.AddAttribute(12, "NavTop", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));

            __builder.AddAttribute(13, "CssClass", "hour-timeline-tabs");

            __builder.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                // Only the selected day gets a Tab, and it is always active, so the Tabs component
                // shows exactly that day.
                var selectedDays = new DayOfWeek[] { _selectedDay };

                for (var i = 0; i < selectedDays.Length; i++)

                {
                    var day = selectedDays[i];

                    __builder2.OpenComponent<Galtenix.Web.Client.Components.Shared.Tab>(15);

                    __builder2.AddAttribute(16, "Text", "");

                    __builder2.AddAttribute(17, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));

                    __builder2.AddAttribute(18, "Active", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));

                    __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                    {
                        __builder3.OpenElement(20, "div");

                        __builder3.AddAttribute(21, "class", "row");

                        __builder3.OpenElement(22, "div");

                        __builder3.AddAttribute(23, "class", "hour-timeline-col col-12 col-sm-6 col-lg-12 col-xl-6");

                        __builder3.AddMarkupContent(24, "<h4>Returen</h4>\n                        ");

                        __builder3.OpenElement(25, "div");

                        __builder3.AddAttribute(26, "class", "timeline-container timeline-container-bars");

                        // Bars and hour labels are two loops over the same call, so the nth label
                        // sits under the nth bar; any filtering in GetVisitorStatisticsForDay
                        // affects both alike.
                        foreach (var visit in GetVisitorStatisticsForDay(ReturenStatistic, OpenTimesState.ViewModel.OpenTimes.ReturenOpenTimes, day))

                        {
                            __builder3.OpenElement(27, "div");

                            __builder3.AddAttribute(28, "class", "timeline-hour");

                            __builder3.OpenElement(29, "div");

                            __builder3.AddAttribute(30, "class", "timeline-bars");

                            if (visit != null)

                            {
                                __builder3.OpenElement(31, "div");

                                __builder3.AddAttribute(32, "class", "timeline-bar " + (visit.BarClass));

                                __builder3.AddAttribute(33, "title", visit.BarTitle);

                                __builder3.CloseElement();
                            }

                            __builder3.CloseElement();

                            __builder3.CloseElement();
                        }

                        __builder3.CloseElement();

                        __builder3.AddMarkupContent(34, "\n                        ");

                        __builder3.OpenElement(35, "div");

                        __builder3.AddAttribute(36, "class", "timeline-container timeline-container-times");

                        __builder3.AddMarkupContent(37, "<div class=\"timeline-kl\"><div class=\"timeline-hour-tick\">Kl.</div></div>");

                        foreach (var visit in GetVisitorStatisticsForDay(ReturenStatistic, OpenTimesState.ViewModel.OpenTimes.ReturenOpenTimes, day))

                        {
                            __builder3.OpenElement(38, "div");

                            __builder3.AddAttribute(39, "class", "timeline-hour");

                            __builder3.AddMarkupContent(40, "<div class=\"hour-mark\"></div>\n                                    ");

                            __builder3.OpenElement(41, "div");

                            __builder3.AddAttribute(42, "class", "timeline-hour-tick");

                            __builder3.AddContent(43, visit.Time);

                            __builder3.CloseElement();

                            __builder3.CloseElement();
                        }

                        __builder3.CloseElement();

                        __builder3.CloseElement();

                        __builder3.AddMarkupContent(44, "\n\n                    ");

                        __builder3.OpenElement(45, "div");

                        __builder3.AddAttribute(46, "class", "hour-timeline-col col-12 col-sm-6 col-lg-12 col-xl-6");

                        __builder3.AddMarkupContent(47, "<h4>Tveta</h4>\n                        ");

                        __builder3.OpenElement(48, "div");

                        __builder3.AddAttribute(49, "class", "timeline-container timeline-container-bars");

                        // Tveta is checked against its own open times for closed hours but against
                        // the shared timeRange, so both charts cover the same span of hours.
                        foreach (var visit in GetVisitorStatisticsForDay(TvetaStatistic, OpenTimesState.ViewModel.OpenTimes.TvetaOpenTimes, day))

                        {
                            __builder3.OpenElement(50, "div");

                            __builder3.AddAttribute(51, "class", "timeline-hour");

                            __builder3.OpenElement(52, "div");

                            __builder3.AddAttribute(53, "class", "timeline-bars");

                            if (visit != null)

                            {
                                __builder3.OpenElement(54, "div");

                                __builder3.AddAttribute(55, "class", "timeline-bar " + (visit.BarClass));

                                __builder3.AddAttribute(56, "title", visit.BarTitle);

                                __builder3.CloseElement();
                            }

                            __builder3.CloseElement();

                            __builder3.CloseElement();
                        }

                        __builder3.CloseElement();

                        __builder3.AddMarkupContent(57, "\n                        ");

                        __builder3.OpenElement(58, "div");

                        __builder3.AddAttribute(59, "class", "timeline-container timeline-container-times");

                        __builder3.AddMarkupContent(60, "<div class=\"timeline-kl\"><div class=\"timeline-hour-tick\">Kl.</div></div>");

                        foreach (var visit in GetVisitorStatisticsForDay(TvetaStatistic, OpenTimesState.ViewModel.OpenTimes.TvetaOpenTimes, day))

                        {
                            __builder3.OpenElement(61, "div");

                            __builder3.AddAttribute(62, "class", "timeline-hour");

                            __builder3.AddMarkupContent(63, "<div class=\"hour-mark\"></div>\n                                    ");

                            __builder3.OpenElement(64, "div");

                            __builder3.AddAttribute(65, "class", "timeline-hour-tick");

                            __builder3.AddContent(66, visit.Time);

                            __builder3.CloseElement();

                            __builder3.CloseElement();
                        }

                        __builder3.CloseElement();

                        __builder3.CloseElement();

                        __builder3.CloseElement();
                    }
                    ));

                    __builder2.CloseComponent();
                }
            }
            ));

            __builder.CloseComponent();
        }

        /// <summary>
        /// Starts on the current weekday, read through ToRealLocalTime.
        /// </summary>
        private DayOfWeek _selectedDay = DateTime.Now.ToRealLocalTime().DayOfWeek;

        /// <summary>
        /// Set from the view model in OnParametersSetAsync; while either stays null, the Loading
        /// view is shown.
        /// </summary>
        private VisitorStatisticRespons TvetaStatistic { get; set; }
        private VisitorStatisticRespons ReturenStatistic { get; set; }
        [Inject]
        public OpenTimesStateContainerService OpenTimesState { get; set; }
        [Inject]
        private IOpenTimesService OpenTimesService { get; set; }
        /// <summary>
        /// Hour span across both centres' opening hours, set only when both open-time collections
        /// are present.
        /// </summary>
        private TimeRange timeRange { get; set; }

        /// <summary>
        /// LoadStatistic is awaited first, and only afterwards are the responses and open times
        /// read from OpenTimesState.ViewModel. This runs on every parameter set, so the load and
        /// the range calculation repeat each time.
        /// </summary>
        protected async override Task OnParametersSetAsync()
        {
            if (OpenTimesService is not null)
            {
                await OpenTimesService.LoadStatistic();
            }
            if (OpenTimesState?.ViewModel is not null)
            {
                TvetaStatistic = OpenTimesState.ViewModel.TvetaVisitorStatisticResponse;
                ReturenStatistic = OpenTimesState.ViewModel.ReturenVisitorStatisticResponse;
                if (OpenTimesState.ViewModel.OpenTimes?.ReturenOpenTimes is not null)
                {
                    if (OpenTimesState.ViewModel.OpenTimes?.TvetaOpenTimes is not null)
                    {
                        // Returen and Tveta times are merged before taking the minimum and
                        // maximum, giving one range for both charts.
                        timeRange = GetEarliestOpeningAndLatestClosing(OpenTimesState.ViewModel.OpenTimes.ReturenOpenTimes.Concat(OpenTimesState.ViewModel.OpenTimes.TvetaOpenTimes));
                    }
                }
            }

            await base.OnParametersSetAsync();
        }

        /// <summary>
        /// StateHasChanged requests a re-render so the active button and the timeline follow the
        /// new day.
        /// </summary>
        private void SetSelectedDay(DayOfWeek day)
        {
            _selectedDay = day;
            StateHasChanged();
        }

        /// <summary>
        /// Yields one VisitStatus per hourly row of response.Data that lies within timeRange, or per
        /// row when timeRange is unset. A row outside the centre's opening hours for the day gets
        /// class 'timeline-bar-0' and title 'stängt'. An open row with a numeric value gets its class
        /// and title from that value. An open row whose value does not parse yields nothing. A null
        /// response or null Data yields an empty sequence.
        /// </summary>
        private IEnumerable<VisitStatus> GetVisitorStatisticsForDay(VisitorStatisticRespons response, IEnumerable<KeyValuePair<int, string>> openTimes, DayOfWeek day)
        {
            if (response is not null)
            {
                if (response.Data is null)
                    yield break;

                foreach (VisitTimeDto data in response.Data)
                {
                    // The weekday's value is read as text, and its decimal point is turned into a
                    // comma before double.TryParse, which uses the current culture.
                    string status = GetDayValue(data, day).Replace(".", ",");
                    // Only the hour part is kept, so '09:00' becomes '09'; it serves as the label
                    // and as input to the range and closed checks.
                    string time = data.Time.Split(":")[0];

                    if (timeRange is null || IsWithinTimeRange(time, timeRange))
                    {
                        if (IsClosed(openTimes, time, day))
                        {
                            yield return new VisitStatus { Time = time, Level = status, BarClass = "timeline-bar-0", BarTitle = "stängt" };
                        }
                        else if (double.TryParse(status, out double level))
                        {
                            yield return new VisitStatus { Time = time, Level = status, BarClass = GetTimelineBarClass(level), BarTitle = GetBarTitle(level) };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sunday is 0 in DayOfWeek but 7 in the open-times keys, so it is moved to 7; Monday to
        /// Saturday keep 1 to 6.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek day)
        {
            int dayInt = (int)day;

            return dayInt == 0 ? 7 : dayInt;
        }

        /// <summary>
        /// Checks the hour against the day's 'start-end' entry. With '08:00-16:00', hour '16' is
        /// 16:00, which is not after closing, so it counts as open; '07' is before opening and
        /// counts as closed. A day with no entry counts as closed.
        /// </summary>
        public bool IsClosed(IEnumerable<KeyValuePair<int, string>> openTimes, string time, DayOfWeek day)
        {
            // A two-character hour such as '09' gets ':00' appended so that TimeSpan.Parse reads
            // hours and minutes rather than a count of days.
            TimeSpan timeSpan = time.Length == 2 ? TimeSpan.Parse(time + ":00") : TimeSpan.Parse(time);
            int dayInt = DayOfWeekToInt(day);
            // For a missing key, FirstOrDefault yields a default pair whose Value is null, which
            // leads to the closed result below.
            string? timePeriod = openTimes?.FirstOrDefault(ot => ot.Key == dayInt).Value;

            if (timePeriod != null)
            {
                string[] timeParts = timePeriod.Split('-');
                TimeSpan openingTime = TimeSpan.Parse(timeParts[0]);
                TimeSpan closingTime = TimeSpan.Parse(timeParts[1]);

                return timeSpan < openingTime || timeSpan > closingTime;
            }

            return true; // Time period not found, assuming it's closed
        }
        /// <summary>
        /// Compares whole hours only: with a range of '07:00' to '19:00', hours 7 through 19 are
        /// included, closing hour too.
        /// </summary>
        private static bool IsWithinTimeRange(string time, TimeRange timeRange)
        {
            int timeStamp = Convert.ToInt32(time);
            int openingTostamp = Convert.ToInt32(timeRange.EarliestOpeningTime.Split(":")[0]);
            int closingTostamp = Convert.ToInt32(timeRange.LatestClosingTime.Split(":")[0]);

            return timeStamp >= openingTostamp && timeStamp <= closingTostamp;
        }
        /// <summary>
        /// Scales the value to 0-10 with 13 as the top, rounding up. For example, 5.2 gives 4 and
        /// 'Lugnt', 6.5 gives 5 and 'Normalt', and 10 gives ceil(7.69) = 8 and 'Risk för kö'.
        /// </summary>
        private string GetBarTitle(double level)
        {
            int currentLevel = (int)Math.Ceiling(level / 13.0 * 10);

            if (currentLevel < 5)
            {
                return "Lugnt";
            }
            else if (currentLevel < 8)
            {
                return "Normalt";
            }
            else
            {
                return "Risk för kö";
            }
        }

        /// <summary>
        /// Uses the same scaling as GetBarTitle but clamps to classes 1 to 10. Zero and negative
        /// values map to 'timeline-bar-1', 6.5 to 'timeline-bar-5', and 20, which scales to 16, to
        /// 'timeline-bar-10'. Class 0 is set only for closed hours in GetVisitorStatisticsForDay.
        /// </summary>
        private string GetTimelineBarClass(double level)
        {
            if (level == 0)
            {
                return "timeline-bar-1";
            }

            double minValue = 0.0;
            double expectedMaxValue = 13.0;
            int normalizedLevel = 1; // Default to 1 to avoid 0
            if (level > minValue)
            {
                normalizedLevel = (int)Math.Ceiling(level / expectedMaxValue * 10);
            }

            return $"timeline-bar-{Math.Min(normalizedLevel, 10)}";
        }

        /// <summary>
        /// Picks the row's column for the weekday; a null row gives an empty string, which fails to
        /// parse and yields no bar unless the hour is closed.
        /// </summary>
        private string GetDayValue(VisitTimeDto data, DayOfWeek day)
        {
            if (data == null)
                return string.Empty;

            return day switch
            {
                DayOfWeek.Monday => data.Monday,
                DayOfWeek.Tuesday => data.Tuesday,
                DayOfWeek.Wednesday => data.Wednesday,
                DayOfWeek.Thursday => data.Thursday,
                DayOfWeek.Friday => data.Friday,
                DayOfWeek.Saturday => data.Saturday,
                DayOfWeek.Sunday => data.Sunday,
                _ => string.Empty,
            };
        }

        private string GetDayName(DayOfWeek day)
        {
            // Day names come from the sv-SE culture regardless of the current culture.
            var culture = new System.Globalization.CultureInfo("sv-SE");
            var dateTimeFormat = culture.DateTimeFormat;

            return dateTimeFormat.GetDayName(day);
        }
        /// <summary>
        /// GetShortDay and GetRestDay split the name after three letters, so 'onsdag' becomes 'ons'
        /// and 'dag'; names of three letters or fewer stay whole.
        /// </summary>
        private string GetShortDay(DayOfWeek day)
        {
            string fullDayName = GetDayName(day);
            return fullDayName.Length > 3 ? fullDayName.Substring(0, 3) : fullDayName;
        }

        private string GetRestDay(DayOfWeek day)
        {
            string fullDayName = GetDayName(day);
            return fullDayName.Length > 3 ? fullDayName.Substring(3) : string.Empty;
        }

        /// <summary>
        /// Compares the strings rather than parsed times, which orders zero-padded 'HH:mm' values
        /// by time: '07:00-16:00' and '10:00-19:00' give '07:00' and '19:00'. Entries that do not
        /// split into exactly two parts are ignored.
        /// </summary>
        private static TimeRange GetEarliestOpeningAndLatestClosing(IEnumerable<KeyValuePair<int, string>> openTimes)
        {
            var timeParts = openTimes
                .Select(pair => pair.Value.Split('-'))
                .Where(parts => parts.Length == 2);

            var earliestOpeningTime = timeParts.Select(t => t[0]).Min();
            var latestClosingTime = timeParts.Select(t => t[1]).Max();

            return new TimeRange { EarliestOpeningTime = earliestOpeningTime, LatestClosingTime = latestClosingTime };
        }

        /// <summary>
        /// Keeps the opening and closing times as the original strings; IsWithinTimeRange reads
        /// only their hour part.
        /// </summary>
        public class TimeRange
        {
            public string EarliestOpeningTime { get; set; }
            public string LatestClosingTime { get; set; }
        }

        /// <summary>
        /// One hour on the chart: Time is the hour label, Level is the value with a comma as
        /// decimal mark, and BarClass and BarTitle are what the bar shows.
        /// </summary>
        public class VisitStatus
        {
            public string Time { get; set; }
            public string Level { get; set; }
            public string BarClass { get; set; }
            public string BarTitle { get; set; }
        }
    }
}

/*
 * Merges three lists of abnormal opening days into one row per date, matching entries by their
 * date strings, and renders the rows twice. The first rendering is three stacked columns, each
 * with its heading and every merged date; the second is a table with one column per list.
 * GetCombinedAbnDays builds the merged rows anew on each call, and the render code calls it once
 * per section, so all four sections show the same dates in the same order. FormatAbnormalDay and
 * FormatOpenTimes turn each row into display text, with FormatTime normalising the clock times.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes
{
    public class RecycleAbnTimes : ComponentBase
    {
        [Parameter] public string ReturenHeading { get; set; }
        [Parameter] public string TvetaHeading { get; set; }
        [Parameter] public string CirkelnHeading { get; set; }
        /// <summary>
        /// Entries are matched across the three lists by their Date string. A list may be null or
        /// empty, and then it contributes no dates.
        /// </summary>
        [Parameter] public List<AbnDay> ReturenAbnDays { get; set; }
        [Parameter] public List<AbnDay> TvetaAbnDays { get; set; }
        [Parameter] public List<AbnDay> CirkelnAbnDays { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The Loading component replaces all markup only when all three lists are null or
            // empty. One non-empty list is enough to render every section, and the other columns
            // then show the closed text.
            if ((ReturenAbnDays == null || !ReturenAbnDays.Any())
                && (TvetaAbnDays == null || !TvetaAbnDays.Any())
                && (CirkelnAbnDays == null || !CirkelnAbnDays.Any()))
            {
                builder.OpenComponent<Loading>(0);
                builder.CloseComponent();
                return;
            }

            // The d-xl-none class hides this stacked block on extra-large screens, where the table
            // below with d-none d-xl-block is shown instead, so both layouts carry the same data.
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "row d-xl-none abnsmall");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-12");
            builder.OpenElement(5, "h2");
            builder.AddContent(6, ReturenHeading);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "daytimes");
            // Each section rebuilds the merged list. The sequence numbers inside the loop are
            // fixed literals repeated for every row, which is how Blazor expects loops in a render
            // tree.
            foreach (var day in GetCombinedAbnDays())
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "daytime");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "day");
                builder.AddContent(13, FormatAbnormalDay(day));
                builder.CloseElement();
                builder.AddMarkupContent(14, "\n                        ");
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "time text-light");
                // The stacked sections differ only in their heading and in which open-times
                // property each row shows.
                builder.AddContent(17, FormatOpenTimes(day.ReturenOpenTimes));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\n        ");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-12");
            builder.OpenElement(21, "h2");
            builder.AddContent(22, TvetaHeading);
            builder.CloseElement();
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "daytimes");
            foreach (var day in GetCombinedAbnDays())
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "daytime");
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "day");
                builder.AddContent(29, FormatAbnormalDay(day));
                builder.CloseElement();
                builder.AddMarkupContent(30, "\n                        ");
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "time text-light");
                builder.AddContent(33, FormatOpenTimes(day.TvetaOpenTimes));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(34, "\n        ");

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col-12");
            builder.OpenElement(37, "h2");
            builder.AddContent(38, CirkelnHeading);
            builder.CloseElement();
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class");
            foreach (var day in GetCombinedAbnDays())
            {
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "daytime");
                builder.OpenElement(43, "div");
                builder.AddAttribute(44, "class", "day");
                builder.AddContent(45, FormatAbnormalDay(day));
                builder.CloseElement();
                builder.AddMarkupContent(46, "\n                        ");
                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "time text-light");
                builder.AddContent(49, FormatOpenTimes(day.CirkelnOpenTimes));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // The header starts with an empty cell so the three headings line up above the time
            // columns, while each row puts its date in that first column.
            builder.OpenElement(50, "table");
            builder.AddAttribute(51, "class", "table d-none d-xl-block");
            builder.OpenElement(52, "thead");
            builder.OpenElement(53, "tr");
            builder.AddMarkupContent(54, "<th></th>\n                ");
            builder.OpenElement(55, "th");
            builder.OpenElement(56, "h2");
            builder.AddContent(57, ReturenHeading);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(58, "\n                ");
            builder.OpenElement(59, "th");
            builder.OpenElement(60, "h2");
            builder.AddContent(61, TvetaHeading);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(62, "\n                ");
            builder.OpenElement(63, "th");
            builder.OpenElement(64, "h2");
            builder.AddContent(65, CirkelnHeading);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(66, "\n        ");

            builder.OpenElement(67, "tbody");
            // There is one row per merged date, and its cells follow the same Returen, Tveta,
            // Cirkeln order as the header.
            foreach (var day in GetCombinedAbnDays())
            {
                builder.OpenElement(68, "tr");
                builder.AddAttribute(69, "class", "daytimerow");

                builder.OpenElement(70, "td");
                builder.AddAttribute(71, "class");
                builder.OpenElement(72, "span");
                builder.AddAttribute(73, "class", "day");
                builder.AddContent(74, FormatAbnormalDay(day));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(75, "\n                    ");

                builder.OpenElement(76, "td");
                builder.AddAttribute(77, "class", "timeholder");
                builder.OpenElement(78, "span");
                builder.AddAttribute(79, "class", "time text-light");
                builder.AddContent(80, FormatOpenTimes(day.ReturenOpenTimes));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(81, "\n                    ");

                builder.OpenElement(82, "td");
                builder.AddAttribute(83, "class", "timeholder");
                builder.OpenElement(84, "span");
                builder.AddAttribute(85, "class", "time text-light");
                builder.AddContent(86, FormatOpenTimes(day.TvetaOpenTimes));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(87, "\n                    ");

                builder.OpenElement(88, "td");
                builder.AddAttribute(89, "class", "timeholder");
                builder.OpenElement(90, "span");
                builder.AddAttribute(91, "class", "time text-light");
                builder.AddContent(92, FormatOpenTimes(day.CirkelnOpenTimes));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        private List<CombinedAbnDay> GetCombinedAbnDays()
        {
            // Dates are compared and sorted as plain strings. Union already drops duplicates, and
            // the order is text order, so it matches calendar order only when the strings sort
            // that way, such as zero-padded year-month-day.
            var CombinedAbnDays = new List<CombinedAbnDay>();

            // A null list contributes no dates, so rows are built from whichever lists hold
            // dates.
            var dates = (ReturenAbnDays ?? new List<AbnDay>()).Select(d => d.Date)
                .Union((TvetaAbnDays ?? new List<AbnDay>()).Select(d => d.Date))
                .Union((CirkelnAbnDays ?? new List<AbnDay>()).Select(d => d.Date))
                .Distinct()
                .OrderBy(d => d);
            
            if(dates != null && dates.Any())
            {
                foreach(var date in dates)
                {
                    // FirstOrDefault takes the first entry for the date in each list, so a date
                    // repeated within one list contributes only its first entry. A list without
                    // the date, or a null list, yields null.
                    var returenDay = ReturenAbnDays?.FirstOrDefault(d => d.Date == date);
                    var tvetaDay = TvetaAbnDays?.FirstOrDefault(d => d.Date == date);
                    var cirkelnDay = CirkelnAbnDays?.FirstOrDefault(d => d.Date == date);
                    // Descr comes from the first of Returen, Tveta and Cirkeln that has the date,
                    // and a missing entry or a null Open becomes "stängt". For example, a date
                    // found only in TvetaAbnDays with Open "10:00-14:00" gives "stängt" in the
                    // Returen and Cirkeln columns.
                    CombinedAbnDays.Add(new CombinedAbnDay()
                    {
                        Date = date,
                        Descr = returenDay?.Descr ?? tvetaDay?.Descr ?? cirkelnDay?.Descr,
                        ReturenOpenTimes = returenDay?.Open ?? "stängt",
                        TvetaOpenTimes = tvetaDay?.Open ?? "stängt",
                        CirkelnOpenTimes = cirkelnDay?.Open ?? "stängt"
                    });
                }
            }
            // The result is an empty list, not null, when no list holds any dates.
            return CombinedAbnDays;
        }

        private string FormatAbnormalDay(CombinedAbnDay day)
        {
            // DateTime.Parse uses the current culture and throws a FormatException on a Date it
            // cannot read. The custom format prints day and month without leading zeros around a
            // literal slash, so the fifth day of the third month becomes "5/3", followed by a
            // space and the description.
            return $"{DateTime.Parse(day.Date).ToString("d'/'M")} {day.Descr}";
        }

        private string FormatOpenTimes(string times)
        {
            // Null or empty times show the same closed text that GetCombinedAbnDays uses for
            // missing entries.
            if(string.IsNullOrEmpty(times))
            {
                return "stängt";
            }
            var parts = times.Split('-');
            // Text without exactly one hyphen, such as "stängt" or "8-12-16", is returned
            // unchanged.
            if(parts.Length != 2)
            {
                return times;
            }
            var openTime = parts[0].Trim();
            var closeTime = parts[1].Trim();
            // For "9:00 - 16:30" the trimmed halves become "09.00" and "16.30", joined as
            // "09.00-16.30".
            return $"{FormatTime(openTime)}-{FormatTime(closeTime)}";
        }

        private string FormatTime(string time)
        {
            // TimeSpan.TryParse reads "9:00" as nine hours, but it reads a bare "9" as nine days,
            // which prints as "00.00" because hh shows only the hours part. Text it cannot parse
            // is returned as it is.
            if(TimeSpan.TryParse(time, out TimeSpan timeSpan))
            {
                return timeSpan.ToString(@"hh\.mm");
            }
            return time;
        }

        /// <summary>
        /// This is one display row: a date with its description and the open-times text for each of
        /// the three lists, already set to "stängt" where a list had no entry.
        /// </summary>
        public class CombinedAbnDay
        {
            public string Date { get; set; }
            public string Descr { get; set; }
            public string ReturenOpenTimes { get; set; }
            public string TvetaOpenTimes { get; set; }
            public string CirkelnOpenTimes { get; set; }
        }
    }
}

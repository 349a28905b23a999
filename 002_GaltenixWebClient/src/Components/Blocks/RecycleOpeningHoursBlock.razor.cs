/*
 * Renders the recycle-centre opening-hours block as a Blazor render tree and picks one of four
 * states in a fixed order. With no view model it renders nothing. When NewOpenHours is present it
 * renders the detailed view, which takes precedence even while Loading is true; otherwise it
 * renders the loading indicator while loading, and after that the older two-site view or an
 * offline notice. In the detailed view each site gets a column with a day table, an optional live
 * visitor count and, when it has open days, a Tabs component holding one Tab per day; each Tab
 * draws a row of crowding bars above a row of hour labels. Hour text always comes from
 * GetOpenHoursString.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    /// <summary>
    /// Holds no state of its own. ViewModel, NewOpenHours, Loading, OpeningHours and
    /// GetOpenHoursString are not defined here and are reached through
    /// RecycleOpeningHoursBlockBase.
    /// </summary>
    public class RecycleOpeningHoursBlock : RecycleOpeningHoursBlockBase
    {
        /// <summary>
        /// Every integer passed to the builder is a sequence number tied to one position in the
        /// markup. Blazor's diff matches frames across renders by these numbers, so the same
        /// numbers repeat on every loop pass by design. When editing, a position should keep its
        /// number rather than take a fresh one per item.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A null view model renders an empty block, because every branch reads headings and
            // texts from ViewModel.
            if (ViewModel != null)
            {
                // The detailed data is checked before Loading, so a reload that still has
                // NewOpenHours keeps showing the old data instead of the spinner.
                if (NewOpenHours != null)
                {
                    __builder.OpenElement(0, "div");
                    __builder.AddAttribute(1, "class", "openhours-block");
                    __builder.OpenElement(2, "h2");
                    // Casting to MarkupString makes the heading render as HTML markup instead of
                    // escaped text, so any tags in OpeningHoursHeading take effect.
                    __builder.AddContent(3, (Microsoft.AspNetCore.Components.MarkupString)(ViewModel.OpeningHoursHeading));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(4, "\n            ");
                    __builder.OpenElement(5, "div");
                    __builder.AddAttribute(6, "class", "row");
                    // Each central becomes one half-width column inside the shared row. Two
                    // centrals therefore sit side by side, and a third wraps to a new line,
                    // depending on the col-6 and col-conditional styles.
                    foreach (NewOpenHoursModel central in NewOpenHours.Centrals)
                    {
                        __builder.OpenElement(7, "div");
                        __builder.AddAttribute(8, "class", "col-6 col-conditional");
                        __builder.OpenElement(9, "div");
                        __builder.AddAttribute(10, "class", "openhours-block__extended");
                        __builder.OpenElement(11, "h3");
                        __builder.AddContent(12, central.Header);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(13, "\n                            ");
                        __builder.OpenElement(14, "div");
                        __builder.AddAttribute(15, "class", "table-container");
                        __builder.AddAttribute(16, "role", "table");
                        // Emits one rowgroup per day, in the order of central.Days. The same list
                        // later drives the timeline tabs, so both views list the days in the same
                        // order.
                        foreach (NewOpenHoursDayModel day in central.Days)
                        {
                            __builder.OpenElement(17, "div");
                            __builder.AddAttribute(18, "class", "daytime flex-table row");
                            __builder.AddAttribute(19, "role", "rowgroup");
                            // A non-null SpecialDayOpenHours marks a holiday-type day. The first
                            // cell then carries the day name plus a small span with the special
                            // day's name, repeated in the title attribute so the full text stays
                            // readable if the span is cut short.
                            if (day.SpecialDayOpenHours != null)
                            {
                                __builder.OpenElement(20, "div");
                                __builder.AddAttribute(21, "class", "flex-row");
                                __builder.AddAttribute(22, "role", "cell");
                                __builder.AddContent(23, day.DayName);
                                __builder.OpenElement(24, "span");
                                __builder.AddAttribute(25, "class", "text-light time-special text-sm");
                                __builder.AddAttribute(26, "title", day.SpecialDayName);
                                __builder.AddContent(27, day.SpecialDayName);
                                __builder.CloseElement();
                                __builder.CloseElement();
                                // OverrideHours decides which hours are shown. When true, the
                                // regular hours are rendered in a time-original span, followed by
                                // a space and the special hours, for example "08–16 10–14". When
                                // false, only the regular hours appear, although the special-day
                                // label above is still shown.
                                if (day.OverrideHours)
                                {
                                    __builder.OpenElement(28, "div");
                                    __builder.AddAttribute(29, "class", "flex-row time ");
                                    __builder.AddAttribute(30, "role", "cell");
                                    __builder.OpenElement(31, "span");
                                    __builder.AddAttribute(32, "class", "time-original text-light");
                                    __builder.AddContent(33, GetOpenHoursString(day.OpenHours));
                                    __builder.CloseElement();
                                    __builder.AddContent(34, " ");
                                    __builder.AddContent(35, GetOpenHoursString(day.SpecialDayOpenHours));
                                    __builder.CloseElement();
                                }
                                else 
                                {
                                    __builder.OpenElement(36, "div");
                                    __builder.AddAttribute(37, "class", "flex-row time");
                                    __builder.AddAttribute(38, "role", "cell");
                                    __builder.AddContent(39, GetOpenHoursString(day.OpenHours));
                                    __builder.CloseElement();
                                }
                            }
                            else
                            {
                                // An ordinary day gets two cells: the day name, then the regular
                                // hours formatted by GetOpenHoursString.
                                __builder.OpenElement(40, "div");
                                __builder.AddAttribute(41, "class", "flex-row");
                                __builder.AddAttribute(42, "role", "cell");
                                __builder.AddContent(43, day.DayName);
                                __builder.CloseElement();
                                __builder.AddMarkupContent(44, "\n                                            ");
                                __builder.OpenElement(45, "div");
                                __builder.AddAttribute(46, "class", "flex-row time");
                                __builder.AddAttribute(47, "role", "cell");
                                __builder.AddContent(48, GetOpenHoursString(day.OpenHours));
                                __builder.CloseElement();
                            }
                            // Closes the day's rowgroup. All three branches above close their own
                            // cells, so this closes only the element opened at the start of the
                            // loop body.
                            __builder.CloseElement();
                        }
                        // Closes the table container, so the visitor count and tabs that follow
                        // sit below the day table, not inside it.
                        __builder.CloseElement();
                        __builder.AddMarkupContent(49, "\n                            ");
                        __builder.OpenElement(50, "div");
                        __builder.AddAttribute(51, "class", "openhours-block__lowercontent");
                        // The live count is shown only when a count exists and the central is open
                        // today. The extra "timeline" or "notimeline" class depends on OpenDays,
                        // so the styling can tell whether tabs follow.
                        if (central.LiveVisitorCount != null && central.OpenToday)
                        {
                            __builder.OpenElement(52, "div");
                            __builder.AddAttribute(53, "class", "visitors " + (central.OpenDays ? "timeline" : "notimeline"));
                            __builder.OpenElement(54, "div");
                            __builder.AddAttribute(55, "class", "visitors-text text-sm");
                            // Joins the count and the shared suffix text with a single space. A
                            // count of 42 with suffix "besökare" renders as "42 besökare".
                            __builder.AddContent(56, central.LiveVisitorCount.Value.ToString() + " " + NewOpenHours.LiveVisitorCountText);
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                        // The visitor status header renders only when it is non-empty, and it
                        // renders as raw markup through the MarkupString cast.
                        if (!string.IsNullOrEmpty(central.VisitorStatusHeader))
                        {
                            __builder.OpenElement(57, "h4");
                            __builder.AddContent(58, (Microsoft.AspNetCore.Components.MarkupString)(central.VisitorStatusHeader));
                            __builder.CloseElement();
                        }
                        // The tabs and the per-central visit description both depend on OpenDays.
                        // A central with no open days shows only its day table and, at most, the
                        // count and header.
                        if (central.OpenDays)
                        {
                            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Tabs>(59);
                            // RuntimeHelpers.TypeCheck only fixes the parameter's compile-time
                            // type and passes the value through unchanged, here setting NavTop to
                            // true.
                            __builder.AddAttribute(60, "NavTop", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                            __builder.AddAttribute(61, "CssClass", "hour-timeline-tabs");
                            // ChildContent is a RenderFragment that Tabs invokes with its own
                            // builder when it renders. The lambda captures central, and because
                            // foreach variables are fresh on each pass, each column's fragment
                            // sees its own central.
                            __builder.AddAttribute(62, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                                foreach (NewOpenHoursDayModel day in central.Days)
                                {
                                    // Only days with regular OpenHours get a tab. This also
                                    // guarantees that the fallback to day.OpenHours.VisitStatus
                                    // further down never dereferences null.
                                    if (day.OpenHours != null)
                                    {
                                        __builder2.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Tab>(63);
                                        // The tab label is the first three characters of the day
                                        // name, so "Monday" becomes "Mon". A DayName shorter than
                                        // three characters makes Substring throw
                                        // ArgumentOutOfRangeException.
                                        __builder2.AddAttribute(64, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(day.DayName.Substring(0, 3)));
                                        __builder2.AddAttribute(65, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                                        // Active comes from the day model, so the tab the model
                                        // flags as active is the one initially shown.
                                        __builder2.AddAttribute(66, "Active", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(day.Active));
                                        // This nested fragment is the body of a single Tab and
                                        // captures the current day. It builds two stacked timeline
                                        // containers: crowding bars first, hour labels second.
                                        __builder2.AddAttribute(67, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                                            __builder3.OpenElement(68, "div");
                                            __builder3.AddAttribute(69, "class", "test");
                                            __builder3.OpenElement(70, "div");
                                            __builder3.AddAttribute(71, "class", "timeline-container timeline-container-bars");
                                            // Two empty tick cells lead the bar row before any
                                            // status is drawn.
                                            __builder3.AddMarkupContent(72, "<div class=\"timeline-hour\"><div class=\"timeline-hour-tick\"></div></div>\n                                                        ");
                                            __builder3.AddMarkupContent(73, "<div class=\"timeline-hour\"><div class=\"timeline-hour-tick\"></div></div>");
                                            // The special day's visit statuses take priority
                                            // whenever a special day exists, even when
                                            // OverrideHours is false; otherwise the regular day's
                                            // statuses are used.
                                            foreach (NewVisitStatusModel status in day.SpecialDayOpenHours?.VisitStatus ?? day.OpenHours.VisitStatus)
                                            {
                                                // Each level of each status becomes its own
                                                // timeline-hour cell. A status with two levels
                                                // therefore adds two cells to the bar row.
                                                foreach (NewVisitStatusLevelModel level in status.Levels)
                                                {
                                                    __builder3.OpenElement(74, "div");
                                                    __builder3.AddAttribute(75, "class", "timeline-hour");
                                                    __builder3.OpenElement(76, "div");
                                                    __builder3.AddAttribute(77, "class", "timeline-bars");
                                                    // A null level still produces an empty cell with its
                                                    // timeline-bars wrapper, so the position stays
                                                    // occupied in the row even though no bar is drawn.
                                                    if (level != null)
                                                    {
                                                        __builder3.OpenElement(78, "div");
                                                        // The level value is appended to the class name, so
                                                        // a level of 2 yields "timeline-bar timeline-bar-2".
                                                        // The label is exposed as a hover title.
                                                        __builder3.AddAttribute(79, "class", "timeline-bar timeline-bar-" + level.Level);
                                                        __builder3.AddAttribute(80, "title", level.Label);
                                                        __builder3.CloseElement();
                                                    }
                                                    __builder3.CloseElement();
                                                    __builder3.CloseElement();
                                                }
                                            }
                                            __builder3.CloseElement();
                                            __builder3.AddMarkupContent(81, "\n                                                    ");
                                            __builder3.OpenElement(82, "div");
                                            __builder3.AddAttribute(83, "class", "timeline-container");
                                            // The hour row starts with one fixed label cell, then
                                            // adds one cell per status, in the same status order
                                            // as the bar row.
                                            __builder3.AddMarkupContent(84, "<div class=\"timeline-hour\"><div class=\"timeline-hour-tick\">Kl.</div></div>");
                                            foreach (NewVisitStatusModel status in day.SpecialDayOpenHours?.VisitStatus ?? day.OpenHours.VisitStatus)
                                            {
                                                __builder3.OpenElement(85, "div");
                                                __builder3.AddAttribute(86, "class", "timeline-hour");
                                                __builder3.AddMarkupContent(87, "<div class=\"hour-mark\"></div>\n                                                                ");
                                                __builder3.OpenElement(88, "div");
                                                __builder3.AddAttribute(89, "class", "timeline-hour-tick");
                                                // Each hour cell has an hour-mark element followed
                                                // by the status's Hour value as its tick text.
                                                __builder3.AddContent(90, status.Hour);
                                                __builder3.CloseElement();
                                                __builder3.CloseElement();
                                            }
                                            __builder3.CloseElement();
                                            __builder3.CloseElement();
                                        }));
                                        __builder2.CloseComponent();
                                    }
                                }
                            }));
                            // Closes the Tabs component. The tabs end up inside the lower-content
                            // container, after the visitor count and status header.
                            __builder.CloseComponent();
                        }
                        __builder.CloseElement();
                        if (central.OpenDays)
                        {
                            __builder.OpenElement(91, "div");
                            __builder.AddAttribute(92, "class", "visit-description");
                            // XHtmlStringComponent renders TimeToVisitDescription below each
                            // central that has open days. The same description is rendered once
                            // more after all columns.
                            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(93);
                            __builder.AddAttribute(94, "ViewModel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.TimeToVisitDescription));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // Rendered once after the loop, still inside the row container, so it follows
                    // every central's column.
                    __builder.OpenElement(95, "div");
                    __builder.AddAttribute(96, "class", "visit-description");
                    __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(97);
                    __builder.AddAttribute(98, "ViewModel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.TimeToVisitDescription));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else if (Loading)
                {
                    // Shown only while no detailed data exists and Loading is true. It replaces
                    // the whole block, heading included.
                    __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Loading>(99);
                    __builder.CloseComponent();
                }
                else
                {
                    __builder.OpenElement(100, "div");
                    __builder.AddAttribute(101, "class", "openhours-block");
                    __builder.OpenElement(102, "h2");
                    __builder.AddContent(103, (Microsoft.AspNetCore.Components.MarkupString)(ViewModel.OpeningHoursHeading));
                    __builder.CloseElement();
                    // Fallback view. A null OpeningHours object and a missing site both lead to
                    // the same offline message.
                    if (OpeningHours != null)
                    {
                        // Both sites are read into locals once, so the null check and every later
                        // use see the same two items.
                        RecycleOpenHoursItemViewModel? returen = OpeningHours.ReturenOpeningHours;
                        RecycleOpenHoursItemViewModel? tveta = OpeningHours.TvetaOpeningHours;

                        // Both sites must be present. If either is null, neither column renders
                        // and the offline notice replaces them.
                        if (returen != null && tveta != null)
                        {
                            __builder.OpenElement(104, "div");
                            __builder.AddAttribute(105, "class", "openhours-block__content row");
                            __builder.OpenElement(106, "div");
                            __builder.AddAttribute(107, "class", "openhours-block__content-returen col-6");
                            __builder.OpenElement(108, "div");
                            __builder.OpenElement(109, "span");
                            __builder.AddAttribute(110, "class", "h4");
                            __builder.AddContent(111, ViewModel.ReturenHeading);
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(112, "\n                            ");
                            // Each site column passes the same current-time and tomorrow texts and
                            // differs only in its heading and OpenHoursItem.
                            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.RecycleOpeningHours>(113);
                            __builder.AddAttribute(114, "CurrentTimeText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ViewModel.OpeningHoursCurrentTimeText));
                            __builder.AddAttribute(115, "TomorrowText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ViewModel.OpeningHoursTomorrowText));
                            __builder.AddAttribute(116, "OpenHoursItem", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Widgets.RecycleOpenHoursItemViewModel>(returen));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(117, "\n                        ");
                            __builder.OpenElement(118, "div");
                            __builder.AddAttribute(119, "class", "openhours-block__content-tveta col-6");
                            __builder.OpenElement(120, "div");
                            __builder.OpenElement(121, "span");
                            __builder.AddAttribute(122, "class", "h4");
                            __builder.AddContent(123, ViewModel.TvetaHeading);
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(124, "\n                            ");
                            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.RecycleOpeningHours>(125);
                            __builder.AddAttribute(126, "CurrentTimeText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ViewModel.OpeningHoursCurrentTimeText));
                            __builder.AddAttribute(127, "TomorrowText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ViewModel.OpeningHoursTomorrowText));
                            __builder.AddAttribute(128, "OpenHoursItem", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Widgets.RecycleOpenHoursItemViewModel>(tveta));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(129, "\n                        ");
                            __builder.OpenElement(130, "div");
                            __builder.AddAttribute(131, "class", "col-12");
                            // The note needs SpecificTimeText plus at least one non-empty
                            // original-hours string across both sites and both days. For example,
                            // if only tveta.TomorrowOriginalOpeningHours is set, the note still
                            // shows.
                            if (!string.IsNullOrEmpty(ViewModel.SpecificTimeText))
                            {
                                if (!string.IsNullOrEmpty(returen.TodaysOriginalOpeningHours) ||
                                !string.IsNullOrEmpty(returen.TomorrowOriginalOpeningHours) ||
                                !string.IsNullOrEmpty(tveta.TodaysOriginalOpeningHours) ||
                                !string.IsNullOrEmpty(tveta.TomorrowOriginalOpeningHours))
                                {
                                    __builder.OpenElement(132, "span");
                                    __builder.AddAttribute(133, "class", "openhours-block__specifictime text-sm text-light");
                                    __builder.AddContent(134, ViewModel.SpecificTimeText);
                                    __builder.CloseElement();
                                }
                            }
                            // The link renders only when both the target page and its text are
                            // non-empty, so a bare or unlabelled link never appears.
                            if (!string.IsNullOrEmpty(ViewModel.Page) && !string.IsNullOrEmpty(ViewModel.LinkText))
                            {
                                __builder.OpenElement(135, "p");
                                __builder.AddAttribute(136, "class", "openhours-block__link small arrow-link");
                                __builder.OpenElement(137, "a");
                                __builder.AddAttribute(138, "href", ViewModel.Page);
                                __builder.AddContent(139, ViewModel.LinkText);
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                        else
                        {
                            // Reached when OpeningHours exists but one of its two site items is
                            // null. It shows the same icon and fixed text as the branch below.
                            __builder.OpenElement(140, "p");
                            __builder.AddMarkupContent(141, "<i class=\"icon-offline\"></i> ");
                            __builder.AddContent(142, "Öppettider är inte tillgängliga när du är offline.");
                            __builder.CloseElement();
                        }
                    }
                    else
                    {
                        __builder.OpenElement(143, "p");
                        __builder.AddMarkupContent(144, "<i class=\"icon-offline\"></i> ");
                        __builder.AddContent(145, "Öppettider är inte tillgängliga när du är offline.");
                        __builder.CloseElement();
                    }
                    // Closes the fallback openhours-block div, which wraps the heading and
                    // whichever of the content row or offline notice was rendered.
                    __builder.CloseElement();
                }
            }
        }
    }
}

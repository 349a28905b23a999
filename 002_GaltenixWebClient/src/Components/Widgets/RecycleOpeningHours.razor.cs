/*
 * Shows a today row and a tomorrow row of opening hours from OpenHoursItem, each only when that
 * day's hours are non-null. When a day also has an original value, the displayed hours get a
 * leading "*" and the original appears in an extra muted span after them. Nothing is rendered when
 * OpenHoursItem is null.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Widgets;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public class RecycleOpeningHours : ComponentBase
{
    [Parameter]
    public RecycleOpenHoursItemViewModel OpenHoursItem { get; set; }

    [Parameter]
    public string CurrentTimeText { get; set; }

    [Parameter]
    public string TomorrowText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (OpenHoursItem != null)
        {
            string todaysOpeningHours = OpenHoursItem.TodaysOpeningHours;
            string tomorrowOpeningHours = OpenHoursItem.TomorrowOpeningHours;
            // Only null skips a row; an empty hours string still renders the row, with an empty
            // time span.
            if (todaysOpeningHours != null)
            {
                var value = OpenHoursItem.TodaysOriginalOpeningHours;
                if (value != null)
                {
                    // For example, hours "10-16" with an original of "10-19" are displayed as
                    // "*10-16", followed by "10-19".
                    todaysOpeningHours = "*" + todaysOpeningHours;
                }
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "daytime");
                __builder.OpenElement(2, "span");
                __builder.AddAttribute(3, "class", "day");
                __builder.AddContent(4, CurrentTimeText);
                __builder.CloseElement();
                __builder.OpenElement(5, "span");
                __builder.AddAttribute(6, "class", "time");
                __builder.AddContent(7, todaysOpeningHours);
                __builder.CloseElement();
                // value is checked twice because the asterisk must be added before the time span
                // is written, while the original span comes after it.
                if (value != null)
                {
                    __builder.OpenElement(8, "span");
                    __builder.AddAttribute(9, "class", "time time-original text-light");
                    __builder.AddContent(10, value);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            if (tomorrowOpeningHours != null)
            {
                var value = OpenHoursItem.TomorrowOriginalOpeningHours;
                if (value != null)
                {
                    tomorrowOpeningHours = "*" + tomorrowOpeningHours;
                }
                // Tomorrow's row uses its own sequence numbers, 11 to 21, so the diff keeps it
                // apart from today's row when only one of the two is present.
                __builder.OpenElement(11, "div");
                __builder.AddAttribute(12, "class", "daytime");
                __builder.OpenElement(13, "span");
                __builder.AddAttribute(14, "class", "day");
                __builder.AddContent(15, TomorrowText);
                __builder.CloseElement();
                __builder.OpenElement(16, "span");
                __builder.AddAttribute(17, "class", "time");
                __builder.AddContent(18, tomorrowOpeningHours);
                __builder.CloseElement();
                if (value != null)
                {
                    __builder.OpenElement(19, "span");
                    __builder.AddAttribute(20, "class", "time time-original text-light");
                    __builder.AddContent(21, value);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        }
    }
}

/*
 * Three checks of recycling rules. The opening-times component is rendered to HTML with today's
 * regular hours and a deviation. A day's special hours count as an override only in certain cases.
 * The real schedule service runs through ApiRequestService against the running host, with an HTTP
 * client factory that points at the host's address. Only the schedule test uses the browser
 * fixture, and only for its BaseUrl.
 */
using System.Globalization;
using Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Tests;

/// <summary>
/// The rules of opening hours and garbage collection schedules.
/// </summary>
[Collection(SiteCollection.Name)]
public class RecyclingRulesTests(SiteFixture site)
{
    /// <summary>
    /// Every named client gets the fixture host as base address, so API calls reach the test host
    /// and not a configured remote one.
    /// </summary>
    private sealed class SiteClients(string baseUrl) : IHttpClientFactory
    {
        public HttpClient CreateClient(string name) => new() { BaseAddress = new Uri(baseUrl) };
    }

    [Fact]
    public async Task TodayTakesItsDeviationAndMissingDaysAreClosed()
    {
        // Sunday, which .NET numbers 0, becomes 7, giving 1 for Monday through 7 for Sunday;
        // tomorrow then wraps from 7 to 1.
        var weekday = DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Now.DayOfWeek;
        var tomorrow = weekday == 7 ? 1 : weekday + 1;
        // Today has regular hours 08:00-16:30 but also a deviation dated today, and tomorrow has
        // no entry at all.
        var html = await Html.Render<RecycleOpenTimes>(new Dictionary<string, object?>
        {
            ["ToDayText"] = "Idag",
            ["TomorrowText"] = "Imorgon",
            ["OpenTimes"] = new Dictionary<int, string> { [weekday] = "08:00-16:30" },
            ["AbnDays"] = new List<AbnDay> { new() { Date = DateTime.Now.ToString("yyyy-MM-dd"), Open = "10:00-14:00", Descr = "Inventering" } }
        });
        // Tomorrow is given an empty string here rather than being left out, so both ways of
        // having no hours are covered.
        var regular = await Html.Render<RecycleOpenTimes>(new Dictionary<string, object?>
        {
            ["OpenTimes"] = new Dictionary<int, string> { [weekday] = "08:00-16:30", [tomorrow] = "" },
            ["AbnDays"] = new List<AbnDay>()
        });

        // The deviation beats the regular hours and is shown in red as 10-14, with minutes
        // dropped; 08:00-16:30 likewise shows as 8-16. Both the missing day and the empty-string
        // day render the closed word with ä encoded as &#xE4;.
        Assert.Contains("<span class=\"time text-danger\">10-14</span>", html);
        Assert.Contains("<span class=\"time \">st&#xE4;ngt</span>", html);
        Assert.Contains("<span class=\"time \">8-16</span>", regular);
        Assert.Contains("<span class=\"time \">st&#xE4;ngt</span>", regular);
    }

    [Fact]
    public void SpecialDayOverridesOnlyOtherHours()
    {
        var nine = TimeSpan.FromHours(9);
        var five = TimeSpan.FromHours(17);
        NewOpenHoursDayDetailsModel Hours(TimeSpan open, TimeSpan close) => new() { Open = open, Close = close };

        // No special hours means no override.
        Assert.False(new NewOpenHoursDayModel { OpenHours = Hours(nine, five) }.OverrideHours);
        // Special hours equal to the regular ones do not count as an override.
        Assert.False(new NewOpenHoursDayModel { OpenHours = Hours(nine, five), SpecialDayOpenHours = Hours(nine, five) }.OverrideHours);
        // Special hours that differ, here closing at 13 instead of 17, override.
        Assert.True(new NewOpenHoursDayModel { OpenHours = Hours(nine, five), SpecialDayOpenHours = Hours(nine, TimeSpan.FromHours(13)) }.OverrideHours);
        // Special hours with no regular hours still override.
        Assert.True(new NewOpenHoursDayModel { SpecialDayOpenHours = Hours(nine, five) }.OverrideHours);
        // Zero-to-zero special hours do not override.
        Assert.False(new NewOpenHoursDayModel { SpecialDayOpenHours = Hours(TimeSpan.Zero, TimeSpan.Zero) }.OverrideHours);
    }

    [Fact]
    public async Task ScheduleGroupsTheNextTwoMonthsByBin()
    {
        var service = new GarbagecollectionService(new ApiRequestService<ApiManagementType>(
            new SiteClients(site.BaseUrl), new RepositoryServiceFactory(null!), new OfflineStateContainerService()));

        // One known and one unknown address; the unknown address must come back as null rather
        // than as an empty list.
        var schedule = await service.GetSchedule("Storgatan 1, Staden");
        var unknown = await service.GetSchedule("Okändgatan 99");

        // Exactly two bins, in this order.
        Assert.Equal(new[] { "Restavfall och matavfall", "Förpackningar och tidningar" }, schedule.Select(list => list.Title));
        foreach (var list in schedule)
        {
            // Dates are parsed in the current culture. Each bin's dates must be ascending,
            // distinct and between today and two months ahead, and each Day must be the Swedish
            // weekday name of its date.
            var dates = list.CalendarSchedules.Select(day => DateTime.Parse(day.Date, CultureInfo.CurrentCulture)).ToList();
            Assert.Equal(dates.OrderBy(d => d), dates);
            Assert.Equal(dates.Distinct().Count(), dates.Count);
            Assert.All(dates, date => Assert.InRange(date, DateTime.Today, DateTime.Today.AddMonths(2)));
            Assert.All(list.CalendarSchedules, day => Assert.Equal(new CultureInfo("sv-SE").DateTimeFormat.GetDayName(DateTime.Parse(day.Date, CultureInfo.CurrentCulture).DayOfWeek), day.Day));
        }
        // The first bin is allowed four or five dates in the two months, depending on where today
        // falls against its schedule.
        Assert.InRange(schedule[0].CalendarSchedules.Count, 4, 5);
        Assert.Null(unknown);
    }
}

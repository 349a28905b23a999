/*
 * Opens the recycling centres' opening-hours page once and checks four things in turn: today's
 * hours line and the Swedish weekday name, the deviating-days tab showing a dated row, the visitor
 * statistics hour headings, and the Sunday tab. On that tab, every bar in the last timeline column
 * must read closed. The fixture's Open, MainText, Click and WaitUntil carry every wait, and the
 * browser console must end with no errors.
 */
using System.Text.RegularExpressions;
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The recycling centres' opening hours of today and the week, the days that deviate, and
/// the visitor statistics.
/// </summary>
[Collection(SiteCollection.Name)]
public class OpeningHoursJobTests(SiteFixture site)
{
    [Fact]
    public void OpeningHoursDeviationsAndStatisticsShow()
    {
        site.Open("/atervinning/oppettider/", By.TagName("main"));

        var text = site.MainText("Avvikande öppettider");
        // Today's hours must be a range such as 08.00-16.30 or the closed word, and an asterisk
        // may follow the today label.
        Assert.Matches(new Regex(@"Öppet idag\s+Returen\s+Idag\*?(\d\d\.\d\d-\d\d\.\d\d|Stängt)"), text);
        // The weekday name is formatted in Swedish, so a Monday gives måndag; case is ignored, so
        // a capitalised heading also passes.
        Assert.Contains(DateTime.Now.ToString("dddd", new System.Globalization.CultureInfo("sv-SE")), text, StringComparison.OrdinalIgnoreCase);

        site.Click(By.XPath("//main//*[normalize-space()='Avvikande öppettider']"));
        // A displayed row with a day/month date such as 24/12 shows that the deviation list has
        // rendered.
        site.WaitUntil(d => d.FindElements(By.CssSelector(".daytimerow")).Any(row => row.Displayed && Regex.IsMatch(row.Text, @"\d{1,2}/\d{1,2}")));
        // These assertions read the text captured before the click, so the statistics must already
        // be in the first rendering of main.
        Assert.Contains("Besöksstatistik", text);
        Assert.Matches(new Regex(@"Kl\.\s+07\s+08\s+09"), text);
        site.Click(By.XPath("//div[contains(@class,'daystabs')]/button[contains(.,'sön')]"));
        // The pattern { Count: > 0 } makes an empty last column fail the wait instead of passing
        // All vacuously, and the active-tab check keeps bars from the previous day from being
        // read.
        site.WaitUntil(d => d.FindElement(By.CssSelector(".daystabs button.active")).Text.StartsWith("sön")
            && d.FindElements(By.CssSelector(".hour-timeline-col")).Last().FindElements(By.ClassName("timeline-bar")) is { Count: > 0 } bars
            && bars.All(bar => bar.GetAttribute("title") == "stängt"));
        Assert.Empty(site.ConsoleErrors());
    }
}

using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The current outages with their stats, statuses and areas on the map.
/// </summary>
[Collection(SiteCollection.Name)]
public class OutageJobTests(SiteFixture site)
{
    [Fact]
    public void OutagesShowStatsAndStatus()
    {
        site.Open("/avbrott/", By.TagName("main"));

        var text = site.MainText("Driftstörningar");
        Assert.Contains("Elavbrott i Norrby", text);
        Assert.Contains("Pågående", text);
        Assert.Contains("Åtgärdat", text);
        Assert.Contains("Planerade avbrott", text);
        site.WaitUntil(d => d.FindElements(By.CssSelector("#outagemap svg.standin-kml polygon")).Count == 2);
        Assert.Empty(site.ConsoleErrors());
    }
}

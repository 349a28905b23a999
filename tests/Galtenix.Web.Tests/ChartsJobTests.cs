using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;

namespace Galtenix.Web.Tests;

/// <summary>
/// J4: the chart blocks draw their charts with Chart.js beside a legend that highlights on hover.
/// </summary>
[Collection(SiteCollection.Name)]
public class ChartsJobTests(SiteFixture site)
{
    [Fact]
    public void ChartsAreDrawnWithTheirLegends()
    {
        site.Open("/om-oss/statistik/", By.Id("chart501"));

        foreach (var id in new[] { "chart501", "chart502", "chart503" })
        {
            site.WaitUntil(d => (bool)((IJavaScriptExecutor)d).ExecuteScript(
                "const c = window.Chart && Chart.getChart(arguments[0]); return !!c && c.data.datasets.length > 0;", id));
        }
        var pieType = ((IJavaScriptExecutor)site.Driver).ExecuteScript("return Chart.getChart('chart501').config.type;");
        var barType = ((IJavaScriptExecutor)site.Driver).ExecuteScript("return Chart.getChart('chart503').config.type;");
        Assert.Equal("pie", pieType);
        Assert.Equal("bar", barType);

        var legend = site.Driver.FindElement(By.Id("chart-legendchart501"));
        Assert.Equal(new[] { "Avfall", "Restflis", "Spillvärme" }, legend.FindElements(By.TagName("li")).Select(li => li.Text));
        var second = legend.FindElements(By.TagName("li"))[1];
        ((IJavaScriptExecutor)site.Driver).ExecuteScript("arguments[0].scrollIntoView({block: 'center'});", second);
        new Actions(site.Driver).MoveToElement(second).Perform();
        site.WaitUntil(d => Equals(1L, ((IJavaScriptExecutor)d).ExecuteScript(
            "const active = Chart.getChart('chart501').getActiveElements(); return active.length === 1 ? active[0].index : -1;")));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Checks that Chart.js has bound a chart with data to each of three canvases, and that their types
 * are pie and bar. It then checks that the pie's legend lists its labels. Hovering a legend item
 * must make that slice the chart's only active element.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;

namespace Galtenix.Web.Tests;

/// <summary>
/// The chart blocks draw their charts with Chart.js beside a legend that highlights on hover.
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
            // Chart.getChart finds no chart until one is bound to the canvas id. The window.Chart
            // guard covers the moment before the library has loaded.
            site.WaitUntil(d => (bool)((IJavaScriptExecutor)d).ExecuteScript(
                "const c = window.Chart && Chart.getChart(arguments[0]); return !!c && c.data.datasets.length > 0;", id));
        }
        var pieType = ((IJavaScriptExecutor)site.Driver).ExecuteScript("return Chart.getChart('chart501').config.type;");
        var barType = ((IJavaScriptExecutor)site.Driver).ExecuteScript("return Chart.getChart('chart503').config.type;");
        Assert.Equal("pie", pieType);
        Assert.Equal("bar", barType);

        var legend = site.Driver.FindElement(By.Id("chart-legendchart501"));
        // The legend must list exactly these three labels, in this order.
        Assert.Equal(new[] { "Avfall", "Restflis", "Spillvärme" }, legend.FindElements(By.TagName("li")).Select(li => li.Text));
        var items = legend.FindElements(By.TagName("li"));
        // Hovered anew on each look, in case the page's layout moved the item from under the pointer.
        site.WaitUntil(d =>
        {
            ((IJavaScriptExecutor)d).ExecuteScript("arguments[0].scrollIntoView({block: 'center'});", items[1]);
            // Moving over the first item before the second makes the second a fresh hover, even if
            // the pointer already rested on it.
            new Actions(d).MoveToElement(items[0]).MoveToElement(items[1]).Perform();
            // Script numbers come back as long, hence 1L. The script returns -1 when there is not
            // exactly one active element.
            return Equals(1L, ((IJavaScriptExecutor)d).ExecuteScript(
                "const active = Chart.getChart('chart501').getActiveElements(); return active.length === 1 ? active[0].index : -1;"));
        });
        Assert.Empty(site.ConsoleErrors());
    }
}

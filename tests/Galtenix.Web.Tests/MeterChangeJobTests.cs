/*
 * Checks the meter change map on two pages in the browser. On the overview page, unticking one
 * status drops its zone from the six drawn, and the block search either opens a zone's panel or
 * sets a validation message. On the meter change page an unknown name gives a status line instead,
 * and a zone clicked on the map opens its details.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The meter change zones with counts per status; a status hidden by its checkbox leaves the
/// map, and a zone clicked on the map shows its details.
/// </summary>
[Collection(SiteCollection.Name)]
public class MeterChangeJobTests(SiteFixture site)
{
    /// <summary>
    /// Zones are counted as the polygons drawn inside the map's SVG.
    /// </summary>
    private IReadOnlyCollection<IWebElement> Zones() => site.Driver.FindElements(By.CssSelector("#geogoogle-map svg polygon"));

    [Fact]
    public void ZonesFilterByStatusAndSelect()
    {
        site.Open("/el/matarbyte/oversikt/", By.Id("geogoogle-map"));
        site.WaitUntil(_ => Zones().Count == 6);
        // The checkbox is taken as the input just before its label.
        site.Click(By.XPath("//label[normalize-space()='Avslutade']/preceding-sibling::input[1]"));
        site.WaitUntil(_ => Zones().Count == 5);
        var blockSearch = site.Driver.FindElement(By.Id("pac-input"));
        blockSearch.SendKeys("Centrum" + Keys.Enter);
        site.WaitUntil(d => d.FindElements(By.CssSelector(".meterinfo-panel h3")).Any(h => h.Text == "Centrum"));
        blockSearch.Clear();
        blockSearch.SendKeys("Atlantis" + Keys.Enter);
        // Here an unknown name is reported only through the input's own validation message, not as
        // page text.
        site.WaitUntil(_ => blockSearch.GetAttribute("validationMessage") == "Inget område heter Atlantis");

        site.Open("/el/matarbyte/", By.Id("geogoogle-map"));
        site.WaitUntil(_ => Zones().Count == 6);
        site.MainText("Hittills har vi bytt 3 710 av 7 910 mätare");
        var search = site.Driver.FindElements(By.Id("pac-input")).First(i => i.Displayed);
        search.SendKeys("Atlantis" + Keys.Enter);
        site.WaitUntil(d => d.FindElements(By.ClassName("search-status")).Any(s => s.Text.Contains("Vi hittar ingen zon som heter Atlantis.")));

        var zone = Zones().First(z => z.GetAttribute("data-name") == "Hamnen");
        // The click is dispatched by script as a bubbling DOM event, so it reaches the zone's
        // handler without a real pointer hit on the shape.
        site.Driver.ExecuteScript("arguments[0].dispatchEvent(new MouseEvent('click', {bubbles: true}));", zone);
        site.WaitUntil(d => d.FindElements(By.ClassName("meterinfo")).Any(p => p.Text.Contains("Hamnen") && p.Text.Contains("Planerad")));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Opens the neighbourhoods page in the browser and waits for three area links, in the order
 * Centrum, Hamnen, Norrby, and three map markers. It then searches an address that yields two
 * results in one district and a visible link. Finally it checks that an unknown street shows the
 * no-hit item.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// An address shows the district it belongs to, and the neighbourhoods are listed beside
/// their map.
/// </summary>
[Collection(SiteCollection.Name)]
public class NeighborhoodsJobTests(SiteFixture site)
{
    [Fact]
    public void AddressShowsItsDistrictAndAreasAreListed()
    {
        site.Open("/bostader/omraden/", By.CssSelector(".neighborhoodsearchblock input.search"));
        site.WaitUntil(d => d.FindElements(By.CssSelector(".area__container .area__link")).Select(a => a.Text).SequenceEqual(new[] { "Centrum", "Hamnen", "Norrby" }));
        site.WaitUntil(d => d.FindElements(By.CssSelector("#neighborhoodMap img.standin-marker")).Count == 3);

        site.Paste(site.Driver.FindElement(By.CssSelector(".neighborhoodsearchblock input.search")), "Norrbyvägen 1");
        site.WaitUntil(d => d.FindElements(By.CssSelector(".neighborhoodsearchblock li.searchresult")).Count == 2);
        // Each result must end with the same district phrase, so any result from another district
        // fails.
        Assert.All(site.Driver.FindElements(By.CssSelector(".neighborhoodsearchblock li.searchresult")), li => Assert.EndsWith("tillhör Västra distriktet", li.Text));
        site.WaitUntil(d => d.FindElements(By.LinkText("Norrbyvägen 1")).Any(link => link.Displayed));

        var input = site.Driver.FindElement(By.CssSelector(".neighborhoodsearchblock input.search"));
        // Cleared first so the pasted street replaces the earlier address instead of adding to it.
        input.Clear();
        site.Paste(input, "Okändgatan");
        site.WaitUntil(d => d.FindElement(By.CssSelector(".neighborhoodsearchblock li.nohitresult")).Displayed);
        Assert.Empty(site.ConsoleErrors());
    }
}

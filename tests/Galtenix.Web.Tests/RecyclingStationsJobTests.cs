/*
 * Loads the recycling page until the map's marker images appear, then waits for all six pins and
 * checks some addresses in the station list. Hovering one list entry must enlarge its pin.
 * Clicking another pin must navigate to that station's page, and one station page is then opened
 * directly by path to check what it accepts.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;

namespace Galtenix.Web.Tests;

/// <summary>
/// The recycling stations show in a list and as pins on the map; hovering one in the list
/// marks its pin, clicking a pin opens the station's page with what it takes.
/// </summary>
[Collection(SiteCollection.Name)]
public class RecyclingStationsJobTests(SiteFixture site)
{
    /// <summary>
    /// The pins are marker images inside the map container, and each pin's title holds the station
    /// address.
    /// </summary>
    private IReadOnlyCollection<IWebElement> Pins() => site.Driver.FindElements(By.CssSelector("#recylingstationsmap img.standin-marker"));

    [Fact]
    public void StationsShowOnMapAndListAndOpen()
    {
        site.Open("/atervinning/", By.CssSelector("#recylingstationsmap img.standin-marker"));
        site.WaitUntil(_ => Pins().Count == 6);
        var list = site.Driver.FindElement(By.ClassName("recyclingstationmaps")).Text;
        Assert.Contains("Storgatan 14", list);
        Assert.Contains("Ekbacksvägen 5", list);

        // The XPath matches the link whether the address is in a child element or in the link's
        // own text.
        var item = site.Driver.FindElement(By.XPath("//div[contains(@class,'recyclingstationmaps')]//a[.//*[contains(text(),'Hamngatan 8')] or contains(text(),'Hamngatan 8')]"));
        ((IJavaScriptExecutor)site.Driver).ExecuteScript("arguments[0].scrollIntoView({block: 'center', behavior: 'instant'});", item);
        // The item is scrolled to the middle first so the pointer move lands on it.
        new Actions(site.Driver).MoveToElement(item).Perform();
        // A highlighted pin is recognised by its height of 52, and Single fails if two pins share
        // the address.
        site.WaitUntil(_ => Pins().Single(p => p.GetAttribute("title") == "Hamngatan 8").GetAttribute("height") == "52");

        site.Click(Pins().Single(p => p.GetAttribute("title") == "Norrbyvägen 3"));
        site.WaitUntil(d => d.Url.EndsWith("/atervinning/atervinningsstation/102-norrbyvagen-3"));
        Assert.Contains("Färgade glasförpackningar", site.MainText("Norrbyvägen 3"));

        // The station page also renders when opened by path, without passing through the map.
        site.Open("/atervinning/atervinningsstation/105-stora-torget", By.TagName("main"));
        Assert.Contains("Textil", site.MainText("ID: 105"));
        Assert.Empty(site.ConsoleErrors());
    }
}

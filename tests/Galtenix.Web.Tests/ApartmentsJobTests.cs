/*
 * Drives the vacant-apartments page in the shared browser. It counts the listed items and narrows
 * them by room choices and by the rent slider, then opens the map and resets the filter. Each step
 * waits for the expected count before the next click, so no click acts on the previous list. The
 * test ends by requiring an empty browser console.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The vacant apartments narrow by rooms and by the rent slider in the list, while the map
/// shows every published apartment, and the filter resets.
/// </summary>
[Collection(SiteCollection.Name)]
public class ApartmentsJobTests(SiteFixture site)
{
    /// <summary>
    /// Re-queried on every call, so each wait sees the list as it is now rather than stale
    /// elements.
    /// </summary>
    private int Listed() => site.Driver.FindElements(By.CssSelector(".apartmentlistblock .apartment-item")).Count;

    [Fact]
    public void FiltersNarrowListAndMap()
    {
        site.Open("/bostader/lediga-lagenheter/", By.CssSelector(".apartmentlistblock .apartment-item"));
        // Eight are listed unfiltered. Choosing 2 rooms leaves two, and adding 3 rooms gives four,
        // so the room choices add together rather than narrow further.
        site.WaitUntil(_ => Listed() == 8);
        site.Click(By.CssSelector("a[href='#apartment-filter']"));
        site.Click(By.XPath("//div[contains(@class,'apartment-filter-container')]//label[normalize-space()='2']"));
        site.WaitUntil(_ => Listed() == 2);
        site.Click(By.XPath("//div[contains(@class,'apartment-filter-container')]//label[normalize-space()='3']"));
        site.WaitUntil(_ => Listed() == 4);

        // Sets the range input's value in script and raises change, instead of dragging the
        // slider. The max-rent box must then show the same 9000.
        site.Driver.ExecuteScript("const r = document.querySelector('#rent-slider input[type=range]'); r.value = 9000; r.dispatchEvent(new Event('change'));");
        site.WaitUntil(_ => Listed() == 2);
        Assert.Equal("9000", site.Driver.FindElement(By.Id("rent-max-input")).GetAttribute("value"));
        var listed = site.Driver.FindElements(By.CssSelector(".apartmentlistblock .apartment-item")).Select(a => a.Text).ToList();
        Assert.Contains(listed, a => a.Contains("Storgatan 20"));
        Assert.Contains(listed, a => a.Contains("Norrbyvägen 14"));

        site.Click(By.XPath("//a[normalize-space()='Visa på karta']"));
        // The map still draws all eight markers while the list holds two, so the map ignores the
        // filter.
        site.WaitUntil(d => d.FindElements(By.CssSelector("#apartmentsmap img.standin-marker")).Count == 8);

        // Matches either a link or a button with this text.
        site.Click(By.XPath("//*[self::a or self::button][normalize-space()='Rensa filter']"));
        site.WaitUntil(_ => Listed() == 8);
        Assert.Empty(site.ConsoleErrors());
    }
}

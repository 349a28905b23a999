/*
 * Opens the private start page and checks its heading, a Vatten menu entry and the footer address.
 * It then switches through the top navigation to the company start page and waits for its heading
 * and the Lokaler menu entry. Finally, a search from that page must land on the company search
 * path with two hits.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The site opens on the private and the company start page, with header, menus and footer.
/// </summary>
[Collection(SiteCollection.Name)]
public class StartPageJobTests(SiteFixture site)
{
    [Fact]
    public void PrivateAndCompanyStartPagesShowTheirSections()
    {
        var title = site.Open("/", By.CssSelector("main.startpage h1"));
        Assert.Equal("Energi och vatten för hela staden", title.Text);
        site.WaitFor(By.CssSelector(".header-nav"));
        Assert.Contains(site.Driver.FindElements(By.CssSelector(".header-nav li")), li => li.Text.Contains("Vatten"));
        Assert.Contains("Exempelgatan 1", site.Driver.FindElement(By.CssSelector("footer.site-footer")).Text);

        // A plain driver click is used here, without the fixture's scroll-and-retry Click.
        site.Driver.FindElement(By.CssSelector(".topnav-container a[data-text='Företag']")).Click();
        site.WaitUntil(d => d.FindElements(By.CssSelector("main.startpage h1")).Any(h => h.Text == "Energi för ditt företag"));
        site.WaitUntil(d => d.FindElements(By.CssSelector(".header-nav li")).Any(li => li.Text.Contains("Lokaler")));
        // Trimming the trailing slash lets /foretag and /foretag/ both pass.
        Assert.EndsWith("/foretag", site.Driver.Url.TrimEnd('/'));

        var search = site.WaitFor(By.CssSelector("main input.search"));
        search.SendKeys("lokaler" + Keys.Enter);
        // A search from the company start page goes to the company search path, not to /sok/.
        site.WaitUntil(d => d.Url.Contains("/foretag/sok/?query=lokaler"));
        Assert.Contains("Lediga lokaler", site.MainText("gav 2 träffar"));

        Assert.Empty(site.ConsoleErrors());
    }
}

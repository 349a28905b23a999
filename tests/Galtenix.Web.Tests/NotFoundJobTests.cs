using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// An unknown address shows the 404 page, whose search leads to the search page; a page that
/// no component knows shows the error page.
/// </summary>
[Collection(SiteCollection.Name)]
public class NotFoundJobTests(SiteFixture site)
{
    [Fact]
    public void UnknownAddressShowsNotFoundPageWithSearch()
    {
        site.Open("/finns-inte/", By.TagName("main"));
        Assert.Contains("Den här sidan verkar ha försvunnit", site.MainText("Hoppsan!"));

        var search = site.WaitFor(By.CssSelector("main input.search"));
        search.SendKeys("elavtal" + Keys.Enter);
        site.WaitUntil(d => d.Url.Contains("/sok/?query=elavtal"));
        site.MainText("Sök på galtenix");
    }

    [Fact]
    public void PageOfUnknownTypeShowsErrorPage()
    {
        site.Open("/gammal-kampanj/", By.TagName("main"));

        Assert.Contains("Något gick fel här", site.MainText("Hoppsan!"));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Walks the magazine in the browser. The start address moves on to issue four, and an article
 * teaser leads into the article. A teaser in that article's list then leads to a second article,
 * and no console errors may appear along the way.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The customer magazine opens on the newest cover; an article links on to the others.
/// </summary>
[Collection(SiteCollection.Name)]
public class MagazineJobTests(SiteFixture site)
{
    [Fact]
    public void ReaderOpensCoverAndArticles()
    {
        site.Open("/tidningen/", By.TagName("main"));
        // No click is made; the start page itself must end up on the newest issue.
        site.WaitUntil(d => d.Url.EndsWith("/tidningen/nummer-4/"));
        Assert.Contains("Vintern i staden", site.MainText("I det här numret"));

        site.Click(By.XPath("//main//a[contains(@class,'articlepuff__link')][.//*[contains(text(),'Solen värmer även i december')]]"));
        Assert.Contains("producerar solcellerna på Norrby skola el", site.MainText("Text: Eva Nord. Foto: Jon Ek"));

        site.Click(By.XPath("//ul[contains(@class,'articlepuffs')]//a[.//*[contains(text(),'Vattnet som aldrig fryser')]]"));
        Assert.Contains("under tjälen", site.MainText("Vattnet som aldrig fryser"));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Walks the brochure in the shared browser, from its chapter list into one chapter and on with the
 * header's next link. At each step it checks which chapter puff is marked active.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The brochure lists its chapters, and a reader moves from one chapter to the next.
/// </summary>
[Collection(SiteCollection.Name)]
public class DigitalFolderJobTests(SiteFixture site)
{
    [Fact]
    public void ReaderMovesFromChapterToChapter()
    {
        site.Open("/broschyr/", By.Id("ChapterPuffs"));
        Assert.Contains("Bo smart med energi", site.MainText("Värme"));

        site.Click(By.CssSelector("#ChapterPuffs a[href='/broschyr/varme/']"));
        site.MainText("Håll värmen inne");
        Assert.Contains("Värme", site.Driver.FindElement(By.ClassName("chapter-puff__active")).Text);

        site.Click(By.ClassName("chapter-header__next"));
        site.MainText("Spara på varmvattnet");
        Assert.Contains("Vatten", site.Driver.FindElement(By.ClassName("chapter-puff__active")).Text);
        Assert.NotEmpty(site.Driver.FindElements(By.ClassName("chapter-header__prev")));
        // This chapter keeps a previous link but has no next link, so it is the last chapter.
        Assert.Empty(site.Driver.FindElements(By.ClassName("chapter-header__next")));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Opens pages of several content types in the shared browser. Each page must show its heading and
 * one text that only its own fields produce. Further tests follow a tab link and a blog pager, and
 * every test asserts an empty browser console.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// Each content page type shows its title and its own fields.
/// </summary>
[Collection(SiteCollection.Name)]
public class ContentPagesJobTests(SiteFixture site)
{
    /// <summary>
    /// Each row gives a path, the page's title, and a text from a field of that page type.
    /// </summary>
    [Theory]
    [InlineData("/fjarrvarme/sa-fungerar-fjarrvarme/", "Så fungerar fjärrvärme", "två av tre bostäder")]
    [InlineData("/el/elnat/", "Elnätet i staden", "Nätavgiften")]
    [InlineData("/vatten/", "Rent vatten i kranen", "30 miljoner liter")]
    [InlineData("/om-oss/statistik/", "Galtenix i siffror", "Årsredovisning")]
    [InlineData("/om-oss/", "Om Galtenix", "Statistik")]
    [InlineData("/solceller/", "Sol på taket", "Boka hembesök")]
    public void PageShowsItsFields(string path, string title, string field)
    {
        site.Open(path, By.TagName("main"));

        var text = site.MainText(title);
        Assert.Contains(field, text);
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void TabPageShowsItsTabs()
    {
        site.Open("/el/", By.Id("tabnav"));

        Assert.Contains("Fast eller rörligt pris", site.MainText("Elavtal"));
        // Clicking the grid page's tab must load a page with that page's title.
        site.Click(By.CssSelector("#tabnav a[href='/el/elnat/']"));
        site.MainText("Elnätet i staden");
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void BlogPageShowsItsPostsPageByPage()
    {
        site.Open("/hallbarhet/blogg/", By.TagName("main"));

        var text = site.MainText("Biogas till bussarna");
        Assert.Contains("Solpark i Västra distriktet", text);
        // The first blog page holds two of the posts. The third shows only after moving to page 2.
        Assert.DoesNotContain("Mindre plast i soporna", text);
        site.Click(By.XPath("//main//a[normalize-space()='2']"));
        site.MainText("Mindre plast i soporna");
        Assert.Empty(site.ConsoleErrors());
    }
}

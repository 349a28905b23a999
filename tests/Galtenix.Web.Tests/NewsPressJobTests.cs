/*
 * Exercises the news list and the press room in the browser through the shared site fixture. Both
 * lists report a "Visar X av Y" total, and each step waits on that text before reading items. A
 * category or type button restarts the list, and "Visa fler" loads the rest until the button goes.
 * The press test also opens a release and returns, and a third test opens an unknown release id.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The news and press lists filter by category and grow on "Visa fler"; a press release opens
/// from its address.
/// </summary>
[Collection(SiteCollection.Name)]
public class NewsPressJobTests(SiteFixture site)
{
    /// <summary>
    /// Counts the items rendered now, not the total the list reports.
    /// </summary>
    private int Items() => site.Driver.FindElements(By.CssSelector(".newslist .newsitem")).Count;

    [Fact]
    public void NewsListFiltersByCategoryAndLoadsMore()
    {
        site.Open("/nyheter/", By.CssSelector(".newslist .newsitem"));
        // The first page holds 9 of the 14 news items.
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 9 av 14");
        Assert.Equal(9, Items());

        site.Click(By.XPath("//div[contains(@class,'newslist__categories')]//button[normalize-space()='Miljö']"));
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 7 av 7");
        // Every shown item must carry only the Miljö category, and all 7 fit on one page.
        Assert.All(site.Driver.FindElements(By.CssSelector(".newslist .newsitem .categories")), c => Assert.Equal("Miljö", c.Text));

        site.Click(By.XPath("//div[contains(@class,'newslist__categories')]//button[normalize-space()='Alla']"));
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 9 av 14");
        site.Click(By.XPath("//button[normalize-space()='Visa fler']"));
        // Fourteen items fill the list, so the button must be gone afterwards.
        site.WaitUntil(_ => Items() == 14);
        Assert.Empty(site.Driver.FindElements(By.XPath("//button[normalize-space()='Visa fler']")));
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void PressRoomFiltersByTypeAndOpensPressRelease()
    {
        site.Open("/pressrum/", By.CssSelector(".newslist .newsitem"));
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 12 av 27");

        site.Click(By.XPath("//div[contains(@class,'newslist__types')]//button[normalize-space()='Pressmeddelanden']"));
        // Pressmeddelanden narrows 27 to 13, still paged 12 at a time.
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 12 av 13");
        Assert.All(site.Driver.FindElements(By.CssSelector(".newslist .type-text")), t => Assert.Equal("Pressmeddelanden", t.Text));
        site.Click(By.XPath("//button[normalize-space()='Visa fler']"));
        // One more page adds the last item: 12 plus 1.
        site.WaitUntil(_ => Items() == 13);

        site.Click(By.XPath("//main//a[contains(.,'Ny vd för Galtenix Energi')]"));
        Assert.Contains("Ny vd för Galtenix Energi: ingress till pressmeddelandet.", site.MainText("Ny vd för Galtenix Energi"));
        site.Click(By.LinkText("Till pressrummet"));
        // Returning keeps the type filter, again 12 of 13, with the batterilager release first.
        site.WaitUntil(d => d.FindElement(By.ClassName("newslist__total")).Text == "Visar 12 av 13");
        Assert.Contains("Galtenix investerar i batterilager", site.Driver.FindElement(By.CssSelector(".newslist .newsitem")).Text);
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void UnknownPressReleaseIdShowsNotFound()
    {
        site.Open("/pressrum/pressrelease/p999", By.TagName("main"));

        site.MainText("Hoppsan");
    }
}

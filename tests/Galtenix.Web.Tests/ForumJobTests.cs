using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The forum blocks show the questions of their forums in the sort their forum address asks
/// for, and a question opens to its answer.
/// </summary>
[Collection(SiteCollection.Name)]
public class ForumJobTests(SiteFixture site)
{
    [Fact]
    public void ForumBlocksShowQuestionsInTheirSort()
    {
        site.Open("/kundforum/", By.ClassName("kundo-block"));
        site.WaitUntil(d => d.FindElement(By.ClassName("kundo-block")).Text.Contains("Var lämnar jag batterier?"));

        var popular = site.Driver.FindElement(By.ClassName("kundo-block")).Text;
        Assert.True(popular.IndexOf("Hur byter jag till fast pris?") < popular.IndexOf("När kommer den nya elmätaren?"));
        var newest = site.MainText("Senaste frågorna om el");
        var small = newest[newest.IndexOf("Senaste frågorna om el")..];
        Assert.True(small.IndexOf("När kommer den nya elmätaren?") < small.IndexOf("Hur byter jag till fast pris?"));

        site.Click(By.XPath("//*[contains(@class,'kundo-block')]//*[normalize-space()='Var lämnar jag batterier?']"));
        site.WaitUntil(d => d.FindElements(By.XPath("//*[contains(text(),'I batteriholken på alla återvinningsstationer.')]")).Any(e => e.Displayed));
        Assert.Empty(site.ConsoleErrors());
    }
}

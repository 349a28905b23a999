/*
 * Opens the jobs page in the browser and expects three listed jobs and a count of three in the
 * small list. It then follows one vacancy and checks its employer, contact, closing date and text.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The open jobs are listed, and a vacancy page shows the job its address names.
/// </summary>
[Collection(SiteCollection.Name)]
public class JobsJobTests(SiteFixture site)
{
    [Fact]
    public void JobListLeadsToVacancy()
    {
        site.Open("/om-oss/jobba-hos-oss/", By.CssSelector(".joblist-block .joblist-item"));
        Assert.Equal(3, site.Driver.FindElements(By.CssSelector(".joblist-block .joblist-item")).Count);
        Assert.Contains("Alla lediga tjänster (3)", site.Driver.FindElement(By.ClassName("small-joblist-block")).Text);

        // The link is chosen by its exact href, so the test relies on vacancies being linked by
        // number under /om-oss/jobb/.
        site.Click(By.CssSelector(".joblist-block a[href='/om-oss/jobb/1043']"));
        var text = site.MainText("Elnätsingenjör");
        Assert.Contains("Galtenix Elnät", text);
        Assert.Contains("Omar Said", text);
        Assert.Contains("2027-01-31", text);
        Assert.Contains("utbyggnaden av elnätet", text);
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Checks that the premises listing narrows by type. The test waits for six items, opens the
 * collapsed filter, ticks one type and then a second, and after each click waits for the listed
 * count to settle at 2 and then 4.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The commercial premises filter by type.
/// </summary>
[Collection(SiteCollection.Name)]
public class PremisesJobTests(SiteFixture site)
{
    /// <summary>
    /// The trailing space in 'apartment-item ' requires that class token to be followed by another
    /// class, so longer class names that merely begin with it do not match.
    /// </summary>
    private IReadOnlyCollection<IWebElement> Listed() =>
        site.Driver.FindElements(By.XPath("//div[contains(@class,'objektvision')]//*[contains(@class,'apartment-item ')]"));

    [Fact]
    public void PremisesFilterByType()
    {
        site.Open("/foretag/lokaler/", By.TagName("main"));
        site.WaitUntil(_ => Listed().Count == 6);

        site.Click(By.XPath("//main//a[@data-bs-toggle='collapse'][normalize-space()='Filtrera']"));
        site.Click(By.XPath("//label[normalize-space()='lager/logistik']"));
        site.WaitUntil(_ => Listed().Count == 2);
        // Every item left after the first filter must name the chosen type in its text.
        Assert.All(Listed(), item => Assert.Contains("lager/logistik", item.Text));

        site.Click(By.XPath("//label[normalize-space()='butiker']"));
        // The second label widens the selection to the union of both types, going from 2 to 4, and
        // office items stay out.
        site.WaitUntil(_ => Listed().Count == 4);
        Assert.DoesNotContain(Listed(), item => item.Text.Contains("kontor"));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Drives the recycling guide through typed search, keyboard submit and the results page, then the
 * Returen tab with one container's panel opened and closed. It also fills my sorting, which lives
 * in localStorage under RecyclingCart. The count must survive a reload, deleting one item leaves
 * one, and clearing stores an empty array. A second test shows that two letters produce neither
 * suggestions nor hits.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The recycling guide finds items from three letters with their sorting, and the visitor
/// keeps items in "my sorting" (kept in the browser), deletes one and clears the rest.
/// </summary>
[Collection(SiteCollection.Name)]
public class RecyclingGuideJobTests(SiteFixture site)
{
    /// <summary>
    /// Waits for the count badge and returns its text, so callers compare strings such as "2".
    /// </summary>
    private string SortingCount() => site.WaitFor(By.ClassName("mysorting__count")).Text;

    [Fact]
    public void GuideFindsItemsAndKeepsMySorting()
    {
        site.Open("/atervinning/sorteringsguiden/", By.CssSelector("main input.search"));
        // Removing the stored cart and reloading makes the count start from zero whatever earlier
        // runs left behind.
        site.Driver.ExecuteScript("localStorage.removeItem('RecyclingCart');");
        site.Driver.Navigate().Refresh();

        var input = site.WaitFor(By.CssSelector("main input.search"));
        // Three letters are enough for suggestions; the second test shows that two give none.
        input.SendKeys("gla");
        site.WaitUntil(d => d.FindElements(By.CssSelector(".recyclingguide-result-list li")).Any(li => li.Text == "Glasburk"));
        input.SendKeys(Keys.Enter);
        site.WaitUntil(d => d.Url.EndsWith("/atervinning/sorteringsguiden/resultat/"));
        var results = site.MainText("Glasburk");
        Assert.Contains("Vinflaska", results);
        Assert.Contains("Glasförpackningar", results);
        Assert.DoesNotContain("Konservburk", results);

        site.Click(By.XPath("//main//li[contains(@class,'tab')]/a[normalize-space()='Returen']"));
        site.Click(By.CssSelector("[data-container='R1']"));
        site.WaitUntil(d => d.FindElement(By.Id("val-R1")).Displayed);
        site.Click(By.Id("close-R1"));
        site.WaitUntil(d => !d.FindElement(By.Id("val-R1")).Displayed);

        // Only the first two add buttons are taken, which are Glasburk and Vinflaska according to
        // the cart check below.
        foreach (var item in site.Driver.FindElements(By.CssSelector(".recyclingguide-result-item .mysorting-small")).Take(2).ToList())
        {
            site.Click(item);
        }
        site.WaitUntil(_ => SortingCount() == "2", 20);
        site.Driver.Navigate().Refresh();
        // The longer wait after the reload gives the client time to start again and read the cart
        // back from localStorage.
        site.WaitUntil(_ => SortingCount() == "2", 60);

        site.Click(By.ClassName("mysorting"));
        var cart = site.WaitFor(By.ClassName("sorting-cart"));
        site.WaitUntil(_ => cart.Text.Contains("Glasburk") && cart.Text.Contains("Vinflaska"));
        site.Click(By.CssSelector(".sorting-cart i.icon-close"));
        // Removing one item leaves the clear-all link showing a count of 1.
        site.WaitUntil(d => d.FindElement(By.ClassName("sorting-cart")).Text.Contains("Rensa alla (1)"));
        site.Click(By.CssSelector(".sorting-cart a.delete"));
        // Clearing writes the JSON text [] rather than removing the key, so a null result would
        // keep waiting.
        site.WaitUntil(_ => (string)site.Driver.ExecuteScript("return localStorage.getItem('RecyclingCart');") == "[]");
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void TwoLettersAreTooFewToSearch()
    {
        site.Open("/atervinning/sorteringsguiden/resultat/", By.CssSelector("main input.search"));

        var input = site.WaitFor(By.CssSelector("main input.search"));
        input.SendKeys("gl");
        // The half-second pause gives suggestions time to appear, so the empty assertion is not
        // satisfied merely by checking too early.
        Thread.Sleep(500);
        Assert.Empty(site.Driver.FindElements(By.CssSelector(".recyclingguide-result-list li")));
        input.SendKeys(Keys.Enter);
        // Submitting two letters still runs a search, and it reports zero hits.
        Assert.Contains("Vi hittade inget.", site.MainText("0 träffar"));
        Assert.Empty(site.Driver.FindElements(By.ClassName("recyclingguide-result-item")));
        Assert.Empty(site.ConsoleErrors());
    }
}

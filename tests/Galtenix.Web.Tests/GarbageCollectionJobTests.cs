/*
 * Drives the collection search block in a browser through the shared site fixture. It types a
 * street prefix and expects exactly two suggestions, then picks one and checks that both bin kinds
 * are listed with at least four dates. An unknown street must then give the no-hit message, and
 * the browser console must stay free of errors.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// An address, picked from the suggestions, shows its next collection dates per bin.
/// </summary>
[Collection(SiteCollection.Name)]
public class GarbageCollectionJobTests(SiteFixture site)
{
    /// <summary>
    /// Looked up afresh on each call, so every wait reads the block as it is after the latest
    /// re-render rather than a stale element.
    /// </summary>
    private IWebElement Block() => site.Driver.FindElement(By.ClassName("garbagecollectionsearchblock"));

    [Fact]
    public void AddressShowsCollectionDatesPerBin()
    {
        site.Open("/atervinning/oppettider/", By.CssSelector(".garbagecollectionsearchblock input"));

        site.Paste(site.Driver.FindElement(By.CssSelector(".garbagecollectionsearchblock input")), "storg");
        site.WaitUntil(_ => Block().FindElements(By.TagName("li")).Select(li => li.Text).SequenceEqual(new[] { "Storgatan 1, Staden", "Storgatan 3, Staden" }));
        site.Click(By.XPath("//*[contains(@class,'garbagecollectionsearchblock')]//li[normalize-space()='Storgatan 3, Staden']"));

        site.WaitUntil(_ => Block().Text.Contains("Förpackningar och tidningar"));
        var text = Block().Text;
        Assert.Contains("Restavfall och matavfall", text);
        var dates = System.Text.RegularExpressions.Regex.Matches(text, @"\d{4}-\d{2}-\d{2}").Select(m => DateTime.Parse(m.Value)).ToList();
        Assert.True(dates.Count >= 4);
        Assert.Contains("söndag", text);
        // Parsed dates are local midnight and InRange is inclusive, so a collection today passes
        // the lower bound.
        Assert.All(dates, date => Assert.InRange(date, DateTime.Today, DateTime.Today.AddMonths(2)));

        var input = site.Driver.FindElement(By.CssSelector(".garbagecollectionsearchblock input"));
        input.Clear();
        site.Paste(input, "okändgatan");
        site.WaitUntil(_ => Block().Text.Contains("Vi hittar ingen sophämtning på den adressen."));
        Assert.Empty(site.ConsoleErrors());
    }
}

/*
 * Runs the site search from the URL and then from the search box. Results come ten to a page: 12
 * hits show 1-10 and reset to page 1 after a new query. The section buttons narrow the hits, for
 * example 12 to 4. Typing three letters suggests whole words, and an empty query finds nothing.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The site search lists the pages that hold the query ten at a time, narrows them by section,
/// and suggests words while the visitor types.
/// </summary>
[Collection(SiteCollection.Name)]
public class SearchJobTests(SiteFixture site)
{
    [Fact]
    public void SearchListsPagesNarrowsAndSuggests()
    {
        // The query comes in through the URL, so the first search runs without typing.
        site.Open("/sok/?query=el", By.ClassName("numberresult"));
        site.WaitUntil(d => d.FindElement(By.ClassName("numberresult")).Text.Contains("gav 25 träffar"));
        var firstPage = site.Driver.FindElement(By.ClassName("searchpage__result")).Text;
        site.Click(By.XPath("//div[contains(@class,'pagingcomponent')]//a[normalize-space()='2']"));
        // Page 2 is proven only by its result text differing from page 1, and the wait keeps
        // reading while the list re-renders.
        site.WaitUntil(d => d.FindElement(By.ClassName("searchpage__result")).Text is var text && text != firstPage);

        var input = site.WaitFor(By.Id("SearchInput"));
        input.Clear();
        // The Enter key in the same SendKeys call submits the new query.
        input.SendKeys("vatten" + Keys.Enter);
        site.WaitUntil(d => d.FindElement(By.ClassName("numberresult")).Text.Contains("gav 12 träffar"));
        Assert.Equal("Visar 1-10 av 12 träffar", site.Driver.FindElement(By.ClassName("hitnumber")).Text);
        Assert.Equal("1", site.Driver.FindElement(By.ClassName("pagingcomponent__item--active")).Text);
        Assert.Contains("Vattnet som aldrig fryser", site.Driver.FindElement(By.ClassName("searchpage__result")).Text);
        Assert.Contains("Byte av mätare", site.Driver.FindElement(By.ClassName("searchpage__result")).Text);

        // The section button filters the current query, reducing the 12 vatten hits to 4, among
        // which the meter item is not included.
        site.Click(By.XPath("//div[contains(@class,'searchfilter')]//button[normalize-space()='Kundtidningen']"));
        site.WaitUntil(d => d.FindElement(By.ClassName("numberresult")).Text.Contains("gav 4 träffar"));
        Assert.DoesNotContain("Byte av mätare", site.Driver.FindElement(By.ClassName("searchpage__result")).Text);

        input = site.WaitFor(By.Id("SearchInput"));
        input.Clear();
        input.SendKeys("vat");
        // The suggestion list under the box must offer a whole word for the three letters typed.
        site.WaitUntil(d => d.FindElements(By.CssSelector(".searchwrapper .searchresult li")).Any(li => li.Text == "vattenverket"));
        Assert.Empty(site.ConsoleErrors());

        // Arriving from a header search with section=Privat, the filter is unfolded on a wide screen.
        site.Open("/sok/?query=el&section=Privat", By.ClassName("numberresult"));
        // With the section taken from the URL, the same button gives 2 hits for el instead of the
        // unfiltered count.
        site.Click(By.XPath("//div[contains(@class,'searchfilter')]//button[normalize-space()='Kundtidningen']"));
        site.WaitUntil(d => d.FindElement(By.ClassName("numberresult")).Text.Contains("gav 2 träffar"));
    }

    [Fact]
    public void EmptyQuerySearchesNothing()
    {
        // Open returns the found input, so Enter is sent straight to it with the box empty.
        site.Open("/sok/", By.Id("SearchInput")).SendKeys(Keys.Enter);

        // The pause lets any search reply arrive, so the zero count and missing items are not read
        // too early.
        Thread.Sleep(500);
        Assert.Contains("gav 0 träffar", site.MainText("Sök på galtenix"));
        Assert.Empty(site.Driver.FindElements(By.ClassName("result-item")));
        Assert.Empty(site.ConsoleErrors());
    }
}

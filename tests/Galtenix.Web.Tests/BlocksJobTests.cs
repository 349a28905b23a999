/*
 * Checks what the blocks in several pages' content areas render in the shared browser. The article
 * page must show each block's own text and image alt texts, and a puff must carry its display
 * option's column class. The grid page has an expandable block and a document list switched by
 * folder. Container, overview and slideshow blocks are checked on two more pages. Each test ends
 * by asserting that the browser console logged no errors.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The blocks of the content areas render with their own values, in their display option, and
/// react where they are meant to.
/// </summary>
[Collection(SiteCollection.Name)]
public class BlocksJobTests(SiteFixture site)
{
    [Fact]
    public void ArticleBlocksShowTheirValues()
    {
        site.Open("/fjarrvarme/sa-fungerar-fjarrvarme/", By.TagName("main"));

        // The page's body text is read once, after the intro sentence has appeared. Each block's
        // own heading or value must then be found in it.
        var text = site.MainText("Vi återvinner värmen tre gånger om.");
        foreach (var own in new[] { "Fossilfritt", "Fjärrvärmepriser 2027", "Per Ek", "Begär offert på fjärrvärme",
                     "Fjärrkyla för fastigheter", "Ingen panna", "Felanmälan fjärrvärme", "Ny ackumulatortank" })
        {
            Assert.Contains(own, text);
        }
        Assert.NotEmpty(site.Driver.FindElements(By.CssSelector("main img[alt='Kraftvärmeverket vid hamnen']")));
        Assert.NotEmpty(site.Driver.FindElements(By.CssSelector("main img[alt='Filmbild från värmeverket']")));
        // Picks the image puff column whose content holds this text. Its display option must have
        // given it the half-width col-md-6 class.
        var puff = site.Driver.FindElement(By.XPath("//main//*[contains(@class,'image-puff-col')][.//*[contains(text(),'Anslut ditt hus')]]"));
        Assert.Contains("col-md-6", puff.GetAttribute("class"));
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void ExpandableBlockOpensAndDocumentListSwitchesFolder()
    {
        site.Open("/el/elnat/", By.CssSelector(".expandable-block .toggleitem"));

        var content = site.Driver.FindElement(By.CssSelector(".expandable-block__content"));
        // The content starts hidden. The wait below needs it both shown and holding its text.
        Assert.False(content.Displayed);
        site.Click(By.CssSelector(".expandable-block .toggleitem"));
        site.WaitUntil(_ => content.Displayed && content.Text.Contains("Mätaren läses av automatiskt"));

        Assert.Contains("Allmänna avtalsvillkor elnät", site.Driver.FindElement(By.ClassName("folderdocumentlistblock")).Text);
        site.Click(By.XPath("//button[normalize-space()='Prislistor']"));
        // The folder counts as switched only once its button is marked active and one of its links
        // is displayed, not merely present in the page.
        site.WaitUntil(d => d.FindElement(By.XPath("//button[normalize-space()='Prislistor']")).GetAttribute("class").Contains("active")
            && d.FindElements(By.LinkText("Nätpriser 2027")).Any(link => link.Displayed));

        Assert.NotEmpty(site.Driver.FindElements(By.CssSelector(".iframe-block iframe[title='Karta över elnätet']")));
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void ContainerOverviewAndSlideshowBlocksShowTheirItems()
    {
        site.Open("/el/", By.TagName("main"));
        var text = site.MainText("Våra elavtal");
        Assert.Contains("Fast pris 3 år", text);
        Assert.Contains("Jämför alla elavtal", text);
        Assert.Contains("Frågor om ditt elavtal?", text);

        site.Open("/vatten/", By.ClassName("overviewblock"));
        Assert.Contains("Vattnet hämtas från sjön", site.MainText("Vattnets väg"));
        // The overview's toggle is opened first. Choosing an option must then put that option's
        // text into the content area.
        site.Click(By.CssSelector(".overviewblock .toggleitem"));
        site.Click(By.XPath("//div[contains(@class,'overviewblock__options')]//a[normalize-space()='UV-ljus']"));
        site.WaitUntil(d => d.FindElement(By.ClassName("overviewblock__content")).Text.Contains("UV-ljus oskadliggör bakterier"));
        Assert.Contains("Bilder från vattenverket", site.MainText("Pumphuset"));
        Assert.Empty(site.ConsoleErrors());
    }
}

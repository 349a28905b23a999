/*
 * Two checks on site-wide messages. With storage cleared, the cookie banner shows; accepting
 * stores CookieConsent as "true", and after a reload the banner is absent, not merely hidden. The
 * header's important message shows its heading, text and a link to the outage page.
 */
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The cookie banner shows until the visitor accepts, and the consent is kept. The
/// host's important message shows in the header.
/// </summary>
[Collection(SiteCollection.Name)]
public class SiteMessagesJobTests(SiteFixture site)
{
    [Fact]
    public void CookieBannerShowsUntilAccepted()
    {
        site.Open("/", By.TagName("main"));
        // Clearing all of localStorage removes any earlier consent, so the reload shows the banner
        // again.
        site.Driver.ExecuteScript("localStorage.clear();");
        site.Driver.Navigate().Refresh();
        Assert.Contains("Vi använder kakor", site.WaitFor(By.CssSelector("div.cookies")).Text);

        site.Click(By.XPath("//div[contains(@class,'cookies')]//button[normalize-space()='Godkänn alla']"));
        site.WaitUntil(d => d.FindElements(By.CssSelector("div.cookies")).All(c => !c.Displayed));
        // The stored value is the string "true", which ExecuteScript returns as a string.
        Assert.Equal("true", site.Driver.ExecuteScript("return localStorage.getItem('CookieConsent');"));

        site.Driver.Navigate().Refresh();
        site.WaitFor(By.CssSelector(".important-message"));
        // After the header has rendered, the half-second pause gives the banner time to appear if
        // consent were not read back.
        Thread.Sleep(500);
        Assert.Empty(site.Driver.FindElements(By.CssSelector("div.cookies")));
        Assert.Empty(site.ConsoleErrors());
    }

    [Fact]
    public void ImportantMessageShowsInHeader()
    {
        var message = site.Open("/el/elnat/", By.CssSelector(".important-message"));
        Assert.Contains("Driftstörning", message.Text);
        Assert.Contains("Just nu har vi en störning i fjärrvärmenätet", message.Text);
        // The href is compared in absolute form, with the fixture's base address in front of
        // /avbrott/.
        Assert.Equal(site.BaseUrl + "/avbrott/", message.FindElement(By.LinkText("Läs mer om störningen")).GetAttribute("href"));
        Assert.Empty(site.ConsoleErrors());
    }
}

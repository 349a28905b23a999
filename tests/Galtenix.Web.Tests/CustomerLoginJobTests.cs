using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// A protected page shows its login until the right password is given; a wrong one says so,
/// the right one is kept in the browser and opens the page again after a reload, until another
/// password replaces it. A known e-mail can order a new password.
/// </summary>
[Collection(SiteCollection.Name)]
public class CustomerLoginJobTests(SiteFixture site)
{
    private void LogIn(string password)
    {
        site.WaitFor(By.CssSelector(".dialog-container input[type='password']")).SendKeys(password);
        site.Click(By.XPath("//button[normalize-space()='Logga in']"));
    }

    [Fact]
    public void RightPasswordOpensProtectedPageAndStays()
    {
        site.Open("/foretag/kundportal/", By.TagName("main"));
        site.Driver.ExecuteScript("localStorage.removeItem('CustomerLogin');");
        site.Driver.Navigate().Refresh();
        Assert.Contains("Kundportal för fastighetsägare", site.MainText("Logga in med lösenordet"));
        Assert.DoesNotContain("Undercentralerna i Hamnen", site.MainText("Logga in med lösenordet"));

        site.Click(By.XPath("//a[normalize-space()='Begär nytt lösenord']"));
        site.WaitFor(By.CssSelector(".dialog-container input[type='email']")).SendKeys("okand@example.com");
        site.Click(By.XPath("//button[normalize-space()='Skicka nytt lösenord']"));
        site.MainText("Okänd e-postadress");
        site.WaitFor(By.CssSelector(".dialog-container input[type='email']")).SendKeys("fastighet@hamnbolaget.se");
        site.Click(By.XPath("//button[normalize-space()='Skicka nytt lösenord']"));
        site.MainText("Nytt lösenord skickat");

        LogIn("Hamnen2026");
        site.MainText("Fel lösenord");
        LogIn("Hamnen2027");
        site.MainText("Undercentralerna i Hamnen");

        site.Driver.Navigate().Refresh();
        Assert.DoesNotContain("Logga in", site.MainText("Undercentralerna i Hamnen"));

        // A wrong password given in another tab replaces the stored one: the pages shown next
        // send only that one, not the right one as well.
        site.Driver.ExecuteScript("localStorage.setItem('CustomerLogin', JSON.stringify({ '8d0f6a52-3c1e-4a57-9b8e-2f4c7a1d9e30': 'Hamnen2026' }));");
        site.Click(By.XPath("//main//a[normalize-space()='Företag']"));
        site.WaitUntil(d => !d.Url.Contains("kundportal"));
        site.Driver.Navigate().Back();
        Assert.DoesNotContain("Undercentralerna i Hamnen", site.MainText("Fel lösenord"));
        Assert.Empty(site.ConsoleErrors());
    }
}

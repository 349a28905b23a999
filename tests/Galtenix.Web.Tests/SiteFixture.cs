using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

namespace Galtenix.Web.Tests;

/// <summary>
/// The stand-in host on a free port of 127.0.0.1, in Development so the client's files are served,
/// and one headless Chromium driving the real client against it.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    private readonly WebApplicationFactory<Program> _host;

    public SiteFixture()
    {
        var port = FreePort();
        BaseUrl = $"http://127.0.0.1:{port}";
        _host = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder.UseEnvironment("Development")
            .UseSetting("FormSubmissions:Folder", SubmissionsFolder));
        _host.UseKestrel(options => options.Listen(IPAddress.Loopback, port));
        _host.StartServer();

        var service = ChromeDriverService.CreateDefaultService("/usr/bin/chromedriver");
        service.HideCommandPromptWindow = true;
        var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
        options.AddArguments("--headless=new", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run",
            "--disable-background-networking", "--disable-component-update", "--disable-sync", "--window-size=1400,1000", "--lang=sv-SE",
            "--user-data-dir=" + Directory.CreateTempSubdirectory("galtenix-chromium").FullName);
        options.AddUserProfilePreference("intl.accept_languages", "sv-SE,sv");
        options.SetLoggingPreference(LogType.Browser, LogLevel.All);
        Driver = new ChromeDriver(service, options, TimeSpan.FromSeconds(120));
    }

    public string BaseUrl { get; }

    /// <summary>
    /// Where the host keeps the form submissions it accepts.
    /// </summary>
    public string SubmissionsFolder { get; } = Directory.CreateTempSubdirectory("galtenix-forms").FullName;

    public ChromeDriver Driver { get; }

    public IServiceProvider Services => _host.Services;

    /// <summary>
    /// Opens the path and waits until the client has rendered the element the selector finds.
    /// </summary>
    public IWebElement Open(string path, By until)
    {
        ConsoleErrors();
        Driver.Navigate().GoToUrl(BaseUrl + path);
        return WaitFor(until);
    }

    public IWebElement WaitFor(By by, int seconds = 60)
    {
        return Wait(seconds).Until(d => d.FindElements(by).FirstOrDefault(e => e.Displayed) ?? d.FindElements(by).FirstOrDefault());
    }

    public void WaitUntil(Func<IWebDriver, bool> condition, int seconds = 30)
    {
        Wait(seconds).Until(condition);
    }

    /// <summary>
    /// A wait that looks again when the element it looked at was re-rendered meanwhile.
    /// </summary>
    private WebDriverWait Wait(int seconds)
    {
        var wait = new WebDriverWait(Driver, TimeSpan.FromSeconds(seconds));
        wait.IgnoreExceptionTypes(typeof(StaleElementReferenceException));
        return wait;
    }

    /// <summary>
    /// The errors the browser console has logged since the last call, but for resources of other
    /// sites (the pages link to the real media server, which can't be reached here).
    /// </summary>
    public IReadOnlyList<string> ConsoleErrors()
    {
        return Driver.Manage().Logs.GetLog(LogType.Browser)
            .Where(entry => entry.Level == LogLevel.Severe)
            .Select(entry => entry.Message)
            .Where(message => !message.StartsWith("http") || message.StartsWith(BaseUrl))
            .ToList();
    }

    /// <summary>
    /// Clicks the element the selector finds (found anew while the page re-renders) after
    /// scrolling it to the middle of the window, clear of the fixed header and cookie banner.
    /// </summary>
    public void Click(By by) => Click(d => d.FindElements(by).FirstOrDefault(e => e.Displayed));

    public void Click(IWebElement element) => Click(_ => element);

    private void Click(Func<IWebDriver, IWebElement?> find)
    {
        WaitUntil(d =>
        {
            try
            {
                var element = find(d);
                if (element == null)
                {
                    return false;
                }
                ((IJavaScriptExecutor)d).ExecuteScript("arguments[0].scrollIntoView({block: 'center', behavior: 'instant'});", element);
                element.Click();
                return true;
            }
            catch (Exception e) when (e is ElementClickInterceptedException or StaleElementReferenceException or ElementNotInteractableException)
            {
                return false;
            }
        }, 15);
    }

    /// <summary>
    /// Enters the text in one input event, as a paste does. A search that asks the host at each
    /// keystroke shows whichever reply comes last, which may be one to an earlier keystroke.
    /// </summary>
    public void Paste(IWebElement input, string text)
    {
        Driver.ExecuteScript("arguments[0].value = arguments[1]; arguments[0].dispatchEvent(new Event('input', { bubbles: true }));", input, text);
    }

    /// <summary>
    /// The text of the page's main element once it holds the given text.
    /// </summary>
    public string MainText(string contains)
    {
        WaitUntil(d => d.FindElements(By.TagName("main")).Any(m => m.Text.Contains(contains)));
        return Driver.FindElement(By.TagName("main")).Text;
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        Driver.Quit();
        _host.Dispose();
    }
}

[CollectionDefinition(Name)]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
    public const string Name = "Site";
}

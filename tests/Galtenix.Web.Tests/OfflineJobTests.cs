/*
 * Tests offline storage and the offline banner in Chrome. A page row is written straight into the
 * browser's IndexedDB by script, and the page's clear button must empty that store. Then the
 * network is switched off around one link click to bring up the banner. The banner must be gone
 * once the network is back and the browser goes back.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chromium;

namespace Galtenix.Web.Tests;

/// <summary>
/// The offline banner shows while the site can't be reached and goes once it can; the
/// offline info block clears the pages stored in the browser.
/// </summary>
[Collection(SiteCollection.Name)]
public class OfflineJobTests(SiteFixture site)
{
    /// <summary>
    /// Opens the same database name and version the site uses; if it is missing, the upgrade
    /// handler creates the store, so the count gives 0 instead of failing.
    /// </summary>
    private long StoredPages() => (long)((IJavaScriptExecutor)site.Driver).ExecuteAsyncScript(@"
        const done = arguments[arguments.length - 1];
        const open = indexedDB.open('PageDb', 3);
        open.onupgradeneeded = () => open.result.createObjectStore('Pages', { keyPath: 'Id' });
        open.onsuccess = () => {
            const count = open.result.transaction('Pages').objectStore('Pages').count();
            count.onsuccess = () => { open.result.close(); done(count.result); };
        };");

    [Fact]
    public void OfflineBannerShowsAndStoredPagesClear()
    {
        site.Open("/offline/", By.XPath("//button[normalize-space()='Rensa sparade sidor']"));
        // Called first so the database and store exist, because the write below has no upgrade
        // handler.
        StoredPages();
        ((IJavaScriptExecutor)site.Driver).ExecuteAsyncScript(@"
            const done = arguments[arguments.length - 1];
            const open = indexedDB.open('PageDb', 3);
            open.onsuccess = () => {
                const transaction = open.result.transaction('Pages', 'readwrite');
                transaction.objectStore('Pages').put({ Id: 'v1_el/', Data: '{}', Published: '2026-12-01T00:00:00Z', Created: '2027-01-01T00:00:00Z' });
                transaction.oncomplete = () => { open.result.close(); done(); };
            };");
        Assert.Equal(1, StoredPages());
        site.Click(By.XPath("//button[normalize-space()='Rensa sparade sidor']"));
        site.WaitUntil(_ => StoredPages() == 0);
        Assert.Empty(site.ConsoleErrors());

        // Only the click runs offline; finally restores the network so a failed assertion cannot
        // leave later tests in the shared browser offline.
        site.Driver.NetworkConditions = new ChromiumNetworkConditions { IsOffline = true };
        try
        {
            site.Click(By.CssSelector(".breadcrumb a[href='/']"));
            Assert.Contains("Du är offline.", site.WaitFor(By.ClassName("offline-banner")).Text);
        }
        finally
        {
            site.Driver.ClearNetworkConditions();
        }
        // Going back with the network restored must make the banner disappear.
        site.Driver.Navigate().Back();
        site.WaitUntil(d => d.FindElements(By.ClassName("offline-banner")).Count == 0);
        site.ConsoleErrors();
    }
}

/*
 * Tests the page repository's resync and cleanup without a browser by giving the IndexedDB library
 * a fake runtime. That fake answers the module import with itself, returns each store's rows as
 * JSON on getAll and keeps the JSON passed to putAll. The tests therefore seed rows by serializing
 * pages into its dictionary and read saved rows back from it. Resync gets a download callback and
 * a map from route to published time, and the tests check which routes it fetches and what each
 * page then holds.
 */
using System.Text.Json;
using Galtenix.Web.Client.Services;
using IndexedDB.Blazor;
using Microsoft.JSInterop;

namespace Galtenix.Web.Tests;

/// <summary>
/// The stored pages kept for offline reading: which pages a resync downloads again, and which
/// ones a cleanup drops, through the page repository over the IndexedDB stand-in.
/// </summary>
public class OfflineStorageRulesTests
{
    /// <summary>
    /// The browser's IndexedDB as the stand-in's script sees it: each store's rows as JSON.
    /// </summary>
    private sealed class Browser : IJSRuntime, IJSObjectReference
    {
        /// <summary>
        /// Maps a store name to the JSON array of its rows; a store never written reads as "[]".
        /// </summary>
        public Dictionary<string, string> Stores { get; } = new();

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
        {
            // Only the store name at argument 3 and the rows at argument 4 are read; every other
            // call returns null.
            object? result = identifier switch
            {
                "import" => this,
                "getAll" => Stores.GetValueOrDefault((string)args![3]!, "[]"),
                _ => null
            };
            if (identifier == "putAll")
            {
                Stores[(string)args![3]!] = (string)args[4]!;
            }
            return ValueTask.FromResult((TValue)result!);
        }

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) => InvokeAsync<TValue>(identifier, args);

        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    /// <summary>
    /// Every seeded page holds the same old data, so reading it back unchanged shows it was not
    /// replaced.
    /// </summary>
    private static PageEntity Page(string id, DateTime published, DateTime created) => new() { Id = id, Data = "{\"old\":true}", Published = published, Created = created };

    private static async Task<RepositoryService> Repository(Browser browser) =>
        await new RepositoryServiceFactory(new IndexedDbFactory(browser)).CreatePageRepository();

    private static List<PageEntity> Stored(Browser browser) => JsonSerializer.Deserialize<List<PageEntity>>(browser.Stores["Pages"])!;

    [Fact]
    public async Task ResyncDownloadsMissingChangedAndOldPagesOnly()
    {
        var now = DateTime.UtcNow;
        var browser = new Browser();
        // Current is older on the site (-3 days) than stored (-2) and kept; changed is newer (-1);
        // old and broken have a Created time 31 days back; new has no stored row.
        browser.Stores["Pages"] = JsonSerializer.Serialize(new[]
        {
            Page("v1_current", now.AddDays(-2), now.AddDays(20)),
            Page("v1_changed", now.AddDays(-2), now.AddDays(20)),
            Page("v1_old", now.AddDays(-2), now.AddDays(-31)),
            Page("v1_broken", now.AddDays(-2), now.AddDays(-31))
        });
        var repository = await Repository(browser);
        var downloaded = new List<string>();

        var changed = await repository.Resync(route =>
        {
            downloaded.Add(route);
            // Null for broken stands for a failed download, after which the stored copy must
            // remain.
            return Task.FromResult(route == "broken" ? null : $"{{\"route\":\"{route}\"}}");
        }, new Dictionary<string, DateTime>
        {
            ["current"] = now.AddDays(-3), ["changed"] = now.AddDays(-1), ["old"] = now.AddDays(-3), ["broken"] = now.AddDays(-3), ["new"] = now
        });

        Assert.True(changed);
        // Routes lack the v1_ prefix of the stored ids, and downloads follow the map's order,
        // skipping current.
        Assert.Equal(new[] { "changed", "old", "broken", "new" }, downloaded);
        Assert.Equal("{\"route\":\"new\"}", repository.GetPage("new"));
        Assert.Equal("{\"old\":true}", repository.GetPage("current"));
        Assert.Equal("{\"old\":true}", repository.GetPage("broken"));
        Assert.Equal("{\"route\":\"changed\"}", repository.GetPage("changed"));
    }

    [Fact]
    public async Task ResyncOfUpToDatePagesChangesNothing()
    {
        var now = DateTime.UtcNow;
        var browser = new Browser();
        browser.Stores["Pages"] = JsonSerializer.Serialize(new[] { Page("v1_current", now, now.AddDays(20)) });
        var repository = await Repository(browser);

        // The callback throws, so any download fails the test: the page is stored as published
        // now, a day later than the site's time.
        Assert.False(await repository.Resync(_ => throw new InvalidOperationException("nothing to download"),
            new Dictionary<string, DateTime> { ["current"] = now.AddDays(-1) }));
    }

    [Fact]
    public async Task CleanupDropsExpiredAndOldFormatPagesAndSaves()
    {
        var now = DateTime.UtcNow;
        var browser = new Browser();
        browser.Stores["Pages"] = JsonSerializer.Serialize(new[]
        {
            Page("v1_valid", now, now.AddDays(1)),
            Page("v1_expired", now, now.AddMinutes(-1)),
            Page("old-format", now, now.AddDays(1))
        });
        var repository = await Repository(browser);

        await repository.CleanupStorage();

        // Cleanup saves only the valid row: expired has a Created time a minute past, and
        // old-format lacks the v1_ prefix.
        Assert.Equal(new[] { "v1_valid" }, Stored(browser).Select(page => page.Id));
        await repository.ClearStorage();
        // After ClearStorage the saved store is an empty array.
        Assert.Empty(Stored(browser));
    }
}

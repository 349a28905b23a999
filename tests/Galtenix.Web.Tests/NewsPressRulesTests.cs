/*
 * Runs the news and press services outside the browser, wired to the fixture's host through a
 * client factory. The news test toggles one category on and off and then appends a second page.
 * The press test picks a type, pages, adds a category and narrows the type again. It checks that
 * each filter change resets paging to page zero while NextPage appends.
 */
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Tests;

/// <summary>
/// The paging and filter rules of the news and press services, through the client's own request
/// service against the stand-in host.
/// </summary>
[Collection(SiteCollection.Name)]
public class NewsPressRulesTests(SiteFixture site)
{
    private sealed class SiteClients(string baseUrl) : IHttpClientFactory
    {
        /// <summary>
        /// Ignores the name, so every named client the request service asks for talks to the same
        /// host.
        /// </summary>
        public HttpClient CreateClient(string name) => new() { BaseAddress = new Uri(baseUrl) };
    }

    private ApiRequestService<ApiManagementType> RequestService() =>
        new(new SiteClients(site.BaseUrl), new RepositoryServiceFactory(null!), new OfflineStateContainerService());

    [Fact]
    public async Task NewsCategoriesToggleAndPagesAppend()
    {
        var state = new NewsStateContainerService();
        var news = new NewsService(state, RequestService());
        await news.Load();

        // Category 12 is stored as the string "12" and cuts the total from 14 to 7, all Miljö.
        await news.ToggleSelection(12);
        Assert.Equal(new[] { "12" }, state.ViewModel.SelectedCategories);
        Assert.Equal(7, state.ViewModel.Total);
        Assert.All(state.ViewModel.ListItems, item => Assert.Equal("Miljö", item.Categories));

        await news.ToggleSelection(12);
        Assert.Empty(state.ViewModel.SelectedCategories);
        Assert.Equal(14, state.ViewModel.Total);
        Assert.Equal(9, state.ViewModel.ListItems.Count());

        await news.NextPage();
        Assert.Equal(1, state.ViewModel.CurrentPage);
        // Page 1 appends to page 0: 9 plus 5 makes all 14, and distinct URLs show that no item
        // repeats.
        Assert.Equal(14, state.ViewModel.ListItems.Select(item => item.Url).Distinct().Count());
        Assert.False(state.ViewModel.Loading);
    }

    [Fact]
    public async Task PressFiltersStartOverAndPagesAppend()
    {
        var state = new PressStateContainerService();
        state.Set(new PressState { ListPage = "101", SelectedCategories = new List<string>(), ListItems = new List<NewsPressItem>() });
        var press = new PressService(state, RequestService());

        await press.ToggleType("Alla typer");
        Assert.Equal(27, state.ViewModel.Total);
        Assert.Equal(12, state.ViewModel.ListItems.Count());

        await press.NextPage();
        Assert.Equal(1, state.ViewModel.CurrentPage);
        Assert.Equal(24, state.ViewModel.ListItems.Count());

        // A category change starts over at page 0 with 12 items, now out of 13.
        await press.ToggleSelection("Miljö");
        Assert.Equal(0, state.ViewModel.CurrentPage);
        Assert.Equal(13, state.ViewModel.Total);
        Assert.Equal(12, state.ViewModel.ListItems.Count());

        await press.ToggleType("Pressmeddelanden");
        Assert.Equal(6, state.ViewModel.Total);
        // Pressmeddelanden within Miljö leaves 6, and NewsCount is expected to drop to 0.
        Assert.Equal(0, state.ViewModel.NewsCount);

        // Null clears every category, so the total returns to 13 for the type alone.
        await press.ToggleSelection(null);
        Assert.Empty(state.ViewModel.SelectedCategories);
        Assert.Equal(13, state.ViewModel.Total);
    }
}

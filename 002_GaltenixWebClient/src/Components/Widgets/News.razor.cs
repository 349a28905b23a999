/*
 * Fills NewsPressListBase with the news service: the list state is the service's State, categories
 * are keyed and toggled by their Id, and paging calls the service. Initialization hooks the base's
 * StateChanged to the news state container before awaiting Load, and Dispose removes that handler.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Widgets;

/// <summary>
/// The news of a news list page, from INewsService: filtered by category id, nine at a time.
/// </summary>
public class News : NewsPressListBase, IDisposable
{
    [Inject]
    private INewsService NewsService { get; set; }

    [Inject]
    private NewsStateContainerService NewsState { get; set; }

    protected override NewsPressState ListState => NewsService.State;

    protected override string ListType => Constants.NewsListType.News;

    protected override string OfflineMessage => Constants.Texts.NewsOfflineMessage;

    protected override async Task OnInitializedAsync()
    {
        NewsState.OnStateChange += StateChanged;
        await NewsService.Load();
    }

    /// <summary>
    /// Because the key is the Id as a string, SelectedCategories must hold id strings for a button
    /// to show as selected.
    /// </summary>
    protected override string CategoryKey(CategoryModel category) => category.Id.ToString();

    /// <summary>
    /// A null category passes a null id; the base's "Alla" button calls this with null.
    /// </summary>
    protected override Task ToggleCategory(CategoryModel category) => NewsService.ToggleSelection(category?.Id);

    protected override Task NextPage() => NewsService.NextPage();

    public void Dispose()
    {
        NewsState.OnStateChange -= StateChanged;
    }
}

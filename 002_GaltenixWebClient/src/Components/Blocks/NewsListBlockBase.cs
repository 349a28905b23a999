/*
 * Loads a short list of news or press items for the block and wraps it, with its loading and
 * offline state, in a BlockModel for the markup. Each time parameters are set, the component
 * derives a category from the company area and reads the list type. Only when either value differs
 * from the last fetched pair does GetModel run. GetModel picks an endpoint by list type, asks for
 * fewer items when a category filter applies, and adds links to the full news and press pages.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks;

public class NewsListBlockBase : ComponentBase
{
    [Inject]
    private IApiRequestService<ApiManagementType> RequestService { get; set; } = default!;
    [Parameter]
    public NewsListBlockViewModel? ViewModel { get; set; }

    /// <summary>
    /// Category and ListType hold the last fetched pair, so a repeated parameter set with the same
    /// values sends no request.
    /// </summary>
    protected string? Category { get; set; }
    protected string? ListType { get; set; }
    protected BlockModel<NewsListModel>? ListModel { get; set; }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    protected override async Task OnParametersSetAsync()
    {
        string category = GetCategory();
        string listType = ViewModel!.NewsListType!;

        // For example, area id 12 with type "news" fetched once and then passed again skips the
        // fetch, while a change to "press" fetches again.
        if (category != Category || listType != ListType)
        {
            Category = category;
            ListType = listType;

            if (ListModel == null)
            {
                ListModel = new BlockModel<NewsListModel>
                {
                    Loading = true
                };
            }

            ListModel = await GetModel(Category, ListType);
            StateHasChanged();
        }
    }
    private string GetCategory()
    {
        // A missing company area or an id of 0 gives an empty string, which means no category
        // filter; id 7 gives "7".
        return (ViewModel!.CompanyArea?.Id ?? 0) > 0
                ? ViewModel!.CompanyArea!.Id.ToString() : string.Empty!;
    }
    private async Task<BlockModel<NewsListModel>> GetModel(string category, string newsListType)
    {
        Category = category;
        var vm = ViewModel;

        string categoryParam = string.Empty;

        List<NewsPressItem> listItems = new List<NewsPressItem>();
        // For example, category "7" gives take 3, and an empty category gives take 4.
        int take = string.IsNullOrEmpty(category) ? 4 : 3;

        // "all" and "press" use the press release endpoint with a categories parameter, and "news"
        // uses the news endpoint with categoryFilter; any other type leaves the list empty.
        if (ViewModel!.NewsListType == "all")
        {
            if (!string.IsNullOrEmpty(category))
            {
                categoryParam = "&categories=" + category;
            }
            var newslistResult = (await RequestService.GetAsync<List<NewsPressItem>>($"/api/pressrelease/getitems?listPage={ViewModel.PressReleasePageId}&take={take}{categoryParam}&type={ViewModel.NewsListType}"))?.Model;
            listItems = newslistResult!;
        }
        else if (ViewModel.NewsListType == "news")
        {
            if (!string.IsNullOrEmpty(category))
            {
                categoryParam = "&categoryFilter=" + category;
            }

            var newslistResult = await RequestService.GetAsync<List<NewsPressItem>>($"api/news?take={take}{categoryParam}");

            if (newslistResult.Model == null)
            {
                // Only an offline result returns early here; any other result falls through to the
                // normal model.
                if (newslistResult.Offline)
                {
                    return new BlockModel<NewsListModel>
                    {
                        Loading = false,
                        Offline = true,
                        OfflineMessage = "Nyheter är inte tillgängliga när du är offline."
                    };
                }
            }

            listItems = newslistResult.Model?.ToList()!;
        }
        else if (ViewModel.NewsListType == "press")
        {
            if (!string.IsNullOrEmpty(category))
            {
                categoryParam = "&categories=" + category;
            }
            var newslistResult = await RequestService.GetAsync<List<NewsPressItem>>($"/api/pressrelease/getitems?listPage={ViewModel.PressReleasePageId}&take={take}{categoryParam}&type={ViewModel.NewsListType}");

            // In the press branch, any missing model is reported with the offline message,
            // whatever the cause.
            if (newslistResult.Model == null)
            {
                return new BlockModel<NewsListModel>
                {
                    Loading = false,
                    Offline = true,
                    OfflineMessage = "Nyheter är inte tillgängliga när du är offline."
                };
            }

            listItems = newslistResult.Model;
        }


        // Each page link is set only when the view model names that page.
        return new BlockModel<NewsListModel>
        {
            Loading = false,
            ViewModel = new NewsListModel
            {
                ListItems = listItems,
                NewsPageLink = vm?.NewsPage != null
                    ? new SimpleLinkItemViewModel
                    {
                        Url = vm.NewsPage.Url,
                        PageName = "Alla nyheter"
                    }
                    : null,
                PressPageLink = vm?.PressReleasePage != null
                    ? new SimpleLinkItemViewModel
                    {
                        Url = vm.PressReleasePage.Url,
                        PageName = "Alla pressmeddelanden"
                    }
                    : null,
            }
        };
    }
}

/// <summary>
/// Generic wrapper that carries loading and offline flags, plus an offline message, beside the
/// block's content model.
/// </summary>
public class BlockModel<T>
{
    public T? ViewModel { get; set; }
    public bool Loading { get; set; }
    public bool Offline { get; set; }
    public string? OfflineMessage { get; set; }
}


public class NewsListModel
{
    public IEnumerable<NewsPressItem>? ListItems { get; set; }
    public SimpleLinkItemViewModel? NewsPageLink { get; set; }
    public SimpleLinkItemViewModel? PressPageLink { get; set; }
    public bool Offline { get; set; }
    public string? OfflineContent { get; set; }
}

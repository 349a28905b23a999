using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Widgets;

/// <summary>
/// The press releases (and, for a list of all types, the news) of a news list page, from
/// IPressService: filtered by category name and item type, twelve at a time.
/// </summary>
public class Press : NewsPressListBase, IDisposable
{
    [Inject]
    private IPressService PressService { get; set; }

    [Inject]
    private PressStateContainerService PressState { get; set; }

    protected override NewsPressState ListState => PressService.State;

    protected override string ListType => ViewModel?.NewsListType;

    protected override string OfflineMessage => Constants.Texts.PressOfflineMessage;

    protected override async Task OnInitializedAsync()
    {
        PressState.OnStateChange += StateChanged;
        await PressService.LoadPress(ViewModel?.Id, ViewModel?.PressReleasePage?.Url);
    }

    protected override string CategoryKey(CategoryModel category) => category.Name;

    protected override Task ToggleCategory(CategoryModel category) => PressService.ToggleSelection(category?.Name);

    protected override Task NextPage() => PressService.NextPage();

    /// <summary>
    /// A list of all types can be narrowed to news or press releases.
    /// </summary>
    protected override void BuildTypeFilter(RenderTreeBuilder builder)
    {
        if (ViewModel?.NewsListType != Constants.NewsListType.All)
        {
            return;
        }

        var selectedType = PressService.State?.SelectedType ?? Constants.NewsItemTypes.All;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "newslist__types");
        foreach (var type in new[] { Constants.NewsItemTypes.All, Constants.NewsItemTypes.News, Constants.NewsItemTypes.Press })
        {
            builder.AddContent(2, filter => BuildFilterButton(filter, type, selectedType == type, () => PressService.ToggleType(type)));
        }
        builder.CloseElement();
    }

    public void Dispose()
    {
        PressState.OnStateChange -= StateChanged;
    }
}

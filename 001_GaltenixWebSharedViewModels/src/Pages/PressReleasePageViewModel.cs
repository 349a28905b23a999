/*
 * Press release page model with a tab link and an item id, implementing IDynamicItemPage.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class PressReleasePageViewModel : LowerContentPageBaseViewModel, IDynamicItemPage
    {
        public SimpleLinkItemViewModel? TabLink { get; set; }
        public string? ItemId { get; set; }
    }
}

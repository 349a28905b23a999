/*
 * Job page model with a tab link and an ItemId string, marked as an IDynamicItemPage.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class JobPageViewModel : LowerContentPageBaseViewModel, IDynamicItemPage
    {
        public SimpleLinkItemViewModel TabLink { get; set; }
        public string ItemId { get; set; }
    }
}

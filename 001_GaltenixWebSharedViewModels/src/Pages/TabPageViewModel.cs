/*
 * Content page model that adds a nullable tab link, with the same shape as SubPageViewModel.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class TabPageViewModel : ContentPageBaseViewModel
    {
        public SimpleLinkItemViewModel? TabLink { get; set; }
        
    }
}

/*
 * Content page model that adds a nullable tab link.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class SubPageViewModel : ContentPageBaseViewModel
    {
        public SimpleLinkItemViewModel? TabLink { get; set; }
    }
}

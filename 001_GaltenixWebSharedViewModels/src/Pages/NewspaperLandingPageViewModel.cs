/*
 * Newspaper landing page model with a title, an ingress and a string for the first cover.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class NewspaperLandingPageViewModel : PageBaseViewModel
    {
        public string? Title { get; set; }
        public string? Ingress { get; set; }
        public string? NewspaperFirstCover { get; set; }
    }
}

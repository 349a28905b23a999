/*
 * Link to a page that can hold the expanded page model, its URL, or both; either may be null.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class PageLinkViewModel
    {
        public PageBaseViewModel? ExpandedValue { get; set; }
        public string? Url { get; set; }
    }
}

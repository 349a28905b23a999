/*
 * Search page model with headers for the page, the results and the filters (desktop and mobile),
 * rich content and rich error text.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class SearchPageViewModel : PageBaseViewModel
    {
        public string? Header { get; set; }
        public string? ResultHeader { get; set; }
        public string? FiltertHeader { get; set; }
        public string? FiltertHeaderMobile { get; set; }
        public XHtmlString? Content { get; set; }
        public XHtmlString? ErrorText { get; set; }
    }
}

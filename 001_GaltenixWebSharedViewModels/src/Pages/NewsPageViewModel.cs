/*
 * News article page model. Date is a non-nullable DateTime, so an unset value reads as
 * DateTime.MinValue rather than null.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class NewsPageViewModel : LowerContentPageBaseViewModel
    {
        public SimpleLinkItemViewModel TabLink { get; set; }
        public SimpleLinkViewModel BackLink { get; set; }
        public ImageViewModel IVImage { get; set; }
        public string Header { get; set; }
        public DateTime Date { get; set; }
        public XHtmlString Content { get; set; }
    }
}

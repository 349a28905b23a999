/*
 * Describes an outage block with a header, a map header and rich content.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "OutageBlock")]
    public class OutageBlockViewModel : BlockBaseViewModel
    {
        public string Header { get; set; }
        public string MapHeader { get; set; }
        public XHtmlString Content { get; set; }
    }
}

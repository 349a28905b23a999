/*
 * Describes a block registered as CustomerServiceInfoBlock. It holds a left heading, two content
 * areas of generic items for expandable sections and puffs, an image, and rich contact info.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections;
using Galtenix.Web.Shared.Json.ContentArea;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "CustomerServiceInfoBlock")]
    public class CustomerServiceInfoBlockViewModel : BlockBaseViewModel
    {
        public string LeftHeading { get; set; }
        public IEnumerable<ContentAreaItem> ExpandableContentArea { get; set; }
        public IEnumerable<ContentAreaItem> PuffContentArea { get; set; }
        public ImageViewModel IVImage { get; set; }
        public XHtmlString ContactInfo { get; set; }
    }
}

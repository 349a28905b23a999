/*
 * Describes an expandable section block with an id, a title, rich content and a background colour
 * string.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "ExpandableBlock")]
    public class ExpandableBlockViewModel : BlockBaseViewModel
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public XHtmlString Content { get; set; }
        public string BackgroundColor { get; set; }
    }
}

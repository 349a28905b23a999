/*
 * Link-list item with plain-string content and icon.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class AdvancedLinkListItemViewModel
    {
        public string Content { get; set; }
        public string Icon { get; set; }
    }
}

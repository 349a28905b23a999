/*
 * List item with a plain title and a MarkupString text that is rendered as raw HTML.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class ListItemViewModel
    {
        public string Title { get; set; }
        public MarkupString Text { get; set; }
    }


}

/*
 * Parameters for a link button: Ghost selects the outline style and OpenInNewTab opens it in a new
 * tab.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.Shared
{
    public partial class StandardButton
    {
        [Parameter]
        public string Url { get; set; }

        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public bool Ghost { get; set; }

        [Parameter]
        public bool OpenInNewTab { get; set; }
    }
}

/*
 * Holds the contact block's view model and picks the background CSS class that its markup uses.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ContactBlockBase : ComponentBase
    {
        [Parameter] public ContactBlockViewModel ViewModel { get; set; } = null!;

        public string GetBgColor()
        {
            // Fallback class used when the view model's BackgroundColor is null or empty; any
            // other value is returned exactly as given.
            var backgroundColor = "bgcolor";

            if (!string.IsNullOrEmpty(ViewModel.BackgroundColor))
            {
                backgroundColor = ViewModel.BackgroundColor;
            }

            return backgroundColor;
        }
    }
}

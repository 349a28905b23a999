/*
 * Backs the customer service info block's markup with its view model; initialization only defers
 * to ComponentBase and loads nothing.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class CustomerServiceInfoBlockBase : ComponentBase
    {
        [Parameter]
        public CustomerServiceInfoBlockViewModel ViewModel { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }
    }
}

/*
 * Backs the container block's markup with its view model; initialization only defers to
 * ComponentBase.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ContainerBlockBase : ComponentBase
    {
        [Parameter]
        public ContainerBlockViewModel ViewModel { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }
    }
}

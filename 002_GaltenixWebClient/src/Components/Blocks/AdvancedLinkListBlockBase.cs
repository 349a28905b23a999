/*
 * Blazor component base whose only state is the AdvancedLinkListBlockViewModel parameter from its
 * parent; OnInitializedAsync merely awaits the base implementation.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks 
{
    public class AdvancedLinkListBlockBase : ComponentBase
    {
        [Parameter]
        public AdvancedLinkListBlockViewModel ViewModel { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }
    }
}

/*
 * Blazor component base that holds an AdvancedBulletBlockViewModel parameter set by its parent;
 * OnInitializedAsync only awaits ComponentBase's own initialization and adds nothing else.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class AdvancedBulletBlockBase : ComponentBase
    {
        [Parameter] 
        public AdvancedBulletBlockViewModel ViewModel { get; set; }
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

    }
}

/*
 * Backs the button block's markup with its ButtonBlockViewModel parameter; initialization only
 * defers to ComponentBase and loads nothing.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ButtonBlockBase : ComponentBase
{
    [Parameter] public ButtonBlockViewModel ViewModel { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

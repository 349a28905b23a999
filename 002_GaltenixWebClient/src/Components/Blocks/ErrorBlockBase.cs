/*
 * Backs the error block's markup with its view model; initialization only defers to ComponentBase
 * and loads nothing.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ErrorBlockBase : ComponentBase
{
    [Parameter] public ErrorBlockViewModel ViewModel { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

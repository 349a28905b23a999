/*
 * Passes a quote block's view model to its markup; init only calls the base.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;
public class QuoteBlockBase : ComponentBase
{
    [Parameter]
    public QuoteBlockViewModel? ViewModel { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

/*
 * Shows an offline info block and lets the user clear stored offline content through the content
 * API service.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class OfflineInfoBlockBase : ComponentBase
{
    [Parameter]
    public OfflineInfoBlockViewModel? ViewModel { get; set; }
    [Inject]
    private IContentApiService ContentApiService { get; set; } = default!;
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Only delegates to the service; there is no re-render or error handling here.
    /// </summary>
    protected async Task ClearOffline()
    {
        await ContentApiService.ClearOfflineContent();
    }
}

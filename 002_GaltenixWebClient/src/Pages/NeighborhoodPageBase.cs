/*
 * Neighborhood page base whose initialization only runs the shared base.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class NeighborhoodPageBase : PageComponentBase<NeighborhoodPageViewModel>
{
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

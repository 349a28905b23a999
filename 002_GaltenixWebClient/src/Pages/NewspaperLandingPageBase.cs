/*
 * Redirects a newspaper landing page to its first cover when one is configured, otherwise it
 * behaves as a plain page.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages;

public class NewspaperLandingPageBase : PageComponentBase<NewspaperLandingPageViewModel>
{
    [Inject]
    private NavigationManager navManager { get; set; }

    /// <summary>
    /// Navigation starts before base initialization. ViewModel must already be passed as a
    /// parameter here, since the base loads it only later, in OnParametersSetAsync.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        if (!string.IsNullOrEmpty(ViewModel.NewspaperFirstCover))
        {
            navManager.NavigateTo(ViewModel.NewspaperFirstCover);
        }

        await base.OnInitializedAsync();
    }

    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        return base.OnAfterRenderAsync(firstRender);
    }

}

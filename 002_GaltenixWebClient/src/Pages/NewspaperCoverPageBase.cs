/*
 * Newspaper cover page base whose lifecycle overrides only pass through to the shared base.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;
using Microsoft.JSInterop;

namespace Galtenix.Web.Client.Pages;

public class NewspaperCoverPageBase : PageComponentBase<NewspaperCoverPageViewModel>
{
    protected override Task OnInitializedAsync()
    {
        return base.OnInitializedAsync();
    }

    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        return base.OnAfterRenderAsync(firstRender);
    }
}

/*
 * Page base for error pages; it keeps base initialization but does nothing after render.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class ErrorPageBase : PageComponentBase<ErrorPageViewModel>
{
    protected override void OnAfterRender(bool firstRender)
    {
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

/*
 * Page base for the digital folder start page; both lifecycle overrides only pass through to the
 * shared base.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class DigitalFolderStartPageBase : PageComponentBase<DigitalFolderStartPageViewModel>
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

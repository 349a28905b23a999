/*
 * Prepares a news page's media block from the page's image and name, rebuilding it every time
 * parameters are set.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Primitives;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Pages;

public class NewsPageBase : PageComponentBase<NewsPageViewModel>
{
    protected MediaBlockViewModel mediaVM { get; set; }

    /// <summary>
    /// The base runs first because SetState may replace ViewModel. A null ViewModel still leaves an
    /// empty media block, so the view never sees null.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        mediaVM = new MediaBlockViewModel();
        if(ViewModel != null)
        {
            mediaVM.IVImage = ViewModel.IVImage;
            mediaVM.Name = ViewModel.Name;
        }
    }
}

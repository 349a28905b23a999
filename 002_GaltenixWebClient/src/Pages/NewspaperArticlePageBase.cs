/*
 * Gives a newspaper article page its image layout class and tells it whether there is a mobile
 * byline; the lifecycle overrides only pass through.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Web;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages;

public class NewspaperArticlePageBase : PageComponentBase<NewspaperArticlePageViewModel>
{
    protected override Task OnInitializedAsync()
    {
        return base.OnInitializedAsync();
    }

    protected override Task OnAfterRenderAsync(bool firstRender)
    {
        return base.OnAfterRenderAsync(firstRender);
    }

    /// <summary>
    /// A portrait image wins over a landscape one; with neither the class is empty.
    /// </summary>
    protected string GetImageClass()
    {
        string val = "";

        if(!string.IsNullOrEmpty(ViewModel.PortraitImage?.Url))
        {
            val = "portraitimage";
        }
        else if (!string.IsNullOrEmpty(ViewModel.LandscapeImage?.Url))
        {
            val = "landscapeimage";
        }

        return val;
    }

    /// <summary>
    /// True when either mobile byline has text.
    /// </summary>
    protected bool HasMobileByline()
    {
        return !string.IsNullOrEmpty(ViewModel.BylineMobile1) || !string.IsNullOrEmpty(ViewModel.BylineMobile2);
    }

}

/*
 * Picks the CSS classes for a campaign page from its jumbotron block and content colour, so the
 * markup can switch between three layouts. A full-width image overrides every other choice, and
 * the methods read the jumbotron block without null checks, so it must be set.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Widgets;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Pages;

public class CampaignPageBase : PageComponentBase<CampaignPageViewModel>
{
    protected CampaignJumbotronBlockViewModel JBViewModel => ViewModel.JumbotronBlock;

    /// <summary>
    /// Builds the jumbotron class string. A full-width image gives only " fullwidth "; otherwise "
    /// hasimage " is added when an image exists, then either " no-bg-color " (empty or "light") or
    /// the colour value itself. Example: image set and colour "blue" gives " hasimage blue".
    /// </summary>
    protected string JumbotronClass()
    {
        var j = "";
        if (!string.IsNullOrEmpty(JBViewModel.FullWidthImage?.Url))
        {
            j = " fullwidth ";
        }
        else
        {
            if (HasImage())
            {
                j += " hasimage ";
            }

            if (string.IsNullOrEmpty(JBViewModel.BackgroundColor) || JBViewModel.BackgroundColor == "light")
            {
                j += " no-bg-color ";
            }
            else
            {
                j += JBViewModel.BackgroundColor;
            }
        }

        return j;
    }

    /// <summary>
    /// Chooses the layout, in this order: full-width image gives "layout3", a content background
    /// colour gives "layout1", and anything else gives "layout2".
    /// </summary>
    protected string CampaignClass()
    {
        var c = "layout2";

        if (!string.IsNullOrEmpty(JBViewModel.FullWidthImage?.Url))
            c = "layout3";
        else if (!string.IsNullOrEmpty(ViewModel.ContentBackgroundColor))
            c = "layout1";

        return c;
    }

    protected bool HasImage()
    {
        return !string.IsNullOrEmpty(JBViewModel.IVImage?.Url);
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

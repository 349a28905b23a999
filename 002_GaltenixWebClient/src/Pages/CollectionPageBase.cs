/*
 * Builds the class string for a collection page's jumbotron from which media it has, and adds a
 * marker when the main content has a background colour.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class CollectionPageBase : PageComponentBase<CollectionPageViewModel>
{
    protected string GetClass()
    {
        var j = " hasnoimage";
        // Any image URL, YouTube URL or MP4 URL counts as media. A full-width image below replaces
        // this value, and the colour marker is appended after either.
        if (!string.IsNullOrEmpty(ViewModel.JumbotronBlock?.IVImage?.Url) || !string.IsNullOrEmpty(ViewModel.JumbotronBlock?.YoutubeUrl)
            || !string.IsNullOrEmpty(ViewModel.JumbotronBlock?.Mp4VideoUrl)
        )
        {
            j = " hasimage";
        }
        if(!string.IsNullOrEmpty(ViewModel.JumbotronBlock?.FullWidthImage?.Url))
        {
            j = " hasimage-fullwidth";
        }

        // Example: full-width image plus colour gives " hasimage-fullwidth hasmcbgcolor".
        if (!string.IsNullOrEmpty(ViewModel.MainContentBackgroundColor))
        {
            j += " hasmcbgcolor";
        }

        return j;
    }
}

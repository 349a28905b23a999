/*
 * Chooses CSS classes and link behaviour for an image puff from its view model. A puff is a sale
 * puff when BackgroundColor is set to something other than "bg-light" or "empty". It is a
 * read-more puff only when it is not a sale puff and ImageColor is set. The class helpers branch
 * on these two tests. IsExternal and IsNewTab compare the target page with the app's base URI to
 * decide whether the link opens in a new tab.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ImagePuffBlockBase : ComponentBase
{
    [Parameter] public ImagePuffBlockViewModel ViewModel { get; set; } = null!;
    [Inject] private NavigationManager navManager { get; set; } = null!;

    protected string GetPuffClass()
    {
        var puffClass = "pagepuff";
        if (SalePuff())
        {
            puffClass = "salepuff " + GetBackgroundColor();
        }
        // An icon appends " iconpuff" to either "pagepuff" or the sale class. The read-more class
        // applies only without an icon and replaces the value wholly. For example, BackgroundColor
        // "blue" with no icon gives "salepuff blue hover-blue".
        if (!string.IsNullOrEmpty(ViewModel.Icon))
        {
            puffClass += " iconpuff";
        }
        else if (ReadmorePuff())
        {
            puffClass = "readmorepuff";
        }
        return puffClass;
    }
    protected string GetMediaBlockClass()
    {
        var blockClass = "";
        // Precedence is MP4 video first, then an image URL, then a YouTube URL. A set ImageColor
        // still appends " highlight" when no media class was chosen.
        if (!string.IsNullOrEmpty(ViewModel.Mp4Video))
        {
            blockClass = "media-block__video";
        }
        else if (!string.IsNullOrEmpty(ViewModel.IVImage?.Url))
        {
            blockClass = "media-block__image";
        }
        else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
        {
            blockClass = "media-block__ytvideo";
        }
        if (!string.IsNullOrEmpty(ViewModel.ImageColor))
        {
            blockClass += " highlight";
        }
        return blockClass;
    }
    protected string GetBackgroundColor()
    {
        if (!SalePuff())
        {
            return "";
        }
        // For example, "green" yields "green hover-green".
        return ViewModel.BackgroundColor + " hover-" + ViewModel.BackgroundColor;
    }
    protected string GetImageBackgroundColor()
    {
        if (!ReadmorePuff())
        {
            return "";
        }
        return ViewModel.ImageColor;
    }

    protected bool SalePuff()
    {
        return !string.IsNullOrEmpty(ViewModel.BackgroundColor) && ViewModel.BackgroundColor != "bg-light" && ViewModel.BackgroundColor != "empty";
    }
    protected bool ReadmorePuff()
    {
        return !SalePuff() && !string.IsNullOrEmpty(ViewModel.ImageColor);
    }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public bool IsExternal()
    {
        var baseUri = navManager.BaseUri;
        var targetUri = ViewModel.Page;
        var isExternal = false;
        if (!string.IsNullOrEmpty(targetUri))
        {
            // A plain prefix test on the raw strings: any Page not starting with the base URI
            // counts as external, including a relative path. A null or empty Page counts as
            // internal.
            isExternal = !targetUri.StartsWith(baseUri);
        }
        return isExternal;
    }
    public bool IsNewTab()
    {
        return ViewModel.OpenInNewTab == true || IsExternal() == true;
    }
}

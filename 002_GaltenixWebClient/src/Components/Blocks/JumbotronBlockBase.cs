/*
 * Derives the CSS classes for a jumbotron block from the media its view model carries.
 * GetBlockClass and ImageClass each pick a class through a fixed order of checks. Both build on
 * small predicates about the IVImage object and the YouTube and MP4 URLs, and NewDesign switches
 * off the highlight class. PageType and the nested DesignType enum are parameters available to the
 * markup.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class JumbotronBlockBase : ComponentBase
{
    [Parameter] public JumbotronBlockViewModel ViewModel { get; set; } = null!;
    [Parameter] public bool NewDesign { get; set; } = false;
    [Parameter] public DesignType PageType { get; set; }
    public enum DesignType { StartPage, LandingPage, OverviewPage, CollectionPage, InnerPages }

    protected string GetBlockClass()
    {
        var blockClass = "";
        // The order is an MP4 URL, then an IVImage video with embed code, then an IVImage with a
        // URL or such a video, then YouTube. For example, an IVImage video together with a YouTube
        // URL yields media-block__mfvideo.
        if (!string.IsNullOrEmpty(ViewModel.Mp4VideoUrl))
        {
            blockClass = "media-block__video";
        }
        else if (HasMFVideo())
        {
            blockClass = "media-block__mfvideo";
        }
        else if (HasMFImage())
        {
            blockClass = "media-block__image";
        }
        else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
        {
            blockClass = "media-block__ytvideo";
        }
        //only highlight if not newdesign and is bg
        if (!NewDesign && !string.IsNullOrEmpty(ViewModel.ImageColor) && ViewModel.ImageColor.StartsWith("bg"))
        {
            blockClass += " highlight";
        }
        else
        {
            // Every other case gets " nohighlight", so the result always carries one of the two
            // suffixes. It starts with a space when no media class matched.
            blockClass += " nohighlight";
        }
        return blockClass;
    }

    protected string ImageClass()
    {
        var imageClass = "no-image";
        // A full-width image URL wins outright and suppresses both hasimage and hasvideo.
        if (!string.IsNullOrEmpty(ViewModel.FullWidthImage?.Url))
        {
            imageClass = "fullwidthimage";
        }
        else if (HasImage())
        {
            imageClass = "hasimage";
            if (HasVideo())
            {
                imageClass += " hasvideo";
            }
        }

        return imageClass;
    }
    protected bool HasImage()
    {
        // A YouTube or MP4 URL alone also counts as an image, so YoutubeUrl alone gives "hasimage
        // hasvideo".
        return HasMFImage() || !string.IsNullOrEmpty(ViewModel.YoutubeUrl) || !string.IsNullOrEmpty(ViewModel.Mp4VideoUrl);
    }

    protected bool HasMFImage()
    {
        // True for an IVImage with a URL, or for one that is a video with embed code even when it
        // has no URL.
        return ViewModel.IVImage != null && (!string.IsNullOrEmpty(ViewModel.IVImage.Url) || HasMFVideo());
    }

    protected bool HasMFVideo()
    {
        return ViewModel.IVImage != null && ViewModel.IVImage.Type == "video" && !string.IsNullOrEmpty(ViewModel.IVImage.EmbedCode);
    }

    protected bool HasVideo()
    {
        return HasMFVideo() || !string.IsNullOrEmpty(ViewModel.YoutubeUrl) || !string.IsNullOrEmpty(ViewModel.Mp4VideoUrl);
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

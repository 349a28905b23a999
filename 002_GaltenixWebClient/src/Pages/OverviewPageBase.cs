/*
 * Works out the overview page's jumbotron media state: whether it has an image, an embedded video
 * or a linked video, and the matching class. Each check reads the jumbotron block without null
 * checks, so it must be set.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Pages;

public class OverviewPageBase : PageComponentBase<OverviewPageViewModel>
{
    /// <summary>
    /// Video wins over image. Example: an image whose Type is "video" with an embed code but no Url
    /// gives "hasvideo", because both HasMFImage and HasMFVideo are true.
    /// </summary>
    protected string GetJumbotronClass()
    {
        string val = "hasnoimage";
        if (HasMFImage())
        {
            val = "hasimage";
        }
        if (HasVideo())
        {
            val = "hasvideo";
        }

        return val;
    }

    protected bool HasImage()
    {
        return HasMFImage() || !string.IsNullOrEmpty(ViewModel.JumbotronBlock.YoutubeUrl) || !string.IsNullOrEmpty(ViewModel.JumbotronBlock.Mp4VideoUrl);
    }

    /// <summary>
    /// An image entry with no Url still counts when it holds an embedded video.
    /// </summary>
    protected bool HasMFImage()
    {
        return ViewModel.JumbotronBlock.IVImage != null && (!string.IsNullOrEmpty(ViewModel.JumbotronBlock.IVImage.Url)  || HasMFVideo());
    }

    /// <summary>
    /// Needs a non-null image entry with Type "video" and an embed code.
    /// </summary>
    protected bool HasMFVideo()
    {
        return ViewModel.JumbotronBlock.IVImage != null && ViewModel.JumbotronBlock.IVImage.Type == "video" && !string.IsNullOrEmpty(ViewModel.JumbotronBlock.IVImage.EmbedCode);
    }

    protected bool HasVideo()
    {
        return HasMFVideo() || !string.IsNullOrEmpty(ViewModel.JumbotronBlock.YoutubeUrl) || !string.IsNullOrEmpty(ViewModel.JumbotronBlock.Mp4VideoUrl);
    }
}

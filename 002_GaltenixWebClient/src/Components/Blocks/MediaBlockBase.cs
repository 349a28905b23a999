/*
 * Computes the CSS class string for a media block from its view model and reports whether its
 * IVImage has usable image or video content.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class MediaBlockBase : ComponentBase
{
    [Parameter]
    public MediaBlockViewModel ViewModel { get; set; } = null!;

    protected string GetBlockClass()
    {
        // A null view model yields an empty class rather than an exception.
        if(ViewModel == null) { return string.Empty; }

        var blockClass = "";
        if (!string.IsNullOrEmpty(ViewModel.Mp4Video))
        {
            blockClass = "media-block__video";
        }
        else if (ViewModel.IVImage != null)
        {
            blockClass = "media-block__image";
        }
        else if (!string.IsNullOrEmpty(ViewModel.YoutubeUrl))
        {
            blockClass = "media-block__ytvideo";
        }
        if (!string.IsNullOrEmpty(ViewModel.ImageColor))
        {
            // For example, an MP4 video with ImageColor "bg-blue" and position "left" gives
            // "media-block__video highlight bg-blue left". The position is ignored when ImageColor
            // is empty.
            blockClass += " highlight " + ViewModel.ImageColor;
            if (!string.IsNullOrEmpty(ViewModel.ImageColorPosition))
            {
                blockClass += " " + ViewModel.ImageColorPosition;
            }
        }
        return blockClass;
    }

    protected bool HasMFImage()
    {
        return ViewModel.IVImage != null && (!string.IsNullOrEmpty(ViewModel.IVImage.Url) || (ViewModel.IVImage.Type == "video" && !string.IsNullOrEmpty(ViewModel.IVImage.EmbedCode)));
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

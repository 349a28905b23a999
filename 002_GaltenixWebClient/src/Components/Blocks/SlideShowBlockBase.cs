/*
 * Passes a slide show block's view model to its markup and supplies a new id on each GetId call.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class SlideShowBlockBase : ComponentBase
{
    [Parameter]
    public SlideShowBlockViewModel? ViewModel { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Each call returns a different 32-hex-digit value, so a caller needing a stable id must keep
    /// the first one.
    /// </summary>
    protected string GetId()
    {
        return Guid.NewGuid().ToString("N");
    }
}

/*
 * Shows the first non-null image among landscape, portrait and big, each at a fixed size.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class ImageBlock
    {
        [Parameter] public ImageBlockViewModel ViewModel { get; set; }
    }
}

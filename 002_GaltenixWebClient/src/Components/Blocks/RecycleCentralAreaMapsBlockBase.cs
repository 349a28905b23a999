/*
 * Exposes a recycle centre area maps block's view model to its markup, with no logic of its own.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class RecycleCentralAreaMapsBlockBase : ComponentBase
{
    [Parameter]
    public RecycleCentralAreaMapsBlockViewModel? ViewModel { get; set; }
}

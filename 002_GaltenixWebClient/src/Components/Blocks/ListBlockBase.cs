/*
 * Holds the list block's view model parameter for its markup.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ListBlockBase : ComponentBase
{
    [Parameter] public ListBlockViewModel ViewModel { get; set; } = null!;
}

/*
 * Backs the content block: it holds the view model and turns an image direction into a grid layout
 * class.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ContentBlockBase : ComponentBase
{
    [Parameter] public ContentBlockViewModel ViewModel { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected string ImageAlignment(string direction)
    {
        // Only the exact, case-sensitive "Right" reverses the row; "right", null or any other
        // value yields an empty class.
        if (direction == "Right")
        {
            return "Grid--rowReverse";
        }

        return string.Empty;
    }
}

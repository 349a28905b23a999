/*
 * Backs an expandable block by supplying a per-instance element id and a background class, which
 * falls back to "bgcolor" when none is set.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class ExpandableBlockBase : ComponentBase
{
    [Parameter] public ExpandableBlockViewModel ViewModel { get; set; } = null!;

    /// <summary>
    /// The field initializer runs once per component instance, so each block gets its own
    /// 32-hex-digit id ("N" drops the hyphens). The id stays fixed across re-renders.
    /// </summary>
    protected string id = GetId();

    protected static string GetId()
    {
        return Guid.NewGuid().ToString("N");
    }

    public string GetBgColor()
    {
        var backgroundColor = "bgcolor";

        if (!string.IsNullOrEmpty(ViewModel.BackgroundColor))
        {
            backgroundColor = ViewModel.BackgroundColor;
        }

        return backgroundColor;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}

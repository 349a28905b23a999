/*
 * Holds the height, width and icon type values a parent passes to the Icon component.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.Widgets;

public partial class Icon : ComponentBase
{
    [Parameter]
    public int Height { get; set; }

    [Parameter]
    public int Width { get; set; }

    [Parameter]
    public string IconType { get; set; }
}

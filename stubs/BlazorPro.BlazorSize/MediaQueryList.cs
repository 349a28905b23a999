// Stand-in for the BlazorPro.BlazorSize package (not served): the container that media queries sit in.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BlazorPro.BlazorSize;

/// <summary>
/// Renders its content; each MediaQuery inside it asks the browser on its own.
/// </summary>
public class MediaQueryList : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddContent(0, ChildContent);
    }
}

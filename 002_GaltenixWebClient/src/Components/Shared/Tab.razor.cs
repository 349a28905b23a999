/*
 * Defines one page of a Tabs container. On initialization it registers itself with the cascaded
 * parent, and it renders its content only while the parent reports it as the active page.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Shared;

public class Tab: ComponentBase
{
    [CascadingParameter]
    Tabs? Parent { get; set; }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public string? Text { get; set; }

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public bool Enabled { get; set; } = true;

    [Parameter]
    public bool Active { get; set; }

    protected override void OnInitialized()
    {
        // Without a cascaded Tabs parent, initialization fails at once, which also keeps Parent
        // non-null in BuildRenderTree.
        if (Parent == null)
        {
            throw new ArgumentNullException(nameof(Parent), "TabPage must exist within a TabControl");
        }

        base.OnInitialized();
        Parent.AddPage(this);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (Parent.ActivePage == this)
        {
            __builder.AddContent(0, ChildContent);
        }
    }
}

/*
 * Renders ViewModel.Content in order and turns each entry into either an embedded block component
 * or raw markup. An entry holding a block tag is looked up in ViewModel.Blocks by the tag's text.
 * The block's content type is then rendered with the block as its ViewModel.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Widgets;

public class XHtmlStringComponent : ComponentBase
{
    [Parameter]
    public XHtmlString ViewModel { get; set; }

    protected bool finishedLoading = false;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        foreach (string item in ViewModel.Content)
        {
            // Only the first tag in an entry is used, and "." does not cross line breaks, so
            // "<block>12</block>" yields the key "12".
            Match match = Regex.Match(item, "<block>(.*?)</block>");
            if (match.Success)
            {
                BlockBaseViewModel block = ViewModel.Blocks[match.Groups[1].Value];
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "xhtml-component-block");
                // A block whose runtime type is exactly BlockBaseViewModel leaves its wrapper div
                // empty.
                if (block.GetType() != typeof(BlockBaseViewModel))
                {
                    RenderFragment fragment = (RenderTreeBuilder builder) =>
                    {
                        builder.OpenComponent(0, block.GetContentType());
                        builder.AddAttribute(1, "ViewModel", block);
                        builder.CloseComponent();
                    };
                    __builder.AddContent(2, fragment);
                }
                __builder.CloseElement();
            }
            else if (!string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Trim()))
            {
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class", "xhtml-component");
                __builder.AddContent(5, (MarkupString)item.Trim());
                __builder.CloseElement();
            }
        }
    }
}

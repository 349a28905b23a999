/*
 * Renders a quote block inside a wrapper div that is always emitted. LargeText is inserted as raw
 * HTML markup and Text as encoded plain text, and each is left out when it is null or empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class QuoteBlock : QuoteBlockBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "quoteblock");
        if (!string.IsNullOrEmpty(base.ViewModel.LargeText))
        {
            __builder.OpenElement(2, "span");
            __builder.AddAttribute(3, "class", "quoteblock__largetext text-weight-light mx-auto");
            // The MarkupString cast makes Blazor insert LargeText's HTML as-is instead of escaping
            // it.
            __builder.AddContent(4, (MarkupString)base.ViewModel.LargeText);
            __builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(base.ViewModel.Text))
        {
            __builder.OpenElement(5, "p");
            __builder.AddAttribute(6, "class", "quoteblock__text text-light text-sm mx-auto");
            __builder.AddContent(7, base.ViewModel.Text);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }
}

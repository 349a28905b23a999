/*
 * Renders the link list block as one ul with an li per link. Each li holds an optional icon
 * followed by the link's markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Blocks.AdvancedLinkListBlock;

/// <summary>
/// A list of links, each an icon before its linked text.
/// </summary>
public class AdvancedLinkListBlock : AdvancedLinkListBlockBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a view model or link list nothing renders at all.
        if (ViewModel?.LinkList == null)
        {
            return;
        }

        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "advanced-link-list");
        foreach (var link in ViewModel.LinkList)
        {
            builder.OpenElement(2, "li");
            builder.AddAttribute(3, "class", "advanced-link-list__item");
            // No icon name, no icon element, which avoids a bare "icon-" class.
            if (!string.IsNullOrEmpty(link.Icon))
            {
                builder.OpenElement(4, "i");
                builder.AddAttribute(5, "class", "icon-" + link.Icon);
                builder.CloseElement();
            }
            // The link itself comes as raw markup in Content and is inserted unencoded; null
            // becomes empty.
            builder.AddContent(6, (MarkupString)(link.Content ?? string.Empty));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/*
 * Renders the bullet block straight into the render tree. It builds one ul with an li per bullet,
 * each holding an optional icon, a heading and markup text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.Blocks.AdvancedBulletBlock;

/// <summary>
/// A list of bullets, each with its icon, title and text.
/// </summary>
public class AdvancedBulletBlock : AdvancedBulletBlockBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a view model or bullets nothing renders, not even an empty list.
        if (ViewModel?.Bullets == null)
        {
            return;
        }

        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "advanced-bullet-block");
        // Sequence numbers are fixed per source position and repeat on each loop pass, which is
        // what the render tree diff expects.
        foreach (var bullet in ViewModel.Bullets)
        {
            builder.OpenElement(2, "li");
            builder.AddAttribute(3, "class", "advanced-bullet");
            // The icon element is skipped when no icon name is set, so no bare "icon-" class is
            // emitted.
            if (!string.IsNullOrEmpty(bullet.Icon))
            {
                builder.OpenElement(4, "i");
                builder.AddAttribute(5, "class", "icon-" + bullet.Icon);
                builder.CloseElement();
            }
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "advanced-bullet__text");
            builder.OpenElement(8, "h3");
            builder.AddContent(9, bullet.Title);
            builder.CloseElement();
            // Content is rendered as raw markup, not encoded text; null becomes empty.
            builder.AddContent(10, (MarkupString)(bullet.Content ?? string.Empty));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/*
 * Renders a ul of magazine puffs for two subclasses that supply only the puff source and the
 * list's CSS class. Each puff is a link holding either an image, if it has a URL, or a coloured
 * placeholder, followed by its chapter and header. The active puff gets an extra class and
 * aria-current.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Newspaper;

namespace Galtenix.Web.Client.Components.Newspaper;

/// <summary>
/// A list of magazine puffs, each a link with its image (or a coloured placeholder), chapter and
/// header; the active one, the page being read, is marked.
/// </summary>
public abstract class NewspaperPuffList : ComponentBase
{
    /// <summary>
    /// Read once for the null check and once to enumerate; subclasses return their parameter list.
    /// </summary>
    protected abstract IEnumerable<NewspaperPuff> Puffs { get; }

    /// <summary>
    /// Class of the ul, for example "numbers__list" for issues.
    /// </summary>
    protected abstract string CssClass { get; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", CssClass);
        // With no puffs the ul still renders, empty.
        if (Puffs != null)
        {
            foreach (var puff in Puffs)
            {
                builder.OpenElement(2, "li");
                // Every puff is marked smallimage; an active one reads "articlepuff smallimage
                // active".
                builder.AddAttribute(3, "class", "articlepuff smallimage" + (puff.Active ? " active" : string.Empty));
                builder.OpenElement(4, "a");
                builder.AddAttribute(5, "class", "articlepuff__link");
                builder.AddAttribute(6, "href", puff.LinkUrl);
                // A null value omits the attribute, so only the active puff carries
                // aria-current="page".
                builder.AddAttribute(7, "aria-current", puff.Active ? "page" : null);
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "articlepuff__image");
                // An image with no URL counts as none, and the placeholder takes the
                // ImageBackgroundColor class instead.
                if (!string.IsNullOrEmpty(puff.Image?.Url))
                {
                    builder.OpenComponent<Image>(10);
                    builder.AddAttribute(11, "Img", puff.Image);
                    // Width and height are fixed at 105 and passed as strings.
                    builder.AddAttribute(12, "Width", "105");
                    builder.AddAttribute(13, "Height", "105");
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(14, "div");
                    builder.AddAttribute(15, "class", "imageplaceholder " + puff.ImageBackgroundColor);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "articlepuff__text");
                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "class", "text-bold text-sm text-primary chapter");
                // Chapter and header are encoded text, unlike the cover's markup.
                builder.AddContent(20, puff.Chapter);
                builder.CloseElement();
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "text-lg");
                builder.AddContent(23, puff.Header);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }
}

/// <summary>
/// The magazine's issues on the cover page.
/// </summary>
public class NewspaperNumberPuffs : NewspaperPuffList
{
    [Parameter]
    public List<NewspaperPuff> Numbers { get; set; }

    /// <summary>
    /// The issues are the puffs.
    /// </summary>
    protected override IEnumerable<NewspaperPuff> Puffs => Numbers;

    protected override string CssClass => "numbers__list";
}

/// <summary>
/// The other articles of the issue, beside an article.
/// </summary>
public class NewspaperArticlePuffs : NewspaperPuffList
{
    [Parameter]
    public List<NewspaperPuff> Articles { get; set; }

    /// <summary>
    /// The issue's articles are the puffs.
    /// </summary>
    protected override IEnumerable<NewspaperPuff> Puffs => Articles;

    protected override string CssClass => "articlepuffs";
}

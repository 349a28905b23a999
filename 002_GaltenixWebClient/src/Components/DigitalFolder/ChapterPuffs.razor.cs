/*
 * Renders the brochure's chapters as a ul of puffs. Each li carries the chapter's colour class,
 * links to the chapter, and shows its puff image through the shared Image component, then an
 * optional icon and the header. The active chapter gets an extra class and aria-current.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.DigitalFolder;

namespace Galtenix.Web.Client.Components.DigitalFolder;

/// <summary>
/// The chapters of a brochure as a row of puffs, each linking to its chapter; the active chapter
/// is marked "chapter-puff__active", which the chapter page scrolls into view.
/// </summary>
public class ChapterPuffs : ComponentBase
{
    [Parameter]
    public List<DigitalFolderChapter> ChapterPages { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "ul");
        // The fixed id means the element is unique only if the component renders once per page.
        builder.AddAttribute(1, "id", "ChapterPuffs");
        builder.AddAttribute(2, "class", "row chapter-puffs");
        // With no chapters the ul still renders, empty, so its id stays present.
        if (ChapterPages != null)
        {
            foreach (var chapter in ChapterPages)
            {
                builder.OpenElement(3, "li");
                // For Color "green" and an active chapter, the class becomes "col-10 col-md-6
                // col-lg-3 chapter-puff green chapter-puff__active".
                builder.AddAttribute(4, "class", "col-10 col-md-6 col-lg-3 chapter-puff " + chapter.Color + (chapter.Active ? " chapter-puff__active" : string.Empty));
                builder.OpenElement(5, "a");
                builder.AddAttribute(6, "href", chapter.LinkUrl);
                // Blazor omits an attribute whose value is null, so only the active chapter
                // carries aria-current="page".
                builder.AddAttribute(7, "aria-current", chapter.Active ? "page" : null);
                builder.OpenComponent<Image>(8);
                builder.AddAttribute(9, "Img", chapter.PuffImage);
                builder.AddAttribute(10, "ImageClass", "chapter-puff__image");
                builder.CloseComponent();
                builder.OpenElement(11, "span");
                builder.AddAttribute(12, "class", "chapter-puff__header");
                // The icon is skipped when unset, so the header text stands alone.
                if (!string.IsNullOrEmpty(chapter.Icon))
                {
                    builder.OpenElement(13, "i");
                    builder.AddAttribute(14, "class", "icon-" + chapter.Icon);
                    builder.CloseElement();
                }
                builder.AddContent(15, chapter.Header);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }
}

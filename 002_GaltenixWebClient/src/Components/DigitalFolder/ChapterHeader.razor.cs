/*
 * Builds a brochure chapter's header band as nested divs: a back link to the brochure, the
 * chapter's icon, pre-header and title, and a pager nav. Every value comes from parameters set by
 * the parent page, and nothing is loaded here. Optional pieces are the icon and each pager link,
 * each dropped when its string is null or empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galtenix.Web.Client.Components.DigitalFolder;

/// <summary>
/// Header band of a brochure chapter: a link back to the brochure, the chapter's icon and title,
/// and links to the previous and next chapter where there is one.
/// </summary>
public class ChapterHeader : ComponentBase
{
    /// <summary>
    /// Icon name without the "icon-" prefix, which is added when rendering.
    /// </summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>
    /// Appended as a CSS class to the outer band, so it must be a valid class name.
    /// </summary>
    [Parameter] public string Color { get; set; }
    [Parameter] public string ParentUrl { get; set; }
    [Parameter] public string ChapterHeaderText { get; set; }
    /// <summary>
    /// URL of the previous chapter; null or empty hides that link. NextChapter works the same way.
    /// </summary>
    [Parameter] public string PrevChapter { get; set; }
    [Parameter] public string NextChapter { get; set; }
    [Parameter] public string Title { get; set; }
    /// <summary>
    /// Text of the back link after its arrow icon.
    /// </summary>
    [Parameter] public string DigitalFolderStartPageName { get; set; }
    /// <summary>
    /// Used as the pager nav's aria-label.
    /// </summary>
    [Parameter] public string ChapterPagerText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // A null Color leaves a trailing space in the class string, which browsers ignore.
        builder.AddAttribute(1, "class", "chapter-header fullwidth-box " + Color);
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12");
        builder.OpenElement(8, "a");
        builder.AddAttribute(9, "class", "arrow-link chapter-header__back");
        // ParentUrl is used as given, with no check for null.
        builder.AddAttribute(10, "href", ParentUrl);
        builder.OpenElement(11, "span");
        builder.AddAttribute(12, "class", "arrow-link__text");
        builder.AddMarkupContent(13, "<span class=\"icon-arrow-dash-left\"></span>");
        builder.AddContent(14, DigitalFolderStartPageName);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "chapter-header__title");
        // The icon element is skipped when no icon name is set, so no bare "icon-" class is
        // emitted.
        if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(17, "i");
            builder.AddAttribute(18, "class", "icon-" + Icon);
            builder.CloseElement();
        }
        builder.OpenElement(19, "span");
        builder.AddAttribute(20, "class", "text-sm");
        builder.AddContent(21, ChapterHeaderText);
        builder.CloseElement();
        builder.OpenElement(22, "h2");
        builder.AddContent(23, Title);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(24, "nav");
        builder.AddAttribute(25, "class", "chapter-header__pager");
        builder.AddAttribute(26, "aria-label", ChapterPagerText);
        // Each pager link needs its own URL, so a chapter given only NextChapter shows just the
        // forward link.
        if (!string.IsNullOrEmpty(PrevChapter))
        {
            builder.OpenElement(27, "a");
            builder.AddAttribute(28, "class", "chapter-header__prev");
            builder.AddAttribute(29, "href", PrevChapter);
            // The link texts are fixed Swedish markup, not parameters, unlike ChapterPagerText.
            builder.AddMarkupContent(30, "<span class=\"icon-arrow-left\"></span> Föregående kapitel");
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(NextChapter))
        {
            builder.OpenElement(31, "a");
            builder.AddAttribute(32, "class", "chapter-header__next");
            builder.AddAttribute(33, "href", NextChapter);
            builder.AddMarkupContent(34, "Nästa kapitel <span class=\"icon-arrow-right\"></span>");
            builder.CloseElement();
        }
        // Closes nav, column, row, container and band in that order; the count must match the
        // opens above.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}

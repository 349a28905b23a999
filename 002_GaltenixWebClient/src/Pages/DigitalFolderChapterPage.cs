/*
 * Renders a digital folder chapter as a main element with three parts: a ChapterHeader fed from
 * the view model, then an optional content block with the header, rich text, share modal and
 * content area, then an optional strip listing the folder's chapters through ChapterPuffs. Each
 * Open call is matched by a Close call in reverse order. The integer passed to every builder call
 * is a fixed sequence number that the renderer uses to diff one render against the next, so these
 * numbers must stay constant and rise in source order when elements are added or moved.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.DigitalFolder;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Pages;

public class DigitalFolderChapterPage : DigitalFolderChapterPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // When ViewModel is null the method emits nothing, so the page stays empty until ViewModel
        // is set.
        if (ViewModel != null)
        {
            __builder.OpenElement(0, "main");
            __builder.AddAttribute(1, "id", "ChapterPage");
            // The root class joins the fixed page class with GetChatClass() and CookieClass,
            // separated by spaces; an empty value only leaves an extra space in the attribute.
            __builder.AddAttribute(2, "class", "digitalfolderchapterpage " + GetChatClass() + " " + CookieClass);
            __builder.OpenComponent<ChapterHeader>(3);
            __builder.AddAttribute(4, "Icon", ViewModel.Icon);
            __builder.AddAttribute(5, "Color", HeaderColor);
            __builder.AddAttribute(6, "ParentUrl", ViewModel.ParentLink.Url);
            __builder.AddAttribute(7, "ChapterHeaderText", ViewModel.ChapterHeaderText);
            __builder.AddAttribute(8, "PrevChapter", ViewModel.PrevChapter);
            __builder.AddAttribute(9, "NextChapter", ViewModel.NextChapter);
            __builder.AddAttribute(10, "Title", ViewModel.Title);
            __builder.AddAttribute(11, "DigitalFolderStartPageName", ViewModel.DigitalFolderStartPageName);
            __builder.AddAttribute(12, "ChapterPagerText", ViewModel.ChapterPagerText);
            __builder.CloseComponent();
            // The content block appears when there is rich content, a content area, or both; when
            // there is content but no area, the inner ContentArea check below drops just that
            // component.
            if (ViewModel.Content.HasValue || ViewModel.ContentArea != null)
            {
                __builder.OpenElement(13, "div");
                __builder.AddAttribute(14, "class", "articlepage__content fullwidth-box share-content");
                __builder.OpenElement(15, "div");
                __builder.AddAttribute(16, "class", "container-xxl");
                __builder.OpenElement(17, "div");
                __builder.AddAttribute(18, "class", "row justify-content-lg-center");
                __builder.OpenElement(19, "div");
                __builder.AddAttribute(20, "class", "col-12 col-lg-8");
                __builder.OpenElement(21, "h1");
                // Header is cast to MarkupString, so it is inserted as raw HTML rather than
                // encoded as text.
                __builder.AddContent(22, (MarkupString)ViewModel.Header);
                __builder.CloseElement();
                __builder.AddMarkupContent(23, "\n\n                            ");
                __builder.OpenComponent<XHtmlStringComponent>(24);
                __builder.AddAttribute(25, "ViewModel", (object)ViewModel.Content);
                __builder.CloseComponent();
                __builder.AddMarkupContent(26, "\n                            ");
                __builder.OpenComponent<ShareModal>(27);
                __builder.CloseComponent();
                if (ViewModel.ContentArea != null)
                {
                    __builder.OpenComponent<ContentArea>(28);
                    __builder.AddAttribute(29, "ChildCssClass", "col-12");
                    __builder.AddAttribute(30, "WrapperCssClass", "row row--margin");
                    __builder.AddAttribute(31, "Model", (object)ViewModel.ContentArea);
                    __builder.CloseComponent();
                }
                // Closes the column, row, container and outer content div, innermost first,
                // matching the four OpenElement calls above.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // The chapter strip is hidden only when the collection is null; an empty collection
            // still renders the heading and an empty ChapterPuffs.
            if (ViewModel.DigitalFolderChapterPages != null)
            {
                __builder.OpenElement(32, "div");
                __builder.AddAttribute(33, "class", "fullwidth-box d-flex justify-content-center chapters " + BgColor);
                __builder.OpenElement(34, "div");
                __builder.AddAttribute(35, "class", "container-xxl");
                __builder.OpenElement(36, "div");
                __builder.AddAttribute(37, "class", "row");
                __builder.OpenElement(38, "div");
                __builder.AddAttribute(39, "class", "col-12 header");
                __builder.OpenElement(40, "h3");
                __builder.AddContent(41, ViewModel.ChaptersHeader);
                __builder.CloseElement();
                // These close the header column and its row, so ChapterPuffs is placed directly
                // inside the container, next to that row rather than inside it.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(42, "\n                    ");
                __builder.OpenComponent<ChapterPuffs>(43);
                __builder.AddAttribute(44, "ChapterPages", (object)ViewModel.DigitalFolderChapterPages);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // Closes the main element opened at the top, after both optional sections.
            __builder.CloseElement();
        }
    }
}

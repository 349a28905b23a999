/*
 * Renders the page from the ViewModel of DigitalFolderStartPageBase and renders nothing while that
 * is null. The main element joins the base's chat class and cookie class into its class list, then
 * stacks a breadcrumb band, a gray header band, a content band and, when chapter pages are set, a
 * band of chapter puffs. Title is written as raw markup, while the ingress and content header are
 * written as encoded text, and XHtmlStringComponent renders the rich content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.DigitalFolder;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Pages;

/// <summary>
/// Start page of a digital brochure: its title and ingress, its content and the chapters as puffs.
/// </summary>
public class DigitalFolderStartPage : DigitalFolderStartPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no view model not even the main element is emitted.
        if (ViewModel == null)
        {
            return;
        }

        builder.OpenElement(0, "main");
        // The parts are joined with single spaces; an empty chat class leaves a double space,
        // which browsers ignore in a class list.
        builder.AddAttribute(1, "class", "digitalfolderstartpage " + GetChatClass() + " " + CookieClass);
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl breadcrumbsholder");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12");
        builder.OpenComponent<Breadcrumbs>(8);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "articlepage__header fullwidth-box bg-gray");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "container-xxl");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "row");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-12 col-lg-8");
        builder.OpenElement(17, "h1");
        // The MarkupString cast writes Title without encoding, so tags in it render as html; the
        // ingress below is encoded as text.
        builder.AddContent(18, (MarkupString)ViewModel.Title);
        builder.CloseElement();
        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "text-lg");
        builder.AddContent(21, ViewModel.Ingress);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "articlepage__content fullwidth-box share-content");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "container-xxl");
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "row justify-content-lg-center");
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "col-12 col-lg-8");
        // The h2 appears only for a non-empty ContentHeader; the content renders with or without
        // it.
        if (!string.IsNullOrEmpty(ViewModel.ContentHeader))
        {
            builder.OpenElement(30, "h2");
            builder.AddContent(31, ViewModel.ContentHeader);
            builder.CloseElement();
        }
        // A null Content leaves the column empty, but the content band is still rendered.
        if (ViewModel.Content != null)
        {
            builder.OpenComponent<XHtmlStringComponent>(32);
            builder.AddAttribute(33, "ViewModel", ViewModel.Content);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Only a null list leaves out the band; an empty list still renders the band and an empty
        // ChapterPuffs.
        if (ViewModel.DigitalFolderChapterPages != null)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "fullwidth-box chapters");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "container-xxl");
            builder.OpenComponent<ChapterPuffs>(38);
            builder.AddAttribute(39, "ChapterPages", ViewModel.DigitalFolderChapterPages);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes main; each band above is fully closed before the next one opens.
        builder.CloseElement();
    }
}

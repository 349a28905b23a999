/*
 * Builds the newspaper cover page render tree from ViewModel: breadcrumbs, a jumbotron for the
 * cover, an optional title, a collapsible list of issue numbers, then a two-column grid of article
 * blocks. It renders nothing while ViewModel is null. The left-column article area is placed by
 * two MediaQuery components that share one media string with opposite branches. At 992px and wider
 * it appears in the left column under the cover image. Below that width it appears in the right
 * column between the upper and lower areas, so only one copy renders at a time.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Galtenix.Web.Client.Components.Newspaper;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Newspaper;

namespace Galtenix.Web.Client.Pages;

[PageViewModelActivation(GaltenixAppPageIds.NewspaperCoverPage)]
public class NewspaperCoverPage : NewspaperCoverPageBase
{
    /// <summary>
    /// This width equals Bootstrap's lg breakpoint, so the MediaQuery switch happens where the
    /// col-lg-4/col-lg-8 split starts. Both MediaQuery pairs read this one constant, which keeps
    /// their Matched and Unmatched branches complementary.
    /// </summary>
    private const string LargeScreenMedia = "(min-width: 992px)";

    /// <summary>
    /// Each builder call has its own fixed sequence number, and the numbers rise through the
    /// method. Blazor's diff uses them to match nodes between renders, so added calls need new
    /// numbers rather than reused or reordered ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning before any element is opened leaves an empty render and keeps the ViewModel
        // accesses below from running on null.
        if (ViewModel == null)
        {
            return;
        }

        builder.OpenElement(0, "main");
        builder.AddAttribute(1, "class", "newspapercoverpage");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12");
        builder.OpenComponent<Breadcrumbs>(8);
        builder.AddAttribute(9, "Class", "breadcrumb-over");
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(10, "\n\n        ");
        builder.OpenComponent<NewspaperJumbotron>(11);
        builder.AddAttribute(12, "NewspaperCover", ViewModel.NewspaperCover);
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(ViewModel.Title))
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "container-xxl");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "row");
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "col-12");
            builder.OpenElement(19, "h2");
            // The cast to MarkupString inserts Title as raw HTML instead of encoded text, so any
            // tags it contains become real elements.
            builder.AddContent(20, (MarkupString)ViewModel.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The list shows only for more than one issue number. A null list makes the
        // null-conditional Count null and the comparison false, and a count of 1 is also false, so
        // the toggle appears from 2 upward.
        if (ViewModel.NewspaperCover != null && ViewModel.NewspaperCover.NewspaperNumbers?.Count > 1)
        {
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "container-xxl");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "numbers");

            builder.OpenElement(25, "a");
            builder.AddAttribute(26, "class", "large");
            // The href, aria-controls and the id set on the collapsible div below must stay the
            // same string for the Bootstrap collapse toggle to find its target.
            builder.AddAttribute(27, "href", "#NewsPaperNumbers");
            builder.AddAttribute(28, "data-bs-toggle", "collapse");
            builder.AddAttribute(29, "role", "button");
            builder.AddAttribute(30, "aria-expanded", "false");
            builder.AddAttribute(31, "aria-controls", "NewsPaperNumbers");
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "toggletext");
            builder.AddContent(34, ViewModel.NewspaperCover.NumbersHeader);
            builder.AddMarkupContent(35, " <i class=\"icon-arrow-down\"></i>");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(36, "\n                    ");
            builder.OpenElement(37, "div");
            // The collapse class keeps the list hidden until the link opens it, which matches
            // aria-expanded being false on the link.
            builder.AddAttribute(38, "class", "expandable-list__content numbers__content collapse");
            builder.AddAttribute(39, "id", "NewsPaperNumbers");
            builder.OpenComponent<NewspaperNumberPuffs>(40);
            builder.AddAttribute(41, "Numbers", ViewModel.NewspaperCover.NewspaperNumbers);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "container-xxl");
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "row");

        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "col-12 col-lg-4 left-column");
        if (ViewModel.CoverImage != null)
        {
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "row");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "col-12");
            builder.OpenComponent<Image>(52);
            builder.AddAttribute(53, "Img", ViewModel.CoverImage);
            builder.AddAttribute(54, "ImageClass", "coverimage");
            builder.AddAttribute(55, "LazyLoading", false);
            builder.AddAttribute(56, "Width", "450");
            builder.AddAttribute(57, "Height", "606");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
        if (ViewModel.LeftColumnContentArea != null)
        {
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "row");
            // Matched renders the left-column blocks only at 992px and wider. Unmatched is an
            // empty fragment, so narrow screens get nothing here and instead see the copy rendered
            // inside the right column.
            builder.OpenComponent<MediaQuery>(60);
            builder.AddAttribute(61, "Media", LargeScreenMedia);
            builder.AddAttribute(62, "Matched", (RenderFragment)(inner =>
            {
                inner.OpenComponent<NewspaperArticleBlocks>(63);
                inner.AddAttribute(64, "ArticleBlocks", (IEnumerable<NewspaperArticleViewModel>)ViewModel.LeftColumnContentArea);
                inner.AddAttribute(65, "LeftColumn", true);
                inner.CloseComponent();
            }));
            builder.AddAttribute(66, "Unmatched", (RenderFragment)(inner => { }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(67, "\n                ");
        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "col-12 col-lg-8 right-column");
        if (ViewModel.RightColumnContentArea != null)
        {
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "row upper");
            builder.OpenComponent<NewspaperArticleBlocks>(72);
            builder.AddAttribute(73, "ArticleBlocks", (IEnumerable<NewspaperArticleViewModel>)ViewModel.RightColumnContentArea);
            builder.AddAttribute(74, "RightColumn", true);
            builder.CloseComponent();
            builder.CloseElement();
        }
        // This is a second placement of the same left-column blocks with the branches reversed. It
        // renders only below 992px, between the upper and lower right-column rows, so narrow
        // screens stack upper, left, then lower content.
        if (ViewModel.LeftColumnContentArea != null)
        {
            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "row");
            builder.OpenComponent<MediaQuery>(77);
            builder.AddAttribute(78, "Media", LargeScreenMedia);
            builder.AddAttribute(79, "Matched", (RenderFragment)(inner => { }));
            builder.AddAttribute(80, "Unmatched", (RenderFragment)(inner =>
            {
                inner.OpenComponent<NewspaperArticleBlocks>(81);
                inner.AddAttribute(82, "ArticleBlocks", (IEnumerable<NewspaperArticleViewModel>)ViewModel.LeftColumnContentArea);
                inner.AddAttribute(83, "LeftColumn", true);
                inner.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        // ShareModal sits inside the lower row, so it is rendered only when
        // RightColumnDownContentArea is non-null.
        if (ViewModel.RightColumnDownContentArea != null)
        {
            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "row lower");
            builder.OpenComponent<NewspaperArticleBlocks>(86);
            builder.AddAttribute(87, "ArticleBlocks", (IEnumerable<NewspaperArticleViewModel>)ViewModel.RightColumnDownContentArea);
            builder.AddAttribute(88, "RightColumn2", true);
            builder.CloseComponent();
            builder.AddMarkupContent(89, "\n                            ");
            builder.OpenComponent<ShareModal>(90);
            builder.CloseComponent();
            builder.CloseElement();
        }
        // This closes the right column. The next three calls close the row, the container-xxl div
        // and main, in reverse of their opening order.
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}

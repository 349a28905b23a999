/*
 * Builds an overview or landing page from the ViewModel held by OverviewPageBase, writing elements
 * straight into the RenderTreeBuilder on each render. When the model carries an AuthModel, only
 * the customer login component is shown. Otherwise the page gets breadcrumbs and then a jumbotron.
 * Its left column holds the title and text. Its right side holds the jumbotron block, quick links,
 * current topics and a top block area. Optional upper, page-links and main content areas follow.
 * The _landingPage flag changes classes and where quick links appear, and the base members
 * GetChatClass, CookieClass, GetJumbotronClass and HasVideo shape the output. Sequence numbers are
 * fixed per source position, so Blazor's diffing can match frames between renders.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages;

public class OverviewPage : OverviewPageBase
{
    /// <summary>
    /// Reads ViewModel afresh on every render, so a changed model only shows up when the component
    /// renders again.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // While ViewModel is null nothing is emitted at all, not even the main element.
        if (ViewModel is not null)
        {
            if (ViewModel.AuthModel is not null)
            {
                // A present AuthModel takes priority over all page content. The login form gets
                // that model and the page Id, and nothing else of the page is built.
                __builder.OpenComponent<Components.Shared.CustomerLogin>(0);
                __builder.AddAttribute(1, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Pages.AuthModel>(ViewModel.AuthModel));
                __builder.AddAttribute(2, "Page", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Id));
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenElement(3, "main");
                // Example: a landing page whose chat class is "chat" and cookie class is "c1" gets
                // "overviewpage landingpage chat c1". A non-landing page gets a doubled space
                // where "landingpage" would be, which the class attribute ignores.
                __builder.AddAttribute(4, "class", "overviewpage " + (ViewModel._landingPage ? "landingpage" : "") + " " + GetChatClass() + " " + CookieClass);

                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "container-xxl");
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "class", "row");
                __builder.OpenElement(9, "div");
                __builder.AddAttribute(10, "class", "col-12");
                // The breadcrumbs sit in their own container above the jumbotron, not inside it.
                __builder.OpenComponent<Components.Shared.Breadcrumbs>(11);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();


                if (ViewModel is not null)
                {
                    __builder.OpenElement(12, "div");
                    // The jumbotron always carries "jumbotron newdesign", followed by whatever
                    // GetJumbotronClass returns.
                    __builder.AddAttribute(13, "class", "jumbotron newdesign " + GetJumbotronClass());

                    // Start new jumbotron..
                    __builder.OpenElement(14, "div");
                    __builder.AddAttribute(15, "class", "container-xxl");
                    __builder.OpenElement(16, "div");
                    __builder.AddAttribute(17, "class", "row");
                    __builder.OpenElement(18, "div");
                    __builder.AddAttribute(19, "class", "col-12 col-lg-4 column left-column");

                    __builder.OpenElement(20, "div");
                    __builder.AddAttribute(21, "class", "jumbotron__text ");
                    __builder.OpenElement(22, "h1");
                    // The title is cast to MarkupString, so HTML in it is rendered as tags rather
                    // than shown as escaped text.
                    __builder.AddContent(23, (MarkupString)ViewModel.JumbotronBlock.Title);
                    __builder.CloseElement();


                    // The text div is added only when Text's string form is non-empty, so no empty
                    // text-lg block appears when there is no body text.
                    if (!string.IsNullOrEmpty(ViewModel.JumbotronBlock.Text.ToString()))
                    {
                        __builder.OpenElement(24, "div");
                        __builder.AddAttribute(25, "class", "text-lg");
                        __builder.AddContent(26, ViewModel.JumbotronBlock.Text);
                        __builder.CloseElement();
                    }

                    __builder.CloseElement(); // End jumbotron text..

                    // On landing pages a second quick-link box goes into the left column. Its
                    // d-none d-lg-block classes show it only from the lg breakpoint up. The
                    // right-column box gets d-lg-none on landing pages, so on a wide screen the
                    // links appear on the left and on a narrow one on the right, never both.
                    if (ViewModel._landingPage)
                    {
                        __builder.OpenElement(27, "div");
                        __builder.AddAttribute(28, "class", "bg-block " + ViewModel.QuickLinkBackgroundColor + " d-none d-lg-block");
                        __builder.OpenElement(29, "div");
                        __builder.AddAttribute(30, "class", "row");
                        __builder.OpenElement(31, "div");
                        __builder.AddAttribute(32, "class", "quicklink-icons");
                        __builder.OpenElement(33, "h2");
                        __builder.AddAttribute(34, "class", "text-lg");
                        __builder.AddContent(35, ViewModel.QuickLinkHeader);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(36, "\n                                            ");

                        __builder.OpenElement(37, "div");
                        __builder.AddAttribute(38, "class", "row");
                        // Each quick link gets a col-xl-6 cell, so from xl up they pair two per
                        // row. Example: five links give rows of 2, 2 and 1. The sequence numbers
                        // inside the loop repeat for every item, which is how Blazor expects loops
                        // to be written.
                        if (ViewModel.QuickLinkArea is not null)
                        foreach (var l in ViewModel.QuickLinkArea)
                        {
                            __builder.OpenElement(39, "div");
                            __builder.AddAttribute(40, "class", "col-xl-6");
                            __builder.OpenComponent<Components.Blocks.IconQuickLinkBlock>(41);
                            __builder.AddAttribute(42, "SimpleViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.IconQuickLinkViewModel>(l));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();


                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    __builder.CloseElement(); // Jumbotron left column..
                    __builder.AddMarkupContent(43, "\n\n\n                        ");

                    __builder.OpenElement(44, "div");
                    __builder.AddAttribute(45, "class", "col-12 col-lg-8 column");
                    __builder.OpenElement(46, "div");
                    __builder.AddAttribute(47, "class", "row");

                    __builder.OpenElement(48, "div");
                    __builder.AddAttribute(49, "class", "col-12 col-lg-9");
                    __builder.OpenComponent<Components.Blocks.JumbotronBlock>(50);
                    // NewDesign is always true here. Only PageType varies between landing and
                    // inner pages.
                    __builder.AddAttribute(51, "NewDesign", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                    __builder.AddAttribute(52, "ViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.JumbotronBlockViewModel>(this.ViewModel.JumbotronBlock));
                    // Landing pages render the block as Startpage and every other page as
                    // InnerPages.
                    __builder.AddAttribute(53, "PageType", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Client.Components.Blocks.JumbotronBlockBase.DesignType>((ViewModel._landingPage ? Components.Blocks.JumbotronBlockBase.DesignType.StartPage : Components.Blocks.JumbotronBlockBase.DesignType.InnerPages)));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(54, "\n                                ");
                    __builder.OpenElement(55, "div");
                    __builder.AddAttribute(56, "class", "col-12 col-lg-3 right-column");
                    // The box is skipped when QuickLinkArea is null or has no items. On inner
                    // pages this box is then the only place the quick links appear.
                    if (ViewModel.QuickLinkArea is not null && ViewModel.QuickLinkArea.Any())
                    {
                        __builder.OpenElement(57, "div");
                        // The class list combines the landing-page hiding class, the configured
                        // background colour, and hasactualsubjects when current topics will follow
                        // below. Example: an inner page with colour "blue" and two topics gets
                        // "bg-block  blue hasactualsubjects".
                        __builder.AddAttribute(58, "class", "bg-block " + (ViewModel._landingPage ? "d-lg-none" : "") + " " + ViewModel.QuickLinkBackgroundColor + " " + (ViewModel.ActualSubjects is not null && ViewModel.ActualSubjects.Any() ? "hasactualsubjects" : ""));
                        __builder.OpenElement(59, "div");
                        __builder.AddAttribute(60, "class", "row");
                        __builder.OpenElement(61, "div");
                        __builder.AddAttribute(62, "class", "quicklink-icons");
                        __builder.OpenElement(63, "h2");
                        __builder.AddAttribute(64, "class", "text-lg");
                        __builder.AddContent(65, ViewModel.QuickLinkHeader);
                        __builder.CloseElement();
                        
                        // Unlike the left-column copy, these links are emitted directly under the
                        // heading, with no col-xl-6 wrapper per item.
                        foreach (var l in ViewModel.QuickLinkArea)
                        {
                            __builder.OpenComponent<Components.Blocks.IconQuickLinkBlock>(66);
                            __builder.AddAttribute(67, "SimpleViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.IconQuickLinkViewModel>(l));
                            __builder.CloseComponent();
                        }

                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // Current topics render in the right column under the quick links. The same
                    // null-and-Any test drives the hasactualsubjects class on the box above, so
                    // the two stay in step.
                    if (ViewModel.ActualSubjects is not null && ViewModel.ActualSubjects.Any())
                    {
                        __builder.OpenElement(68, "div");
                        __builder.AddAttribute(69, "class", "actualsubjects");

                        foreach (var alink in ViewModel.ActualSubjects)
                        {
                            __builder.OpenElement(70, "div");
                            __builder.AddAttribute(71, "class", "actualsubject");


                            __builder.OpenElement(72, "div");
                            __builder.AddAttribute(73, "class", "actualsubject__content");

                            __builder.OpenElement(74, "a");
                            __builder.AddAttribute(75, "class", "arrow-link");
                            // The topic's Url is used as the link target exactly as given.
                            __builder.AddAttribute(76, "href", alink.Url);

                            __builder.OpenElement(77, "span");
                            __builder.AddAttribute(78, "class", "arrow-link__text");
                            // The arrow icon is static markup placed before the name inside the
                            // link text.
                            __builder.AddMarkupContent(79, "<span class=\"icon-arrow-dash-right\"></span>\n                                                                ");
                            __builder.OpenElement(80, "span");
                            __builder.AddAttribute(81, "class", "text-lg");
                            // The topic name is cast to MarkupString, so any HTML in it is
                            // rendered as tags.
                            __builder.AddContent(82, (MarkupString)alink.Name);
                            __builder.CloseElement();


                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(83, "\n\n                                                        ");



                            __builder.OpenElement(84, "p");
                            // The topic text goes in a paragraph outside the anchor, so only the
                            // arrow and name are clickable.
                            __builder.AddContent(85, alink.Text);
                            __builder.CloseElement();


                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        __builder.CloseElement();
                    }


                    __builder.CloseElement(); // End right column..



                    // When HasVideo() is true, the top area becomes a row. The jumbotron search
                    // shows only from lg up, in half the width, beside the first top block, and
                    // any further blocks go below it. Otherwise all top blocks go into a single
                    // ContentArea.
                    if (HasVideo())
                    {
                        __builder.OpenElement(86, "div");
                        __builder.AddAttribute(87, "class", "topblockarea col-12");
                        __builder.OpenElement(88, "div");
                        __builder.AddAttribute(89, "class", "row");
                        __builder.OpenElement(90, "div");
                        __builder.AddAttribute(91, "class", "d-none d-lg-block col-lg-6");
                        __builder.OpenElement(92, "div");
                        __builder.AddAttribute(93, "class", "jumbotron__info");
                        // The search takes its facet, facet id and common search terms from the
                        // jumbotron block. It is drawn with a border and the fixed Id "Search".
                        __builder.OpenComponent<Components.Widgets.Search.JumbotronSearch>(94);
                        __builder.AddAttribute(95, "SearchFacet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.JumbotronBlock.SearchFacet));
                        __builder.AddAttribute(96, "CommonSearchTerms", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.SimpleLinkViewModel>>(ViewModel.JumbotronBlock.CommonSearchTerms));
                        __builder.AddAttribute(97, "SearchBorder", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                        __builder.AddAttribute(98, "SearchFacetId", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.JumbotronBlock.SearchFacetId));
                        __builder.AddAttribute(99, "Id", "Search");
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        // Only the first top block is placed beside the search. Take(1) leaves the
                        // rest for the area below.
                        if (ViewModel.TopBlockArea is not null && ViewModel.TopBlockArea.Any())
                        {
                            __builder.OpenElement(100, "div");
                            __builder.AddAttribute(101, "class", "col-lg-6");
                            __builder.OpenComponent<Components.ContentArea>(102);
                            __builder.AddAttribute(103, "ChildCssClass", "col-12 col-lg-6");
                            __builder.AddAttribute(104, "WrapperCssClass", "row");
                            __builder.AddAttribute(105, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.TopBlockArea.Take(1)));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        // Example: with three top blocks, block one sits beside the search and
                        // blocks two and three are rendered below, each col-lg-6. With one block,
                        // nothing is rendered here.
                        if (ViewModel.TopBlockArea is not null && ViewModel.TopBlockArea.Count() > 1)
                        {
                            __builder.OpenComponent<Components.ContentArea>(106);
                            __builder.AddAttribute(107, "ChildCssClass", "col-12 col-lg-6");
                            __builder.AddAttribute(108, "WrapperCssClass", "row");
                            __builder.AddAttribute(109, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.TopBlockArea.Skip(1)));
                            __builder.CloseComponent();
                        }
                        __builder.CloseElement();
                    }
                    else
                    {
                        // Without the search row, every top block is passed to one ContentArea.
                        // The empty ChildCssClass leaves each block's width to the ContentArea and
                        // the blocks themselves.
                        if (ViewModel.TopBlockArea is not null && ViewModel.TopBlockArea.Any())
                        {
                            __builder.OpenElement(110, "div");
                            __builder.AddAttribute(111, "class", "topblockarea col-12");
                            __builder.OpenComponent<Components.ContentArea>(112);
                            __builder.AddAttribute(113, "ChildCssClass", "");
                            __builder.AddAttribute(114, "WrapperCssClass", "row");
                            __builder.AddAttribute(115, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.TopBlockArea));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                    }

                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();


                    __builder.CloseElement(); // End jumbotron..




                    // The full-width band with the upper blocks and the share modal appears only
                    // when UpperContentArea.IsNullOrEmpty() is false.
                    if (!ViewModel.UpperContentArea.IsNullOrEmpty())
                    {
                        __builder.OpenElement(116, "div");
                        // When no background colour is configured, the band gets "no-bg-color" in
                        // its place.
                        __builder.AddAttribute(117, "class", "fullwidth-box share-content d-flex justify-content-center " + (String.IsNullOrEmpty(ViewModel.UpperContentBackgroundColor) ? "no-bg-color" : ViewModel.UpperContentBackgroundColor));
                        __builder.OpenElement(118, "div");
                        __builder.AddAttribute(119, "class", "container-xxl");
                        __builder.OpenElement(120, "div");
                        __builder.AddAttribute(121, "class", "row");
                        __builder.OpenElement(122, "div");
                        __builder.AddAttribute(123, "class", "col-12");
                        __builder.OpenComponent<Components.ContentArea>(124);
                        // Upper blocks get col-12 col-md-4 cells, so from md up they lay out three
                        // per row.
                        __builder.AddAttribute(125, "ChildCssClass", "col-12 col-md-4");
                        __builder.AddAttribute(126, "WrapperCssClass", "row");
                        __builder.AddAttribute(127, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.UpperContentArea));
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(128, "\n                                ");
                        // The ShareModal is placed only inside this upper band. It is absent
                        // whenever the upper area is not rendered.
                        __builder.OpenComponent<Components.Shared.ShareModal>(129);
                        __builder.CloseComponent();
                        __builder.CloseElement(); // End COL..
                        __builder.CloseElement(); // End row..
                        __builder.CloseElement(); // End container..
                        __builder.CloseElement(); // End fullwidth..
                    }


                    // If we have page links, render the contents block area
                    if (!ViewModel.PageLinksContentArea.IsNullOrEmpty())
                    {
                        __builder.OpenElement(130, "div");
                        __builder.AddAttribute(131, "class", "contentpagebottomarea");
                        // The page-links area comes before the main content area. The order of
                        // these two blocks sets their order on the page.
                        __builder.OpenComponent<Components.Content.ContentBlockArea>(132);
                        __builder.AddAttribute(133, "BgColor", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.PageLinksBackgroundColor));
                        __builder.AddAttribute(134, "SlideInMobile", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(ViewModel.LowerContentAreaSlideInMobile));
                        __builder.AddAttribute(135, "LowerContentArea", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.PageLinksContentArea));
                        // AddShare is true exactly when the upper area, which carries its own
                        // ShareModal, is empty. The share option is then requested from this area
                        // instead.
                        __builder.AddAttribute(136, "AddShare", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ViewModel.UpperContentArea.IsNullOrEmpty()));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }


                    // If we have content render the block area..
                    if (!ViewModel.MainContentArea.IsNullOrEmpty())
                    {
                        // The main content uses the same ContentBlockArea component and
                        // LowerContentArea parameter as the page links, but with its own
                        // background colour and mobile slide-in setting. AddShare is not passed.
                        __builder.OpenComponent<Components.Content.ContentBlockArea>(137);
                        __builder.AddAttribute(138, "BgColor", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.MainContentBackgroundColor));
                        __builder.AddAttribute(139, "SlideInMobile", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(ViewModel.MainContentAreaSlideInMobile));
                        __builder.AddAttribute(140, "LowerContentArea", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.MainContentArea));
                        __builder.CloseComponent();
                    }
                }

                // Closes the main element opened at the start of this branch.
                __builder.CloseElement();
            }
        }
    }
}

/*
 * Renders the recycling guide start page as a hand-built Blazor render tree. ShowCart chooses
 * between two exclusive bodies inside one main element: the MySortingCart view on its own, or the
 * full page. The full page has breadcrumbs, a jumbotron holding the title, MySorting and an
 * optional image, then a search box with clickable common queries, then the content with a share
 * modal, and finally the bottom block area. Both MySortingCart and MySorting receive the same
 * SetShowCart callback. Search input submits and query buttons both go through DoSearch.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.RecyclingGuide;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Pages
{

    public class RecyclingGuidePage : RecyclingGuidePageBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With no ViewModel yet, the tree stays empty.
            if (ViewModel == null)
            {
                return;
            }

            builder.OpenElement(0, "main");
            // The cartshowed class is added only while the cart is shown. Otherwise the
            // concatenation leaves just the base class name plus a space.
            builder.AddAttribute(1, "class", "recyclingguidepage " + (ShowCart ? "cartshowed" : ""));

            if (ShowCart)
            {
                builder.OpenComponent<MySortingCart>(2);
                builder.AddAttribute(3, "MySortingValues", ViewModel.MySortingValues);
                // The callback is created with this component as its receiver. When the child
                // invokes it with a bool, SetShowCart runs and this component re-renders, choosing
                // its branch from the current ShowCart.
                builder.AddAttribute(4, "ShowCart", EventCallback.Factory.Create<bool>(this, new Action<bool>(SetShowCart)));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "container-xxl");
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "row");
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "col-12");
                // Unlike the press release page, Breadcrumbs gets no DynamicNode here.
                builder.OpenComponent<Breadcrumbs>(11);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(12, "div");
                // BackgroundColor is appended as a class name. If it is null, string concatenation
                // treats it as empty and only "fullwidth-box jumbotron " remains.
                builder.AddAttribute(13, "class", "fullwidth-box jumbotron " + ViewModel.BackgroundColor);
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "container-xxl");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "row d-flex justify-content-center");
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "col-12 col-lg-10");
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "row d-flex justify-content-center");

                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "col-12 col-lg-7");
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "jumbotron__content");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "jumbotron__content__inner");
                builder.OpenElement(28, "h1");
                // Title goes in as raw HTML through MarkupString, so markup inside it is rendered
                // rather than shown as text.
                builder.AddContent(29, (MarkupString)ViewModel.Title);
                builder.CloseElement();
                builder.AddMarkupContent(30, "\n                                            ");
                builder.OpenComponent<MySorting>(31);
                builder.AddAttribute(32, "HideWhenEmpty", false);
                builder.AddAttribute(33, "ShowCart", EventCallback.Factory.Create<bool>(this, new Action<bool>(SetShowCart)));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(34, "\n\n                                ");

                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "col-12 col-lg-5");
                // The col-lg-5 element is emitted even when IVImage is null and is then left
                // empty. d-print-none keeps the image out of printed output.
                if (ViewModel.IVImage != null)
                {
                    builder.OpenElement(37, "div");
                    builder.AddAttribute(38, "class", "jumbotron__image d-print-none");
                    builder.OpenElement(39, "div");
                    builder.AddAttribute(40, "class", "media-block__container");
                    builder.OpenElement(41, "div");
                    builder.AddAttribute(42, "class", "media-block__inner");
                    builder.OpenComponent<Image>(43);
                    builder.AddAttribute(44, "Img", ViewModel.IVImage);
                    builder.AddAttribute(45, "Width", "900");
                    builder.AddAttribute(46, "Height", "600");
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                // This closes the col-lg-5 column. The five closes after it end the inner row, the
                // col-lg-10 column, the outer row, the container and the jumbotron, mirroring the
                // opens at 259–268.
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(47, "\n            ");

                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "container-xxl textcontentarea searchbox");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "row d-flex justify-content-center");
                builder.OpenElement(52, "div");
                builder.AddAttribute(53, "class", "col-12 col-lg-10 ");
                builder.OpenElement(54, "div");
                // SearchBackgroundColor becomes a class on the search box, in the same way as
                // BackgroundColor on the jumbotron.
                builder.AddAttribute(55, "class", "searchbox-content " + ViewModel.SearchBackgroundColor + " d-flex justify-content-center");
                builder.OpenElement(56, "div");
                builder.AddAttribute(57, "class", "row d-flex justify-content-center");
                builder.OpenElement(58, "div");
                builder.AddAttribute(59, "class", "col-12 col-lg-10 searchbox-inner");
                // Only null is checked, so an empty SearchTitle still produces an empty h2.
                if (ViewModel.SearchTitle != null)
                {
                    builder.OpenElement(60, "h2");
                    builder.AddContent(61, ViewModel.SearchTitle);
                    builder.CloseElement();
                }
                builder.OpenComponent<XHtmlStringComponent>(62);
                builder.AddAttribute(63, "ViewModel", ViewModel.SearchContent);
                builder.CloseComponent();
                builder.AddMarkupContent(64, "\n                                    ");
                builder.OpenElement(65, "div");
                builder.AddAttribute(66, "class", "search-container");
                builder.OpenComponent<RecyclingGuideSearchInput>(67);
                // Submitting the input calls DoSearch through a Func<string, Task>, so the
                // callback awaits the search before re-rendering. InitialQuery is passed as an
                // empty string on every render.
                builder.AddAttribute(68, "OnSubmit", EventCallback.Factory.Create<string>(this, new Func<string, Task>(DoSearch)));
                builder.AddAttribute(69, "PlaceHolder", ViewModel.SearchPlaceHolder);
                builder.AddAttribute(70, "InitialQuery", "");
                builder.CloseComponent();
                builder.CloseElement();
                // Each common query becomes a focusable, button-like anchor (role button, tabindex
                // 0) whose click runs DoSearch with that query text. The foreach variable is
                // captured separately for each iteration, so every button keeps its own text.
                // Numbers 71–76 are reused on each pass.
                if (ViewModel.CommonQueries != null && ViewModel.CommonQueries.Any())
                {
                    foreach (var query in ViewModel.CommonQueries)
                    {
                        builder.OpenElement(71, "a");
                        builder.AddAttribute(72, "role", "button");
                        builder.AddAttribute(73, "tabindex", "0");
                        builder.AddAttribute(74, "class", "btn btn--hover-border btn--small");
                        builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DoSearch(query)));
                        builder.AddContent(76, query);
                        builder.CloseElement();
                    }
                }
                // These six closes end the searchbox-inner column, the row, the searchbox-content
                // div, the col-lg-10 column, the outer row and the container, in that order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(77, "\n            ");

                builder.OpenElement(78, "div");
                builder.AddAttribute(79, "class", "fullwidth-box share-content");
                builder.OpenElement(80, "div");
                builder.AddAttribute(81, "class", "container-xxl");
                builder.OpenElement(82, "div");
                builder.AddAttribute(83, "class", "row d-lg-flex justify-content-lg-center");
                builder.OpenElement(84, "div");
                builder.AddAttribute(85, "class", "col-12 col-lg-8 content");
                // The main content is rendered through XHtmlStringComponent, with the share modal
                // placed in a wider column beside it.
                builder.OpenComponent<XHtmlStringComponent>(86);
                builder.AddAttribute(87, "ViewModel", ViewModel.Content);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(88, "\n                         ");
                builder.OpenElement(89, "div");
                builder.AddAttribute(90, "class", "col-12 col-lg-10");
                builder.OpenComponent<ShareModal>(91);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(92, "\n            ");

                // The bottom block area receives the whole ViewModel.
                builder.OpenComponent<LowerContentPageBottomBlockArea>(93);
                builder.AddAttribute(94, "ViewModel", ViewModel);
                builder.CloseComponent();
            }

            // This closes the main element opened at 235, and both branches end here.
            builder.CloseElement();
        }
    }
}

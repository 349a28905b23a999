/*
 * Renders a tab page as a Blazor render tree from ViewModel. When the model carries an AuthModel,
 * only a customer login is shown. Otherwise a main element holds tab navigation, breadcrumbs, an
 * optional title header, an optional two-column content section with a share modal, and a bottom
 * block area. Every builder call carries a fixed sequence number that render-tree diffing uses to
 * match frames between renders, so numbers must stay unique and increasing. Each OpenElement or
 * OpenComponent must be matched by its Close call in the same branch.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class TabPage : TabPageBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A null ViewModel renders nothing at all.
            if (ViewModel != null)
            {
                // An AuthModel replaces the whole page: only CustomerLogin is rendered, given the
                // model and the page Id.
                if (ViewModel.AuthModel != null)
                {
                    __builder.OpenComponent<CustomerLogin>(0);
                    __builder.AddAttribute(1, "Model", (object)RuntimeHelpers.TypeCheck<AuthModel>(ViewModel.AuthModel));
                    __builder.AddAttribute(2, "Page", RuntimeHelpers.TypeCheck<string>(ViewModel.Id));
                    __builder.CloseComponent();
                }
                else
                {
                    __builder.OpenElement(3, "main");
                    // The class list is the fixed articlepage tabpage pair plus whatever
                    // GetChatClass() and CookieClass return, each joined with a space even when
                    // empty.
                    __builder.AddAttribute(4, "class", (object)("articlepage tabpage " + GetChatClass() + " " + CookieClass));
                    __builder.OpenComponent<TabNav>(5);
                    __builder.AddAttribute(6, "TabLink", (object)RuntimeHelpers.TypeCheck<SimpleLinkItemViewModel>(ViewModel.TabLink));
                    __builder.CloseComponent();
                    // Whitespace markup entries keep the spacing between rendered elements and
                    // take sequence numbers like any other frame.
                    __builder.AddMarkupContent(7, "\n        ");
                    __builder.OpenElement(8, "div");
                    __builder.AddAttribute(9, "class", (object)"container-xxl");
                    __builder.OpenElement(10, "div");
                    __builder.AddAttribute(11, "class", (object)"row");
                    __builder.OpenElement(12, "div");
                    __builder.AddAttribute(13, "class", (object)"col-12");
                    __builder.OpenComponent<Breadcrumbs>(14);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    // The header box is shown when either Title or the string form of Ingress is
                    // non-empty, so an empty Title with a non-empty Ingress still gives an empty
                    // h1 above the ingress.
                    if (!string.IsNullOrEmpty(ViewModel.Title) || !string.IsNullOrEmpty(ViewModel.Ingress.ToString()))
                    {
                        __builder.OpenElement(15, "div");
                        __builder.AddAttribute(16, "class", (object)"articlepage__header fullwidth-box");
                        __builder.OpenElement(17, "div");
                        __builder.AddAttribute(18, "class", (object)"container-xxl");
                        __builder.OpenElement(19, "div");
                        __builder.AddAttribute(20, "class", (object)"row");
                        __builder.OpenElement(21, "div");
                        __builder.AddAttribute(22, "class", (object)"col-sm-9 col-md-9 col-lg-8 col-xl-6");
                        __builder.OpenElement(23, "h1");
                        // The cast to MarkupString inserts the Title as HTML markup rather than
                        // encoded text. LeftHeader and Header are handled the same way.
                        __builder.AddContent(24, (MarkupString)ViewModel.Title);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(25, "\n                            ");
                        __builder.OpenElement(26, "p");
                        __builder.AddAttribute(27, "class", (object)"text-lg");
                        __builder.AddContent(28, ViewModel.Ingress);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // The two-column section appears if any left or right content exists. Once it
                    // is shown, both columns render, including their XHtmlString and ContentArea
                    // components even when their model is empty.
                    if (!ViewModel.LeftColumnContentArea.IsNullOrEmpty() || ViewModel.LeftContent.HasValue || !string.IsNullOrEmpty(ViewModel.LeftHeader) || !string.IsNullOrEmpty(ViewModel.Header) || ViewModel.Content.HasValue)
                    {
                        __builder.OpenElement(29, "div");
                        __builder.AddAttribute(30, "class", (object)"fullwidth-box d-flex justify-content-center no-bg-color share-content");
                        __builder.OpenElement(31, "div");
                        __builder.AddAttribute(32, "class", (object)"container-xxl");
                        __builder.OpenElement(33, "div");
                        __builder.AddAttribute(34, "class", (object)"row");
                        __builder.OpenElement(35, "div");
                        // _leftColumnClass and _rightColumnClass are appended after the fixed
                        // column classes with a space, so an empty value leaves only the fixed
                        // widths.
                        __builder.AddAttribute(36, "class", (object)("col-12 col-md-5 " + ViewModel._leftColumnClass));
                        if (!string.IsNullOrEmpty(ViewModel.LeftHeader))
                        {
                            __builder.OpenElement(37, "h2");
                            __builder.AddContent(38, (MarkupString)ViewModel.LeftHeader);
                            __builder.CloseElement();
                        }
                        __builder.OpenComponent<XHtmlStringComponent>(39);
                        __builder.AddAttribute(40, "ViewModel", (object)RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.LeftContent));
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(41, "\n                            ");
                        __builder.OpenComponent<ContentArea>(42);
                        __builder.AddAttribute(43, "Model", (object)RuntimeHelpers.TypeCheck<IEnumerable<Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.LeftColumnContentArea));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(44, "\n                        ");
                        __builder.OpenElement(45, "div");
                        __builder.AddAttribute(46, "class", (object)("col-12 offset-lg-1 col-md-7 col-lg-6 column-right  " + ViewModel._rightColumnClass));
                        if (!string.IsNullOrEmpty(ViewModel.Header))
                        {
                            // Header becomes the h1 only when Title is empty. A non-empty Title
                            // already fills the h1 in the header box, so the Header drops to h2.
                            if (string.IsNullOrEmpty(ViewModel.Title))
                            {
                                __builder.OpenElement(47, "h1");
                                __builder.AddContent(48, (MarkupString)ViewModel.Header);
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(49, "h2");
                                __builder.AddContent(50, (MarkupString)ViewModel.Header);
                                __builder.CloseElement();
                            }
                        }
                        __builder.OpenComponent<XHtmlStringComponent>(51);
                        __builder.AddAttribute(52, "ViewModel", (object)RuntimeHelpers.TypeCheck<Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.Content));
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(53, "\n                            ");
                        // ShareModal is placed in the right column whenever this section is shown,
                        // and is absent when it is not.
                        __builder.OpenComponent<ShareModal>(54);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // The bottom block area is always rendered inside main and receives the whole
                    // view model through its LowerContentsPageBaseViewModel type.
                    __builder.OpenComponent<ContentPageBottomBlockArea>(55);
                    __builder.AddAttribute(56, "ViewModel", (object)RuntimeHelpers.TypeCheck<LowerContentsPageBaseViewModel>(ViewModel));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
            }
        }
    }
}

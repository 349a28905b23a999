/*
 * Renders a collection page, or, when the view model carries an AuthModel, only a CustomerLogin
 * component in its place. Otherwise it builds a main element holding breadcrumbs, a JumbotronBlock
 * in the collection-page design, an optional grid of the main content area with a share modal, and
 * the bottom block area.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages;

public class CollectionPage : CollectionPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a view model nothing is emitted.
        if (ViewModel is null)
        {
            return;
        }

        // The cast throws InvalidCastException unless the view model is a PageBaseViewModel.
        var pageViewModel = (PageBaseViewModel)ViewModel;
        // With an AuthModel, the login is all the page renders: the early return skips the main
        // element, the jumbotron and all content. The page Id is passed to the login.
        if (pageViewModel.AuthModel is not null)
        {
            builder.OpenComponent<CustomerLogin>(0);
            builder.AddAttribute(1, "Model", pageViewModel.AuthModel);
            builder.AddAttribute(2, "Page", pageViewModel.Id);
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(3, "main");
        builder.AddAttribute(4, "class", "collectionpage tabpage " + GetClass() + " " + GetChatClass() + " " + CookieClass);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "container-xxl");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "row");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "col-12");
        builder.OpenComponent<Breadcrumbs>(11);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(12, "\n\n        ");

        builder.OpenComponent<JumbotronBlock>(13);
        builder.AddAttribute(14, "ViewModel", ViewModel.JumbotronBlock);
        builder.AddAttribute(15, "PageType", JumbotronBlockBase.DesignType.CollectionPage);
        builder.CloseComponent();

        if (!IEnumerableExtensions.IsNullOrEmpty(ViewModel.MainContentArea))
        {
            // An empty or null MainContentBackgroundColor falls back to no-bg-color, so the
            // section always carries a background class.
            var backgroundClass = string.IsNullOrEmpty(ViewModel.MainContentBackgroundColor) ? "no-bg-color" : ViewModel.MainContentBackgroundColor;
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "fullwidth-box d-flex justify-content-center share-content maincontentarea " + backgroundClass);
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "container-xxl");
            builder.OpenComponent<ContentArea>(20);
            // Children are full width on small screens, two per row from md (6 of 12) and three
            // per row from lg (4 of 12).
            builder.AddAttribute(21, "ChildCssClass", "col-12 col-md-6 col-lg-4");
            builder.AddAttribute(22, "WrapperCssClass", "row");
            builder.AddAttribute(23, "Model", ViewModel.MainContentArea);
            builder.CloseComponent();
            builder.AddMarkupContent(24, "\n                    ");
            builder.OpenComponent<ShareModal>(25);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenComponent<LowerContentPageBottomBlockArea>(26);
        // This second cast throws InvalidCastException unless the view model is a
        // LowerContentPageBaseViewModel.
        builder.AddAttribute(27, "ViewModel", (LowerContentPageBaseViewModel)ViewModel);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

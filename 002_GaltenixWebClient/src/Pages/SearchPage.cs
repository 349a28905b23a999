/*
 * Renders the search page from the ViewModel and query of SearchPageBase, and renders nothing
 * while ViewModel is null. The heading band hosts SearchInput, which starts from CurrentQuery and
 * reports each submission to the base's DoSearch through an EventCallback. The Search widget below
 * receives only texts and content from the view model, with no query passed to it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets.Search;

namespace Galtenix.Web.Client.Pages;

/// <summary>
/// The site search: a heading band with the search field, then the hits, facets and paging of the
/// Search widget.
/// </summary>
public class SearchPage : SearchPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (ViewModel == null)
        {
            return;
        }

        builder.OpenElement(0, "main");
        // Same class composition as the other pages: the page class, then the base's chat class
        // and cookie class, separated by spaces.
        builder.AddAttribute(1, "class", "searchpage " + GetChatClass() + " " + CookieClass);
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
        builder.AddAttribute(10, "class", "fullwidth-box jumbotron bg-gray searchpage__header");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "container-xxl");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "row");
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-12 col-lg-8");
        builder.OpenElement(17, "h1");
        builder.AddContent(18, ViewModel.Header);
        builder.CloseElement();
        builder.OpenComponent<SearchInput>(19);
        builder.AddAttribute(20, "Id", "SearchInput");
        builder.AddAttribute(21, "InitialQuery", CurrentQuery);
        // The callback is created with this page as its receiver, so the page re-renders after
        // DoSearch completes.
        builder.AddAttribute(22, "OnSubmit", EventCallback.Factory.Create<string>(this, DoSearch));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Search>(23);
        builder.AddAttribute(24, "Header", ViewModel.ResultHeader);
        builder.AddAttribute(25, "Content", ViewModel.Content);
        // Attribute names are matched to Search's parameters by string at run time, so
        // FiltertHeader and FiltertHeaderMobile must match those parameter names exactly as
        // written.
        builder.AddAttribute(26, "FiltertHeader", ViewModel.FiltertHeader);
        builder.AddAttribute(27, "FiltertHeaderMobile", ViewModel.FiltertHeaderMobile);
        builder.AddAttribute(28, "ErrorText", ViewModel.ErrorText);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

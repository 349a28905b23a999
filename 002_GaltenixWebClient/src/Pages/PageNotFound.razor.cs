/*
 * Renders a fixed not-found page with a breadcrumb, an image, a message, a link to the start page
 * and a search box. Submitting the search calls DoSearch. DoSearch reads the global state to
 * choose the company or the regular search results page, then navigates there with the escaped
 * term as the query parameter. Only State and navManager are used by the code shown.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Pages;

public class PageNotFound : PageNotFoundBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "main");
        __builder.AddAttribute(1, "class", "articlepage");
        // The b- attributes are Blazor CSS isolation scope identifiers. This markup must keep them
        // to stay matched to its scoped stylesheet.
        __builder.AddMarkupContent(2, "<div class=\"container-xxl\"><div class=\"row\"><div class=\"col-12\"><nav aria-label=\"breadcrumb\" b-sgkd9xvfi7><ol class=\"breadcrumb\" b-sgkd9xvfi7><li class=\"breadcrumb-item\" b-sgkd9xvfi7><a href=\"/\" class=\"active\">Galtenix</a></li><li class=\"breadcrumb-item active\" aria-current=\"page\" b-sgkd9xvfi7>404</li></ol></nav></div></div></div>\n    ");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "articlepage__content top-content fullwidth-box");
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "container-xxl");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "class", "row");
        __builder.AddMarkupContent(9, "<div class=\"col-12 col-md-5\"><div><div><div class=\"media-block media-block__image\"><div class=\"media-block__container\"><div class=\"media-block__inner \"><img width=\"570\" height=\"322\" src=\"https://media.example//imagevault/publishedmedia/nix558fi3g6njrxh5p6i/Elsk-p.png\" alt class b-fqin08mai5></div></div></div></div></div></div>\n                ");
        __builder.OpenElement(10, "div");
        __builder.AddAttribute(11, "class", "col-12 offset-md-1 col-md-6 column-right");
        __builder.AddMarkupContent(12, "<h2>Hoppsan!</h2>");
        __builder.OpenElement(13, "div");
        __builder.AddAttribute(14, "class", "xhtml-component");
        __builder.AddMarkupContent(15, "<p>Den här sidan verkar ha försvunnit. Gå tillbaka till startsidan.</p>\n                        ");
        __builder.AddMarkupContent(16, "<p class=\"arrow-link large\"><a href=\"/\">Gå till startsidan</a></p>\n                        ");
        __builder.OpenComponent<Components.Widgets.Search.SearchInput>(17);
        // The callback is created with this component as receiver, so Blazor re-renders the page
        // after DoSearch runs.
        __builder.AddAttribute<string>(18, "OnSubmit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, DoSearch)));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(19, "<div class=\"contentpagebottomarea\"></div>");
        __builder.CloseElement();
    }

    [Inject]
    public GlobalStateContainerService State { get; set; } = default!;

    [Inject]
    private OfflineStateContainerService OfflineState { get; set; } = default!;

    [Inject]
    public IJSRuntime JS { get; set; } = default!;

    [Inject]
    private NavigationManager navManager { get; set; } = default!;

    /// <summary>
    /// Does nothing when the global ViewModel is not yet set, so a search submitted then is simply
    /// dropped. The term is escaped with Uri.EscapeDataString, and a null term becomes an empty
    /// query. Example: "price &amp; tax" on results page "/results" navigates to
    /// "/results?query=price%20%26%20tax", so the ampersand cannot split the query.
    /// </summary>
    private void DoSearch(string searchTerm)
    {
        if (State.ViewModel == null)
        {
            return;
        }
        var searchResultPage = State.ViewModel.IsCompanyActive ? State.ViewModel.ComapanySearchResultPage.Url : State.ViewModel.SearchResultPage.Url;

        navManager.NavigateTo($"{searchResultPage}?query={Uri.EscapeDataString(searchTerm ?? string.Empty)}");
    }
}

/*
 * Renders the search area of a jumbotron: a SearchInput and a row of common search term links, or
 * nothing when there are neither terms nor a facet. Submitting the input calls DoSearch. DoSearch
 * builds a query string from the term, the active section in the global state and, for narrower
 * facets, the facet id. It then navigates to the matching results page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components.Widgets.Search;

public class JumbotronSearch : Galtenix.Web.Client.Components.Blocks.JumbotronBlockBase
{
    [Inject]
    private NavigationManager navManager { get; set; }

    [Inject]
    public GlobalStateContainerService State { get; set; }

    [Inject]
    private OfflineStateContainerService OfflineState { get; set; }

    [Parameter]
    public string SearchFacet { get; set; }

    [Parameter]
    public string SearchFacetId { get; set; }

    [Parameter]
    public bool SearchBorder { get; set; }

    [Parameter]
    public string Id { get; set; }

    [Parameter]
    public IEnumerable<SimpleLinkViewModel> CommonSearchTerms { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        IEnumerable<SimpleLinkViewModel> commonSearchTerms = CommonSearchTerms;
        // The wrapper is drawn when either terms exist or a facet is set, and each part inside it
        // is then checked on its own.
        if (commonSearchTerms != null && commonSearchTerms.Any() || !string.IsNullOrEmpty(SearchFacet))
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "jumbotron__search " + (SearchBorder ? "border" : ""));
            // The input is left out while offline; a missing offline view model counts as online.
            if (!string.IsNullOrEmpty(SearchFacet) && !(OfflineState.ViewModel?.Offline ?? false))
            {
                __builder.OpenComponent<SearchInput>(2);
                __builder.AddAttribute(3, "Id", RuntimeHelpers.TypeCheck(Id));
                // The text the input submits is handed straight to DoSearch as the search term.
                __builder.AddAttribute<string>(4, "OnSubmit", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<string>(this, new Action<string>(DoSearch))));
                __builder.CloseComponent();
            }
            IEnumerable<SimpleLinkViewModel> commonSearchTerms2 = CommonSearchTerms;
            if (commonSearchTerms2 != null && commonSearchTerms2.Any())
            {
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "jumbotron__searchterms");
                foreach (SimpleLinkViewModel commonSearchTerm in CommonSearchTerms)
                {
                    __builder.OpenElement(7, "a");
                    // Each term is a plain link to its own Url, not a new search through DoSearch.
                    __builder.AddAttribute(8, "href", commonSearchTerm.Url);
                    __builder.AddAttribute(9, "role", "button");
                    __builder.AddAttribute(10, "tabindex", "0");
                    __builder.AddAttribute(11, "class", "arrow-link btn btn--arrow");
                    __builder.OpenElement(12, "span");
                    __builder.AddAttribute(13, "class", "arrow-link__text");
                    __builder.AddMarkupContent(14, "<span class=\"icon-arrow-dash-right\"></span>\n                                ");
                    __builder.AddContent(15, commonSearchTerm.Name);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }

    private void DoSearch(string searchTerm)
    {
        // Without global state there is no results page to go to, so the search is dropped.
        if (State.ViewModel == null)
        {
            return;
        }
        // The company flag picks both the results page and the section value, so the two always
        // agree.
        string searchPageUrl = (State.ViewModel.IsCompanyActive ? State.ViewModel.ComapanySearchResultPage.Url : State.ViewModel.SearchResultPage.Url);
        string section = (State.ViewModel.IsCompanyActive ? "Företag" : "Privat");
        // Facets named after a section add no subsection, and any other facet appends its id.
        // Facet "X" with id "42", company active and term "a b" gives
        // "?query=a%20b&section=Företag&subsection=42".
        string subsection = ((SearchFacet == "Företag" || SearchFacet == "Privat") ? "" : ("&subsection=" + SearchFacetId));
        // searchTerm is URL encoded before it is put into the query string.
        navManager.NavigateTo($"{searchPageUrl}?query={Uri.EscapeDataString(searchTerm ?? "")}&section={section}{subsection}");
    }
}

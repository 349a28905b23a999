/*
 * Renders the filter panel that narrows search hits to the private or company facet group and its
 * sub-facets. Nothing is drawn until the search state reports at least one hit. The body is an
 * ExpandableList that BuildFilterSections fills with a fully listed primary group and, when the
 * other group has facets, a collapsed secondary group. Each button calls SetActiveFilter, which
 * hands the group and a type-prefixed sub-facet key to the search service, and the same prefixed
 * key is compared with CurrentSubFacet to mark the active button. On first initialization with no
 * facet chosen, a default group is picked from the global company flag.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.Search.Models;

namespace Galtenix.Web.Client.Components.Widgets.Search
{
    public class SearchFilter : ComponentBase
    {
        /// <summary>
        /// These strings serve both as the facet types sent to the search service and as the
        /// prefixes of sub-facet keys, and they match the literals used in initialization.
        /// </summary>
        private const string CompanyFacet = "Företag";
        private const string PrivateFacet = "Privat";

        [Inject] public GlobalStateContainerService State { get; set; } = default!;
        [Inject] public ISearchService SearchService { get; set; } = default!;
        [Inject] protected SearchStateContainerService SearchState { get; set; } = default!;
        [Parameter] public SearchFacets Facets { get; set; } = default!;
        [Parameter] public string FiltertHeader { get; set; } = default!;
        [Parameter] public string FiltertHeaderMobile { get; set; } = default!;

        [Inject] public IJSRuntime JS { get; set; } = default!;

        private bool expandPending;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With no view model or zero hits nothing is rendered, so the panel disappears in both
            // layouts.
            if (SearchState?.ViewModel == null || SearchState.ViewModel.Total <= 0)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "searchfilter expandable-list bgcolor bg-gray");
            builder.OpenElement(2, "span");
            // Desktop-only heading; below that width the ExpandableList button shows
            // FiltertHeaderMobile instead.
            builder.AddAttribute(3, "class", "h3 d-none d-lg-block");
            builder.AddContent(4, FiltertHeader);
            builder.CloseElement();
            // Sections need both facets and a non-empty query; otherwise only the gray box with
            // its heading is drawn.
            if (Facets != null && !string.IsNullOrEmpty(SearchState.ViewModel.CurrentQuery))
            {
                builder.OpenComponent<ExpandableList>(5);
                builder.AddAttribute(6, "Id", "search-filter");
                builder.AddAttribute(7, "RenderAsSingleItem", true);
                builder.AddAttribute(8, "IconText", "icon-arrow-down d-lg-none d-md-block");
                // The list starts collapsed; OnAfterRenderAsync asks JavaScript to expand the
                // element with this id.
                builder.AddAttribute(9, "Expanded", false);
                builder.AddAttribute(10, "Centered", false);
                builder.AddAttribute(11, "BtnText", FiltertHeaderMobile);
                builder.AddAttribute(12, "TextClass", "h3 d-lg-none d-md-block");
                builder.AddAttribute(13, "ContentClass", "searchfilter-content");
                builder.AddAttribute(14, "ChildContent", (RenderFragment)BuildFilterSections);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        private void BuildFilterSections(RenderTreeBuilder builder)
        {
            // Company facets lead when they exist and either the company flag is set or there are
            // no private facets. For example, IsCompanyActive false, no private facets and two
            // company facets give a company section alone. With CurrentFFacets null the private
            // branch runs even when empty, leaving only its all-results button.
            var hasPrivateFacets = Facets.CurrentPFacets != null && Facets.CurrentPFacets.Any();
            var showCompanyFirst = Facets.CurrentFFacets != null && (State.ViewModel.IsCompanyActive || !hasPrivateFacets);

            // The branches use distinct region numbers 0 to 3, so switching which group leads
            // makes Blazor replace the sections instead of patching one into the other.
            if (showCompanyFirst)
            {
                BuildFilterSection(builder, 0, State.ViewModel.CompanyButtonText, CompanyFacet, Facets.CurrentFFacets);
                if (hasPrivateFacets)
                {
                    BuildExpandableFilterSection(builder, 1, State.ViewModel.PrivateButtonText, PrivateFacet, Facets.CurrentPFacets);
                }
            }
            else
            {
                // Only this branch falls back to built-in titles when the global button texts are
                // null.
                BuildFilterSection(builder, 2, State.ViewModel.PrivateButtonText ?? "Privat", PrivateFacet, Facets.CurrentPFacets);
                if (Facets.CurrentFFacets != null && Facets.CurrentFFacets.Any())
                {
                    BuildExpandableFilterSection(builder, 3, State.ViewModel.CompanyButtonText ?? "Företag & Föreningar", CompanyFacet, Facets.CurrentFFacets);
                }
            }
        }

        private void BuildFilterSection(RenderTreeBuilder builder, int sequence, string title, string facetType, IEnumerable<SearchFacet> facets)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "filter-section");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "h4");
            builder.AddContent(4, title);
            builder.CloseElement();
            builder.OpenElement(5, "ul");
            builder.AddAttribute(6, "class", "list-inline filter-list");
            // Passing true lets the SearchAll flag highlight the all-results button, in the
            // primary section only.
            BuildFacetButtons(builder, 7, facetType, facets, true);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildExpandableFilterSection(RenderTreeBuilder builder, int sequence, string buttonText, string facetType, IEnumerable<SearchFacet> facets)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "filter-section");
            builder.OpenComponent<ExpandableList>(2);
            // Every secondary section gets this same id, whichever group it holds.
            builder.AddAttribute(3, "Id", "search-filter-privat");
            builder.AddAttribute(4, "RenderAsSingleItem", true);
            // This arrow shows only at desktop width, the reverse of the outer list's icon
            // classes.
            builder.AddAttribute(5, "IconText", "icon-arrow-down d-none d-lg-block");
            builder.AddAttribute(6, "Expanded", false);
            builder.AddAttribute(7, "Centered", false);
            builder.AddAttribute(8, "BtnText", buttonText);
            builder.AddAttribute(9, "TextClass", "h4");
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(listBuilder =>
            {
                listBuilder.OpenElement(0, "ul");
                listBuilder.AddAttribute(1, "class", "list-inline filter-list ");
                BuildFacetButtons(listBuilder, 2, facetType, facets, false);
                listBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildFacetButtons(RenderTreeBuilder builder, int sequence, string facetType, IEnumerable<SearchFacet> facets, bool activeOnSearchAll)
        {
            var viewModel = SearchState.ViewModel;
            // The all-results button is active when this group is the current facet with no
            // sub-facet chosen, or, in the primary section, when SearchAll is set.
            var allActive = (string.IsNullOrEmpty(viewModel.CurrentSubFacet) && facetType == viewModel.CurrentFacet)
                            || (activeOnSearchAll && viewModel.SearchAll);

            builder.OpenRegion(sequence);
            builder.OpenElement(0, "li");
            builder.OpenElement(1, "button");
            builder.AddAttribute(2, "class", "btn-multiplechoice " + (allActive ? "active" : string.Empty));
            // The empty sub-facet selects the whole group; SetActiveFilter leaves it unprefixed.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SetActiveFilter(e, facetType, "")));
            builder.AddContent(4, "Alla sökresultat");
            builder.CloseElement();
            builder.CloseElement();

            if (facets != null)
            {
                foreach (var facet in facets)
                {
                    // Facets without a name get no button.
                    if (string.IsNullOrEmpty(facet.FacetName))
                    {
                        continue;
                    }

                    builder.OpenElement(5, "li");
                    builder.OpenElement(6, "button");
                    // A sub-facet key is the group type followed by FacetId, so Privat with id 12
                    // gives Privat12, the same key SetActiveFilter builds.
                    builder.AddAttribute(7, "class", "btn-multiplechoice " + (facetType + facet.FacetId == viewModel.CurrentSubFacet ? "active" : string.Empty));
                    // Each lambda captures its own facet, because a foreach variable is new on
                    // every iteration.
                    builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SetActiveFilter(e, facetType, facet.FacetId)));
                    builder.AddContent(9, facet.FacetName);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Non-empty sub-facet ids get the group type as a prefix; the last argument is true here,
        /// whereas initialization passes false.
        /// </summary>
        private async Task SetActiveFilter(MouseEventArgs e, string facet, string subfacet)
        {
            if (!string.IsNullOrEmpty(subfacet))
            {
                subfacet = facet + subfacet;
            }

            await SearchService.SetCurrentFacet(facet, subfacet, true);
        }

        protected override async Task OnInitializedAsync()
        {
            // Runs only when no facet is set yet: the default group follows IsCompanyActive, and
            // any existing CurrentSubFacet is kept.
            var currentFacet = SearchState.ViewModel.CurrentFacet;
            if (string.IsNullOrEmpty(currentFacet))
            {
                currentFacet = State.ViewModel?.IsCompanyActive == true ? "Företag" : "Privat";

                // Expand the list after render and avoid refreshing the search
                expandPending = true;
                await SearchService.SetCurrentFacet(currentFacet, SearchState.ViewModel.CurrentSubFacet, false);
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (expandPending)
            {
                expandPending = false;
                await JS.InvokeVoidAsync("expandableList.expandByDefaultInDesktop", "search-filter");
            }
        }
    }
}

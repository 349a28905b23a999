/*
 * Lays out the search page as a Bootstrap row with a result column and a filter column, and reads
 * everything it shows from the shared SearchStateContainerService view model. SearchFilter is
 * placed by two MediaQuery components on the same breakpoint: at desktop width it gets its own
 * column, and otherwise it appears inside the result column below the hit count, so only one copy
 * renders at a time. Initialization asks the search service for initial state once, then
 * re-renders whenever the shared state raises OnStateChange. Paging scrolls the result column into
 * view before asking the service for the new page.
 */
using System;
using System.Linq;
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets.Search
{
    public class Search : ComponentBase, IDisposable
    {
        /// <summary>
        /// Both MediaQuery components use this one breakpoint, so the Matched and Unmatched
        /// placements are exact complements and the filter is never shown twice or not at all.
        /// </summary>
        private const string DesktopMedia = "(min-width: 992px)";

        [Parameter] public string? Header { get; set; }
        [Parameter] public XHtmlString? Content { get; set; }
        [Parameter] public string? FiltertHeader { get; set; }
        [Parameter] public string? FiltertHeaderMobile { get; set; }
        [Parameter] public XHtmlString? ErrorText { get; set; }

        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public ISearchService SearchService { get; set; }
        [Inject] protected SearchStateContainerService SearchState { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-xxl searchpage__content");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");

            // Matched renders the filter column only at desktop width; order-lg-2 moves it after
            // the result column on screen even though it comes first in the markup.
            builder.OpenComponent<MediaQuery>(4);
            builder.AddAttribute(5, "Media", DesktopMedia);
            builder.AddAttribute(6, "Matched", (RenderFragment)(matchedBuilder =>
            {
                matchedBuilder.OpenElement(0, "div");
                matchedBuilder.AddAttribute(1, "class", "col-lg-3 order-lg-2 offset-lg-1");
                // Sequence 2 opens a region inside BuildSearchFilter, so the filter's own sequence
                // numbers cannot collide with this fragment's.
                if (SearchState?.ViewModel != null)
                {
                    BuildSearchFilter(matchedBuilder, 2);
                }
                matchedBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenElement(7, "div");
            // ScrollToTop passes this id to JavaScript as its scroll target.
            builder.AddAttribute(8, "id", "SearchResult");
            builder.AddAttribute(9, "class", "col-lg-8");
            // Until the view model exists, only the empty column is rendered; FindError replaces
            // the whole result area with ErrorText.
            if (SearchState?.ViewModel != null)
            {
                var viewModel = SearchState.ViewModel;
                if (!viewModel.FindError)
                {
                    builder.OpenElement(10, "h2");
                    builder.AddContent(11, Header);
                    builder.CloseElement();

                    builder.OpenComponent<XHtmlStringComponent>(12);
                    builder.AddAttribute(13, "ViewModel", Content);
                    builder.CloseComponent();

                    builder.OpenElement(14, "div");
                    // NumClass adds hidenumbers while the query is empty or a search is loading,
                    // which hides the count line.
                    builder.AddAttribute(15, "class", "numberresult numbers " + NumClass);
                    builder.OpenElement(16, "span");
                    builder.AddAttribute(17, "class", "numbers_inner");
                    builder.AddContent(18, "Din sökning på ");
                    builder.OpenElement(19, "b");
                    builder.AddContent(20, viewModel.CurrentQuery);
                    builder.CloseElement();
                    builder.AddContent(21, " gav ");
                    builder.AddContent(22, viewModel.Total);
                    builder.AddContent(23, " träffar:");
                    builder.CloseElement();
                    builder.CloseElement();

                    // On narrower screens the filter is rendered here, after the hit count,
                    // instead of in the desktop column.
                    builder.OpenComponent<MediaQuery>(24);
                    builder.AddAttribute(25, "Media", DesktopMedia);
                    builder.AddAttribute(26, "Unmatched", (RenderFragment)(unmatchedBuilder => BuildSearchFilter(unmatchedBuilder, 0)));
                    builder.CloseComponent();

                    // The spinner sits beside the previous results, which stay rendered with the
                    // loading modifier class rather than being removed.
                    if (viewModel.Loading)
                    {
                        builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Loading>(27);
                        builder.CloseComponent();
                    }

                    builder.OpenElement(28, "div");
                    builder.AddAttribute(29, "class", "searchpage__result " + (viewModel.Loading ? "searchpage__result--loading" : string.Empty));
                    if (viewModel.SearchResult?.result != null && viewModel.SearchResult.result.Any())
                    {
                        foreach (var item in viewModel.SearchResult.result)
                        {
                            // Every item reuses sequence 30, which Blazor allows inside a loop
                            // because the number identifies the code position, not the item.
                            builder.OpenComponent<SearchResultItem>(30);
                            builder.AddAttribute(31, "ResultItem", item);
                            builder.CloseComponent();
                        }
                    }

                    builder.OpenElement(32, "div");
                    builder.AddAttribute(33, "class", "numbers " + NumClass);
                    builder.OpenElement(34, "div");
                    builder.AddAttribute(35, "class", "hitnumber text-sm");
                    builder.OpenElement(36, "span");
                    builder.AddAttribute(37, "class", "numbers_inner");
                    builder.AddContent(38, CurrentHitsLabel);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenElement(39, "div");
                    builder.AddAttribute(40, "class", "numbers_inner");
                    builder.OpenComponent<PagingComponent>(41);
                    // A new query or facet gives a new pager, which starts on page 1.
                    builder.SetKey(viewModel.CurrentQuery + "|" + viewModel.CurrentFacet + "|" + viewModel.CurrentSubFacet);
                    // PageChanged receives the page the paging component reports and converts it
                    // before calling the service.
                    builder.AddAttribute(42, "PageChanged", EventCallback.Factory.Create<int>(this, PageChanged));
                    builder.AddAttribute(43, "TotalPages", viewModel.NumberOfPages);
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.CloseElement();
                }
                else
                {
                    builder.OpenComponent<XHtmlStringComponent>(44);
                    builder.AddAttribute(45, "ViewModel", ErrorText);
                    builder.CloseComponent();
                }
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The region lets the same SearchFilter markup be emitted from two different fragments,
        /// each with its own sequence numbering.
        /// </summary>
        private void BuildSearchFilter(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<SearchFilter>(0);
            builder.AddAttribute(1, "Facets", SearchState.ViewModel.CurrentFacets);
            builder.AddAttribute(2, "FiltertHeaderMobile", FiltertHeaderMobile);
            builder.AddAttribute(3, "FiltertHeader", FiltertHeader);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// SetInitialState is requested only when the shared view model is missing or not marked
        /// initialized, so a new instance of this component does not reset existing state; the
        /// change handler is subscribed only after that call completes.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (SearchState?.ViewModel?.IsInitialized != true)
            {
                await SearchService.SetInitialState();
            }
            SearchState.OnStateChange += OnStateChange;
            await base.OnInitializedAsync();
        }

        public void Dispose()
        {
            SearchState.OnStateChange -= OnStateChange;
        }

        /// <summary>
        /// Re-renders only when InfrastructureExtensions.WasmRequest() returns true; otherwise this
        /// component ignores state changes.
        /// </summary>
        private void OnStateChange()
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                StateHasChanged();
            }
        }
        private string NumClass => GetNumClass();
        /// <summary>
        /// Builds the "Visar X-Y av N träffar" line from a fixed page size of 10, treating
        /// CurrentPage as zero-based. For example, CurrentPage 2 with totalHits 25 gives startHit
        /// 21 and endHit 30, capped to 25, so the text reads 21-25 of 25. When the start would fall
        /// past totalHits, currentPage is set to 0 and startHit to 1 before endHit is computed. Zero
        /// hits give the no-hits sentence, and a null SearchResult gives an empty string.
        /// </summary>
        protected string CurrentHitsLabel
        {
            get
            {
                var viewModel = SearchState.ViewModel;
                var currentPage = viewModel.CurrentPage;
                var returnstring = "";

                if (viewModel.SearchResult != null)
                {
                    var startHit = (currentPage * 10) + 1;
                    if (startHit > viewModel.SearchResult.totalHits)
                    {
                        currentPage = 0;
                        startHit = 1;
                    }
                    var endHit = (currentPage + 1) * 10;
                    var numEndHit = endHit > viewModel.SearchResult.totalHits ? viewModel.SearchResult.totalHits : endHit;
                    var hits = startHit + "-" + numEndHit;
                    returnstring = viewModel.SearchResult.totalHits > 0 ? string.Format("Visar {0} av {1} träffar", hits, viewModel.SearchResult.totalHits) : "Din sökning gav inga träffar";
                }

                return returnstring;
            }
        }

        protected string GetNumClass()
        {
            var cssClass = "";

            if (string.IsNullOrEmpty(SearchState.ViewModel.CurrentQuery) || SearchState.ViewModel.Loading)
            {
                cssClass = "hidenumbers";
            }
            return cssClass;
        }

        /// <summary>
        /// The scroll is awaited before the page request; selectedPage - 1 means page 1 from the
        /// paging component reaches the service as 0.
        /// </summary>
        protected async Task PageChanged(int selectedPage)
        {
            await ScrollToTop();
            await SearchService.PageChanged(selectedPage - 1);
        }

        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        private async Task ScrollToTop()
        {
            // Calls the page-level elementscroll.overIdScroll function with the result column id
            // set in BuildRenderTree.
            await JsRuntime.InvokeVoidAsync("elementscroll.overIdScroll", "SearchResult", 50);
        }
    }
}

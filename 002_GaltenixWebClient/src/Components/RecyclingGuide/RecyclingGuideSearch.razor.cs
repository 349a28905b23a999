/*
 * Renders the recycling guide's search page in one of two layouts, chosen by a BlazorSize
 * MediaQuery. Below 1200px wide it shows a single column that swaps between the result list and
 * the area-map tabs through ShowMap. At wider sizes it shows a left column with search and results
 * next to a right column that always shows the tabs. Search state lives in the injected
 * RecyclingGuideState container rather than in this component: OnInitializedAsync seeds it when it
 * is uninitialized and subscribes to its change event, and Dispose removes that subscription.
 * Terms submitted by RecyclingGuideSearchInput go through DoSearch to the service, while the
 * query, loading flag, totals and results are read back from the container on each render.
 * Headings and the tab view model are copied from the first area-maps block on ViewModel during
 * initialization.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Http;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public class RecyclingGuideSearch:ComponentBase, IDisposable
    {
        [Parameter] public RecyclingGuideResultPageViewModel ViewModel { get; set; }
        [Parameter] public EventCallback<bool> ShowCart { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public IRecyclingGuideService RecyclingGuideService { get; set; }
        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; }
        [Inject] protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }

        /// <summary>
        /// Decides whether result items render expanded: a null result counts as 0, so 3 results or
        /// none give true, while 6 results give false and the items start collapsed.
        /// </summary>
        private bool ExpandItems => (RecyclingGuideState.ViewModel.SearchResult?.Count() ?? 0) <= 5;

        /// <summary>
        /// Only read by the narrow layout, where it chooses between the map tabs and the result
        /// list; the wide layout ignores it.
        /// </summary>
        protected bool ShowMap { get; set; }
        /// <summary>
        /// Both headings stay null unless ViewModel carries at least one area-maps block during
        /// initialization.
        /// </summary>
        protected string ReturenHeading { get; set; }
        protected string TvetaHeading { get; set; }

        /// <summary>
        /// The Blazor diff matches nodes by sequence number, so each number must stay fixed to its
        /// source position; the narrow fragment uses 3–65 and the wide fragment uses 67–121, with
        /// gaps that are simply unused.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MediaQuery>(0);
            builder.AddAttribute(1, "Media", "(max-width: 1199.98px)");
            // MediaQuery renders this fragment while the max-width query matches, so it is the
            // narrow layout.
            builder.AddAttribute(2, "Matched", (RenderFragment)(matched =>
            {
                // In map mode the fragment renders only a back arrow and the tabs, then returns
                // early so the result list is not also built.
                if (ShowMap)
                {
                    matched.OpenElement(3, "div");
                    matched.AddAttribute(4, "class", "container-fluid");
                    matched.OpenElement(5, "div");
                    matched.AddAttribute(6, "class", "row");
                    matched.OpenElement(7, "span");
                    matched.AddAttribute(8, "class", "col back-link mapview");
                    matched.OpenElement(9, "a");
                    matched.AddAttribute(10, "class", "arrow-link");
                    // Clicking the arrow sets ShowMap to false; the EventCallback re-renders this
                    // component afterwards, which brings back the list.
                    matched.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetShowMap(false)));
                    matched.AddMarkupContent(12, "<span class=\"icon-arrow-dash-left\"></span>");
                    matched.CloseElement();
                    matched.CloseElement();
                    matched.CloseElement();
                    matched.CloseElement();

                    matched.OpenElement(14, "div");
                    matched.OpenElement(15, "div");
                    matched.AddAttribute(16, "class", "row no-margin");
                    matched.OpenComponent<RecyclingGuideTabs>(17);
                    // AreaMapsContentArea holds the first block of the collection on ViewModel that
                    // OnInitializedAsync reads the headings from.
                    matched.AddAttribute(18, "AreaMapsViewModel", AreaMapsContentArea);
                    matched.AddAttribute(19, "TvetaHeading", TvetaHeading);
                    matched.AddAttribute(20, "ReturenHeading", ReturenHeading);
                    matched.CloseComponent();
                    matched.CloseElement();
                    matched.CloseElement();
                    return;
                }

                matched.OpenElement(21, "div");
                matched.AddAttribute(22, "class", "container-fluid");
                matched.OpenElement(23, "div");
                matched.AddAttribute(24, "class", "row recyclingguideresultpage__content");
                matched.OpenElement(25, "div");
                matched.AddAttribute(26, "class", "col-12  full-column");
                // The back link appears only when the page has a TabLink, and its href is that
                // link's Url.
                if (ViewModel.TabLink is not null)
                {
                    matched.OpenElement(27, "span");
                    matched.AddAttribute(28, "class", "col back-link ");
                    matched.OpenElement(29, "a");
                    matched.AddAttribute(30, "class", "arrow-link");
                    matched.AddAttribute(31, "href", ViewModel.TabLink.Url);
                    matched.OpenElement(32, "span");
                    matched.AddAttribute(33, "class", "arrow-link__text");
                    matched.AddMarkupContent(34, "<span class=\"icon-arrow-dash-left\"></span>");
                    matched.OpenElement(35, "span");
                    matched.AddAttribute(36, "class", "back-text");
                    matched.AddContent(37, ViewModel.BackText);
                    matched.CloseElement();
                    matched.CloseElement();
                    matched.CloseElement();
                    matched.CloseElement();
                }
                matched.OpenElement(38, "span");
                matched.AddAttribute(39, "class", "col maplink");
                matched.OpenElement(40, "a");
                // This "Karta" link is the only way into map mode, and it exists only in the
                // narrow layout.
                matched.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetShowMap(true)));
                matched.AddMarkupContent(42, "<i class=\"icon-karta\"></i>Karta");
                matched.CloseElement();
                matched.CloseElement();

                matched.OpenComponent<MySorting>(44);
                // SetShowCart takes no argument, so the bool raised by MySorting is dropped and
                // the parent's ShowCart always receives true.
                matched.AddAttribute(45, "ShowCart", EventCallback.Factory.Create<bool>(this, SetShowCart));
                matched.CloseComponent();
                // The search input and results need the container's view model, so with no state
                // the column holds only the links and the sorting control.
                if (RecyclingGuideState?.ViewModel != null)
                {
                    matched.OpenComponent<RecyclingGuideSearchInput>(46);
                    matched.AddAttribute(47, "OnSubmit", EventCallback.Factory.Create<string>(this, DoSearch));
                    // The current query is passed in as the initial query, so a recreated input
                    // resubmits it on initialization and the results are rebuilt.
                    matched.AddAttribute(48, "InitialQuery", RecyclingGuideState.ViewModel.CurrentQuery);
                    matched.CloseComponent();
                    matched.OpenElement(49, "div");
                    // For example, Loading true gives "recyclingguide-result
                    // recyclingguide-result--loading", and false gives "recyclingguide-result "
                    // with a trailing space.
                    matched.AddAttribute(50, "class", "recyclingguide-result " + (RecyclingGuideState.ViewModel.Loading ? "recyclingguide-result--loading" : string.Empty));
                    matched.OpenElement(51, "div");
                    matched.AddAttribute(52, "class", RecyclingGuideState.ViewModel.Loading ? "loader" : string.Empty);
                    matched.CloseElement();
                    // The hit count appears only after a query is set, so the initial empty state
                    // shows no "0 hits"-style label.
                    if (!string.IsNullOrEmpty(RecyclingGuideState.ViewModel.CurrentQuery))
                    {
                        matched.OpenElement(53, "div");
                        matched.AddAttribute(54, "class", "numberresult");
                        matched.OpenElement(55, "span");
                        matched.AddAttribute(56, "class", "text-light");
                        matched.AddContent(57, CurrentHitsLabel);
                        matched.CloseElement();
                        matched.CloseElement();
                    }
                    // Results win over the no-results text; when there are no results and no
                    // query, nothing is shown below the loader.
                    if (RecyclingGuideState.ViewModel.SearchResult != null && RecyclingGuideState.ViewModel.SearchResult.Any())
                    {
                        matched.OpenElement(58, "ul");
                        matched.AddAttribute(59, "class", "recyclingguide-result-list");
                        foreach (RecycleItem item in RecyclingGuideState.ViewModel.SearchResult)
                        {
                            matched.OpenComponent<RecyclingGuideResultItem>(60);
                            // Each item receives the whole page view model along with its own
                            // RecycleItem and the shared ExpandItems flag.
                            matched.AddAttribute(61, "ViewModel", ViewModel);
                            matched.AddAttribute(62, "ResultItem", item);
                            matched.AddAttribute(63, "Expanded", ExpandItems);
                            matched.CloseComponent();
                        }
                        matched.CloseElement();
                    }
                    else if (!string.IsNullOrEmpty(RecyclingGuideState?.ViewModel?.CurrentQuery))
                    {
                        matched.OpenComponent<XHtmlStringComponent>(64);
                        matched.AddAttribute(65, "ViewModel", ViewModel.NoResultsText);
                        matched.CloseComponent();
                    }
                    matched.CloseElement();
                }
                matched.CloseElement();
                matched.CloseElement();
                matched.CloseElement();
            }));
            // The wide layout: the search column and the tabs column sit side by side, and there
            // is no map toggle.
            builder.AddAttribute(66, "Unmatched", (RenderFragment)(unmatched =>
            {
                unmatched.AddMarkupContent(67, "<div class=\"top-border\"></div>");
                unmatched.OpenElement(68, "div");
                unmatched.AddAttribute(69, "class", "container-fluid");
                unmatched.OpenElement(70, "div");
                unmatched.AddAttribute(71, "class", "row recyclingguideresultpage__content");
                unmatched.OpenElement(72, "div");
                unmatched.AddAttribute(73, "class", "col-12 col-md-5 left-column content-fullheight count-fullheight");
                // Same back link as the narrow layout, but here the back text sits directly in the
                // link span without a back-text wrapper.
                if (ViewModel.TabLink is not null)
                {
                    unmatched.OpenElement(74, "span");
                    unmatched.AddAttribute(75, "class", "col back-link ");
                    unmatched.OpenElement(76, "a");
                    unmatched.AddAttribute(77, "class", "arrow-link");
                    unmatched.AddAttribute(78, "href", ViewModel.TabLink.Url);
                    unmatched.OpenElement(79, "span");
                    unmatched.AddAttribute(80, "class", "arrow-link__text");
                    unmatched.AddMarkupContent(81, "<span class=\"icon-arrow-dash-left\"></span>");
                    unmatched.AddContent(82, ViewModel.BackText);
                    unmatched.CloseElement();
                    unmatched.CloseElement();
                    unmatched.CloseElement();
                }
                unmatched.OpenElement(83, "div");
                unmatched.AddAttribute(84, "class", "row");
                unmatched.OpenElement(85, "div");
                unmatched.AddAttribute(86, "class", "col-8");
                // The title heading is rendered only in the wide layout, and only when Title is
                // set.
                if (ViewModel.Title != null)
                {
                    unmatched.OpenElement(87, "h2");
                    unmatched.AddContent(88, ViewModel.Title);
                    unmatched.CloseElement();
                }
                unmatched.CloseElement();

                unmatched.OpenElement(90, "div");
                unmatched.AddAttribute(91, "class", "col-4 text-right");
                unmatched.OpenComponent<MySorting>(92);
                unmatched.AddAttribute(93, "ShowCart", EventCallback.Factory.Create<bool>(this, SetShowCart));
                unmatched.CloseComponent();
                unmatched.CloseElement();
                unmatched.CloseElement();
                // Same search and result block as the narrow layout, repeated under the wide
                // layout's own sequence numbers.
                if (RecyclingGuideState?.ViewModel != null)
                {
                    unmatched.OpenComponent<RecyclingGuideSearchInput>(94);
                    unmatched.AddAttribute(95, "OnSubmit", EventCallback.Factory.Create<string>(this, DoSearch));
                    unmatched.AddAttribute(96, "InitialQuery", RecyclingGuideState.ViewModel.CurrentQuery);
                    unmatched.CloseComponent();
                    unmatched.OpenElement(97, "div");
                    unmatched.AddAttribute(98, "class", "recyclingguide-result " + (RecyclingGuideState.ViewModel.Loading ? "recyclingguide-result--loading" : string.Empty));
                    unmatched.OpenElement(99, "div");
                    unmatched.AddAttribute(100, "class", RecyclingGuideState.ViewModel.Loading ? "loader" : string.Empty);
                    unmatched.CloseElement();
                    if (!string.IsNullOrEmpty(RecyclingGuideState.ViewModel.CurrentQuery))
                    {
                        unmatched.OpenElement(101, "div");
                        unmatched.AddAttribute(102, "class", "numberresult");
                        unmatched.OpenElement(103, "span");
                        unmatched.AddAttribute(104, "class", "text-light");
                        unmatched.AddContent(105, CurrentHitsLabel);
                        unmatched.CloseElement();
                        unmatched.CloseElement();
                    }
                    if (RecyclingGuideState.ViewModel.SearchResult != null && RecyclingGuideState.ViewModel.SearchResult.Any())
                    {
                        unmatched.OpenElement(106, "ul");
                        unmatched.AddAttribute(107, "class", "recyclingguide-result-list");
                        foreach (RecycleItem item in RecyclingGuideState.ViewModel.SearchResult)
                        {
                            unmatched.OpenComponent<RecyclingGuideResultItem>(108);
                            unmatched.AddAttribute(109, "ViewModel", ViewModel);
                            unmatched.AddAttribute(110, "ResultItem", item);
                            unmatched.AddAttribute(111, "Expanded", ExpandItems);
                            unmatched.CloseComponent();
                        }
                        unmatched.CloseElement();
                    }
                    else if (!string.IsNullOrEmpty(RecyclingGuideState?.ViewModel?.CurrentQuery))
                    {
                        unmatched.OpenComponent<XHtmlStringComponent>(112);
                        unmatched.AddAttribute(113, "ViewModel", ViewModel.NoResultsText);
                        unmatched.CloseComponent();
                    }
                    unmatched.CloseElement();
                }
                unmatched.CloseElement();

                unmatched.OpenElement(115, "div");
                unmatched.AddAttribute(116, "class", "col-12 col-md-7 right-column");
                unmatched.AddMarkupContent(117, "<div class=\"box-shadow\"></div>");
                // In the wide layout the tabs are always rendered, with the same view model and
                // headings as in narrow map mode.
                unmatched.OpenComponent<RecyclingGuideTabs>(118);
                unmatched.AddAttribute(119, "AreaMapsViewModel", AreaMapsContentArea);
                unmatched.AddAttribute(120, "TvetaHeading", TvetaHeading);
                unmatched.AddAttribute(121, "ReturenHeading", ReturenHeading);
                unmatched.CloseComponent();
                unmatched.CloseElement();
                unmatched.CloseElement();
                unmatched.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Headings come from the first area-maps block, when the collection has one.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // The area-maps collection can be null or empty; both skip the copy and leave the
            // default empty view model and null headings.
            if(ViewModel?.AreaMapsContentArea != null && ViewModel.AreaMapsContentArea.Any()) 
            {
                // First is safe here because Any has just been checked; only the first block is
                // used and any later blocks are ignored.
                var areaMaps = ViewModel.AreaMapsContentArea.ToList().First();
                // Builds a new view model holding the first block's texts instead of passing the
                // block itself to the tabs.
                AreaMapsContentArea = new RecycleCentralAreaMapsBlockViewModel
                {
                    Title = areaMaps.Title,
                    MapReturenText = areaMaps.MapReturenText,
                    MapTvetaText = areaMaps.MapTvetaText,
                    ShowContainersText = areaMaps.ShowContainersText,
                    SearchReturenText = areaMaps.SearchReturenText,
                    SearchTvetaText = areaMaps.SearchTvetaText,
                    SearchText = areaMaps.SearchText
                };
                ReturenHeading = areaMaps.MapReturenText ;
                TvetaHeading = areaMaps.MapTvetaText;
            }


            // The negation of a null bool stays null and falls to true, so the state is reset when
            // the container's view model is missing or Initialized is false.
            if (!RecyclingGuideState?.ViewModel?.Initialized ?? true)
            {
                // Keeps any existing state, or creates a fresh one, and then uses a
                // with-expression to produce a copy with loading off and an empty query.
                var newState = RecyclingGuideState?.ViewModel ?? new Store.RecyclingGuideState();
                newState = newState with { Loading = false, CurrentQuery = "" };
                RecyclingGuideState.Set(newState);
            }

            // The subscription has to be matched by the removal in Dispose; otherwise the
            // container's event keeps calling a disposed component.
            RecyclingGuideState.OnStateChange += OnStateChange;
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Re-renders only when InfrastructureExtensions.WasmRequest() returns true; in other
        /// cases, container changes do not trigger a render from this handler.
        /// </summary>
        private void OnStateChange()
        {
            if (InfrastructureExtensions.WasmRequest())
                StateHasChanged();
        }

        public void Dispose()
        {
            if (RecyclingGuideState != null)
                RecyclingGuideState.OnStateChange -= OnStateChange;
        }

        /// <summary>
        /// Always raises the parent callback with true, whatever caused the call.
        /// </summary>
        protected async Task SetShowCart()
        {
            await ShowCart.InvokeAsync(true);
        }
        /// <summary>
        /// Only sets the flag; the re-render comes from the EventCallback that wraps this method in
        /// the render tree.
        /// </summary>
        protected async Task SetShowMap(bool show)
        {
            ShowMap = show;
        }
        /// <summary>
        /// Fills the page's HitsText format with the container's Total, for example "{0} hits" with
        /// Total 12 gives "12 hits".
        /// </summary>
        protected string CurrentHitsLabel
        {
            get
            {
                var state = RecyclingGuideState.ViewModel;
                return string.Format(ViewModel.HitsText, state.Total);
            }
        }
        /// <summary>
        /// Starts as an empty view model, so the tabs get a non-null model even when the page has
        /// no area-maps block.
        /// </summary>
        protected RecycleCentralAreaMapsBlockViewModel AreaMapsContentArea = new RecycleCentralAreaMapsBlockViewModel();
        /// <summary>
        /// async void: the EventCallback cannot await completion, so Search exceptions are
        /// caught here and the loading flag is cleared.
        /// </summary>
        public async void DoSearch(string searchTerm)
        {
            try
            {
                await RecyclingGuideService.Search(searchTerm, true);
            }
            catch (Exception)
            {
                // Only the loading flag is reset; the exception is not rethrown or shown, and the
                // null check keeps the catch block itself from failing.
                if (RecyclingGuideState?.ViewModel != null)
                    RecyclingGuideState.Set(RecyclingGuideState.ViewModel with { Loading = false });
            }
        }
    }
}

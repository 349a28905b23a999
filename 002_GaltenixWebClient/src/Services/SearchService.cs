/*
 * Runs site searches and keeps their progress in SearchStateContainerService. Each public method
 * first stores an updated copy of the state, such as loading, page or facet, and only then sends a
 * request, so the page shows the loading state before results arrive. Search builds the request
 * address from the query, the skip and the current facets, awaits the API through
 * IApiRequestService, and turns the result into a new state. PageChanged and the searching
 * SetCurrentFacet both end in Search, which always reads the state stored last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.Search.Models;

namespace Galtenix.Web.Client.Services
{
    public class SearchService : ISearchService
    {
        /// <summary>
        /// Shared state container; it is the only place search state is kept, so every change is
        /// stored through Set.
        /// </summary>
        private readonly SearchStateContainerService _state;
        private readonly IApiRequestService<ApiManagementType> _requestService;

        const string SearchUrl = "api/Search?query={0}&skip={1}&section={2}&subsection={3}";

        public SearchService(SearchStateContainerService state,
           IApiRequestService<ApiManagementType> requestService)
        {
            _state = state;
            _requestService = requestService;
        }

        /// <summary>
        /// Reads the stored state, which may be null until SetInitialState or a state-building
        /// method has run.
        /// </summary>
        public SearchState State => _state.ViewModel;

        public Task SetInitialState()
        {
            // An existing state is kept and stored again, which still raises a notification.
            var viewModel = _state?.ViewModel ?? GetInitialState();

            _state.Set(viewModel);

            return Task.CompletedTask;
        }

        public async Task Search(string query, int skip = 0)
        {
            // A null or empty query leaves the state unchanged and sends no request.
            if (!string.IsNullOrEmpty(query))
            {
                var current = State;

                // Loading supplies the initial state when none exists, so Take is already set when
                // the page is derived from skip; skip 30 with Take 10 gives page 3.
                current = Loading(current);
                // A search from skip 0 (a new query or facet) starts again on the first page.
                current = SetPage(current, skip / current.Take, skip);
                _state.Set(current);
                
                // On the server only the loading state is stored; no request is sent.
                if (!InfrastructureExtensions.WasmRequest())
                {
                    return;
                }
                // A null facet adds nothing, but an empty facet still sends "&section=" with no
                // value.
                string subQuery = (current.CurrentFacet == null ? "" : "&section=" + Uri.EscapeDataString(current.CurrentFacet));
                // A subfacet is added only when it is non-empty, and always together with
                // excludeExternal=true.
                if (!string.IsNullOrEmpty(current.CurrentSubFacet))
                {
                    subQuery = subQuery + "&subsection=" + Uri.EscapeDataString(current.CurrentSubFacet);
                    subQuery += "&excludeExternal=true";
                }
                // The query is escaped before it is put into the address, so characters such as & or #
                // in it stay part of the value.
                string searchUrl = String.Format("api/Search?query={0}&skip={1}{2}", Uri.EscapeDataString(query), skip, subQuery);
                // For query "a b", skip 20 and facet "news", the address is
                // api/Search?query=a%20b&skip=20&section=news.
                var itemResult = await _requestService.GetAsync<SearchResult>(searchUrl);
                
                current = Search(query, current, itemResult);
                _state.Set(current);
            }
        }

        /// <summary>
        /// Unlike the overload below, this one can search right away, always from skip 0, with the
        /// query already in the state.
        /// </summary>
        public async Task SetCurrentFacet(string facet = "", string subfacet = "", bool search = false)
        {
            var current = _state?.ViewModel;

            current = SetCurrentFacet(current, facet, subfacet);
            _state.Set(current);

            if (search)
            {
               await Search(current.CurrentQuery, 0);
            }
        }
        /// <summary>
        /// Replaces the query together with the facets but never searches; callers start the search
        /// themselves.
        /// </summary>
        public Task SetCurrentFacet(string facet = "", string subfacet = "", string query = "")
        {
            var current = _state?.ViewModel;

            current = SetCurrentFacet(current, facet, subfacet, query);
            _state.Set(current);

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null result keeps the old results and copies its Offline flag as false, a result
        /// without a model marks FindError, and a result with a model replaces results, totals and
        /// facets. Each outcome clears Loading.
        /// </summary>
        private SearchState Search(string query, SearchState current, ApiResult<SearchResult> itemResult)
        {
            if (itemResult != null)
            {
                if (itemResult.Model == null)
                {
                    return current with
                    {
                        CurrentQuery = query,
                        Loading = false,
                        FindError = true
                    };
                }
                else
                {
                    // Each facet list is copied into SearchFacets only when present, and the
                    // second only when it is non-empty, so missing lists stay at SearchFacets'
                    // defaults.
                    var allFacets = new SearchFacets();
                    if (itemResult.Model.facets != null)
                    {
                        var currentFacets = itemResult.Model.facets;
                        allFacets.CurrentPFacets = currentFacets;
                    }
                    if (itemResult.Model.ffacets != null && itemResult.Model.ffacets.Any() && itemResult.Model.ffacets.Any())
                    {
                        var currentFacets = itemResult.Model.ffacets;
                        allFacets.CurrentFFacets = currentFacets;
                    }

                    // NumberOfPages assumes ten hits per page: 25 hits give 25 / 10 = 2.5, rounded
                    // up to 3 pages. Skip is read from the stored state, which Search set before
                    // sending the request.
                    return current with
                    {
                        CurrentQuery = query,
                        CurrentFacets = allFacets,
                        SearchResult = itemResult.Model,
                        Total = itemResult.Model.totalHits,
                        NumberOfPages = Convert.ToInt32(Math.Ceiling((decimal)itemResult.Model.totalHits / 10)),
                        Facets = itemResult.Model.facets,
                        FFacets = itemResult.Model.ffacets,
                        SearchAll = itemResult.Model.searchAll,
                        Skip = State.Skip,
                        Loading = false,
                        FindError = false
                    };
                }
            }
            else
            {
                return current with
                {
                    Offline = itemResult?.Offline ?? false,
                    Loading = false
                };
            }

        }
        /// <summary>
        /// Pages are counted from zero here: page 2 with Take 10 gives skip 20, and Search then
        /// derives the same page again from 20 / 10.
        /// </summary>
        public async Task PageChanged(int page)
        {
            var current = State;

            var skip = page * State.Take;
            current = SetPage(current, page, skip);
            _state.Set(current);

            await Search(current.CurrentQuery, skip);
        }

        private static SearchState SetPage(SearchState current, int page, int skip)
        {
            return current with { CurrentPage = page, Skip = skip };
        }

        /// <summary>
        /// Facets are replaced, not merged, and a missing state is replaced by the initial state
        /// first.
        /// </summary>
        private static SearchState SetCurrentFacet(SearchState current, string facet = "", string subfacet = "")
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { CurrentFacet = facet, CurrentSubFacet = subfacet };
        }

        private static SearchState SetCurrentFacet(SearchState current, string facet = "", string subfacet = "", string query = "")
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { CurrentQuery = query, CurrentFacet = facet, CurrentSubFacet = subfacet };
        }

        /// <summary>
        /// Only sets the loading flag; the old results stay visible until the new ones arrive.
        /// </summary>
        private static SearchState Loading(SearchState current)
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { Loading = true };
        }

        /// <summary>
        /// Starting state with ten results per page, no query, empty facet lists and no error,
        /// already marked initialized.
        /// </summary>
        private static SearchState GetInitialState()
        {
            return new SearchState
            {
                CurrentQuery = "",
                Skip = 0,
                Take = 10,
                Total = 0,
                Loading = false,
                Facets = new List<SearchFacet>(),
                FFacets = new List<SearchFacet>(),
                CurrentFacet = "",
                CurrentSubFacet = "",
                IsInitialized = true,
                SearchAll = false,
                FindError = false
            };
        }
    }
}

/*
 * Searches a recycling item list that is fetched once in full from
 * api/RecyclingGuide/GetItemResult and then filtered in memory. GetAll loads that list, passing
 * along whether offline consent was given. Search makes sure the list is present, then matches the
 * query against item names and variants. ClearSearch resets the query but keeps the full list.
 * Every change is published through the state container's Set, and nothing is fetched during
 * server prerender.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using System.Text.Unicode;


namespace Galtenix.Web.Client.Services
{
    public class RecyclingGuideService : IRecyclingGuideService
    {
        private const int MinSearchLength = 3;

        private RecyclingGuideStateContainerService _state;
        private IApiRequestService<ApiManagementType> _requestService;
        private readonly ICookieService _cookieService;

        public RecyclingGuideService(RecyclingGuideStateContainerService state, IApiRequestService<ApiManagementType> requestService, ICookieService cookieService)
        {
            _state = state;
            _requestService = requestService;
            _cookieService = cookieService;
        }
        public RecyclingGuideState State => _state.ViewModel;
        /// <summary>
        /// Publishes the loading state before the fetch, so the UI can react. During prerender it
        /// stops after that step.
        /// </summary>
        public async Task GetAll()
        {
            var current = State;
            current = Loading(current);
            _state.Set(current);

            if (!InfrastructureExtensions.WasmRequest())
            {
                //Server prerender
                return;
            }
            var offlineConsent = await _cookieService.GetOfflineConsent();

            // The flag is true only when consent is stored as true; a null or false consent both
            // pass false.
            var itemResult = await _requestService.GetAsync<List<RecycleItem>>(
                "api/RecyclingGuide/GetItemResult", offlineConsent == true
            );
 
            // SetAll builds a fresh state, so any previous query, results and Total are dropped
            // here.
            current = SetAll(current, itemResult);
            _state.Set(current);
        }

        /// <summary>
        /// Does nothing outside WebAssembly or for a blank query.
        /// </summary>
        public async Task Search(string query, bool hard = false)
        {
            if (InfrastructureExtensions.WasmRequest()
                && !string.IsNullOrWhiteSpace(query))
            {
                var current = State;

                current = Loading(current);

                _state.Set(current);

                // The full list is fetched only when missing or empty. State is read again because
                // GetAll replaced it.
                if (current.AllSearchResult == null || !(current.AllSearchResult?.Any()??false))
                {
                    await GetAll();

                    current = State;
                }

                // Queries under 3 characters only show a hint. A hard search also clears the
                // results and Total. Otherwise, for example while typing "pl", the previous hits
                // stay visible.
                if (query.Length < MinSearchLength)
                {
                    if (hard)
                    {
                        current = current with
                        {
                            SearchResultText = $"Sök på minst {MinSearchLength} tecken",
                            Total = 0,
                            SearchResult = null,
                            CurrentQuery = query,
                            Loading = false
                        };
                    }
                    else
                    {
                        current = current with
                        {
                            SearchResultText = $"Sök på minst {MinSearchLength} tecken",
                            CurrentQuery = query,
                            Loading = false
                        };
                    }
                }

                else
                {
                    // A case-insensitive substring match on the name or any variant. Items without
                    // a sort value are ordered as if it were "z".
                    var searchResult = current?.AllSearchResult?
                        .Where(item => queryIncluded(item.Name.ToLower(), item.Variants, query.ToLower()))
                        .OrderBy(x => x?.SortAs?.SortTypeValue ?? "z").ToList();

                    var count = searchResult?.Count() ?? 0;

                    current = current with
                    {
                        SearchResultText = SearchResultText(count), 
                        CurrentQuery = query,
                        SearchResult = searchResult,
                        Total = count,
                        Loading = false
                    };
                }


                 _state.Set(current);
              
            }
        }

        /// <summary>
        /// Swedish result text, singular only for exactly one hit.
        /// </summary>
        private string SearchResultText(int count) => count switch
        {
            0 => $"Din sökning gav inga träffar",
            1 => $"Din sökning gav {count} träff",
            _ => $"Din sökning gav {count} träffar"
        };

        /// <summary>
        /// The full list (AllSearchResult) is kept, so the next search needs no new fetch.
        /// </summary>
        public void ClearSearch()
        {
            var current = State;

            if (InfrastructureExtensions.WasmRequest())
            {
                current = current with
                {
                    CurrentQuery = string.Empty,
                    SearchResult = null,
                    Total = 0,
                    Loading = false,
                };
                _state.Set(current);
            }


        }

        /// <summary>
        /// Expects the query already lowercased; name and variants are lowercased here before the
        /// Contains check.
        /// </summary>
        private bool queryIncluded(string name, List<string> variants, string query)
        {
            if (name.ToLower().Contains(query))
            {
                return true;
            }

            if (variants?.Where(x => x.ToLower().Contains(query)).Any() == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a result state from a server response. A response without a Model keeps the
        /// previous results and only records Offline.
        /// </summary>
        private RecyclingGuideState Search(string query, RecyclingGuideState current, ApiResult<List<RecycleItem>> itemResult, bool append = false)
        {
            if (itemResult?.Model != null)
            {

                return current with
                {
                    CurrentQuery = query,
                    SearchResult = itemResult.Model,
                    Total = itemResult.Model.Count(),
                    Loading = false
                };
            }
            return current with
            {
                Offline = itemResult.Offline,
                Loading = false,
            };
        }

        private RecyclingGuideState Loading(RecyclingGuideState current)
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with
            {
                Loading = true,
            };
        }

        /// <summary>
        /// Initialized is set even when the Model is null, and Loading falls back to its default.
        /// </summary>
        private RecyclingGuideState SetAll(RecyclingGuideState current, ApiResult<List<RecycleItem>> itemResult)
        {
            return new RecyclingGuideState
            {
                AllSearchResult = itemResult.Model,
                Offline = itemResult.Offline,
                Initialized = true
            };
        }
       

        private RecyclingGuideState GetInitialState()
        {
            return new RecyclingGuideState
            {
                CurrentQuery = "",
                Total = 0,
                Loading = false,
                Initialized= false
            };
        }
    }

    public class RecyclingGuideSearchResult
{
        public RecyclingGuideSearchResult()
        {

        }
    }
}

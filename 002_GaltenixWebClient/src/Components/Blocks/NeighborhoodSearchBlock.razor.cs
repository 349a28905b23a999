/*
 * Drives an address search for neighborhoods. Typing sets SearchTerm: an empty term resets the
 * results and the no-hit flag, while a changed term starts an asynchronous lookup of matching
 * addresses and then an area lookup for each address by postcode. Each set of SearchTerm and each
 * search start bump a shared version counter, so a search that is still waiting on the API drops
 * its results once a newer term arrives. Results are built in a separate list and swapped in only
 * when the whole loop finishes. Picking a result sets both the term and the selected area.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NeighborhoodSearchBlockBase : BlockBase<NeighborhoodSearchBlockModel>
    {
        protected List<AddressWithArea> results = new();
        private string searchterm;
        protected string SearchTerm
        {
            get => searchterm;
            set
            {
                searchterm = value;
                // Bumping this even for empty or repeated values makes any in-flight search stale,
                // so it cannot overwrite the cleared state.
                _searchVersion++;
                if (string.IsNullOrEmpty(searchterm))
                {
                    results.Clear();
                    ShowNoHitResult = false;
                    // Resetting this lets the previous term trigger a fresh search when it is
                    // typed again.
                    _lastSearchTerm = string.Empty;
                    ClearActiveArea();
                }
                else if (searchterm != _lastSearchTerm)
                {
                    // The search is not awaited, so the setter returns at once; staleness is
                    // handled by the version checks inside the search.
                    _ = SearchAddressAsync();
                }
            }
        }
        string _lastSearchTerm = string.Empty;
        private int _searchVersion;
        /// <summary>
        /// True only after a search that is still current finishes with no addresses.
        /// </summary>
        protected bool ShowNoHitResult = false;
        /// <summary>
        /// Area of the chosen result; empty means no area is selected.
        /// </summary>
        public string SelectedArea = string.Empty;
        public string Test { get; set; }

        protected async Task SearchAddressAsync()
        {
            // Example: the setter moves the counter from 3 to 4 and this line makes it 5; if the
            // user types again before the API answers, the counter reaches at least 6 and this
            // search returns early.
            var version = ++_searchVersion;
            // Captured so that a later change to searchterm does not alter what this run records
            // as its last term.
            var term = searchterm;
            StateHasChanged();
            ClearActiveArea();
            var addresses = await _apiService.GetAddressSearch(term);
            if (version != _searchVersion)
                return;
            if (addresses == null || addresses.Length == 0)
            {
                results.Clear();
                ShowNoHitResult = true;
                // Recording the term stops the same input from searching again.
                _lastSearchTerm = term;
                StateHasChanged();
            }
            else
            {
                var newResults = new List<AddressWithArea>();
                foreach (var searchItem in addresses)
                {
                    var result = new AddressWithArea
                    {
                        Address = searchItem.Address,
                        Postcode = searchItem.Postcode,
                        Postarea = searchItem.Postarea
                    };
                    // Area lookups run one at a time, and the version is checked again after each
                    // so an outdated search stops partway through the loop.
                    var areaResult = await _apiService.GetAreaMemberships(result.Postcode);
                    if (version != _searchVersion)
                        return;
                    if (areaResult != null && areaResult.Length > 0)
                    {
                        // Only the first membership returned is used.
                        result.Area = areaResult[0].Area;
                        result.Color = areaResult[0].Color;
                        result.PostareaInGaltenix = true;
                    }
                    newResults.Add(result);
                }
                // The visible list changes only here, after every address has its area, so a
                // half-built list is never shown.
                results.Clear();
                results.AddRange(newResults);
                _lastSearchTerm = term;
            }
            StateHasChanged();
        }


        protected override async Task OnInitializedAsync()
        {
            ViewModel = await GetViewModel();
            RenderedFirstTime = true;
        }

        protected void SetActiveArea(AddressWithArea address, bool zoomtomap)
        {
            SearchTerm = address.Address;
            ShowNoHitResult = false;
            // The SearchTerm assignment can start a search that clears SelectedArea before its
            // first await, so the area is set afterward to keep it.
            SelectedArea = address.Area ?? string.Empty;
        }

        protected void ClearActiveArea()
        {
            SelectedArea = string.Empty;
        }

        protected void ClearSearch()
        {
            SearchTerm = string.Empty;
        }

        protected void OnInput(ChangeEventArgs e)
        {
            // Trimming turns whitespace-only input into an empty term, which resets the search the
            // same way ClearSearch does.
            SearchTerm = e.Value.ToString()?.Trim();
        }
    }

    public class NeighborhoodSearchBlockModel : IBlockViewModel
    {
        public XHtmlString Title { get; set; }
        public XHtmlString MainBody { get; set; }
        public string NoHitText { get; set; }
        public string SouthAddress { get; set; }
        public string SouthText { get; set; }
        public string SouthLink { get; set; }
        public string SouthAddress2 { get; set; }
        public string SouthLink2 { get; set; }
        public string EastAddress { get; set; }
        public string EastText { get; set; }
        public string EastLink { get; set; }
        public string WestAddress { get; set; }
        public string WestText { get; set; }
        public string WestLink { get; set; }
    }
}

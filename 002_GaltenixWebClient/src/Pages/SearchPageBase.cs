/*
 * Backs the search page. It makes sure the shared search state is initialised, then reads the
 * query, section and subsection parameters from the current URL. A section sets the current facet
 * through the search service, and a non-empty query starts a search. DoSearch lets the view start
 * later searches.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using System;
using System.Collections.Specialized;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages
{
    public class SearchPageBase : PageComponentBase<SearchPageViewModel>
    {
        protected string CurrentQuery = "";
        protected string CurrentFacet = "";
        protected string CurrentSubFacet = "";

        [Inject]
        public NavigationManager NavigationManager { get; set; }

        [Inject]
        public ISearchService SearchService { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Initial state is set only when the shared search state is not yet initialised, so
            // state kept by the container is not reset.
            if (SearchState?.ViewModel?.IsInitialized != true)
            {
                await SearchService.SetInitialState();
            }

            await base.OnInitializedAsync();

            // The parameters come from the full current URI, so only the "query", "section" and
            // "subsection" keys are read.
            NameValueCollection queryString = HttpUtility.ParseQueryString(new Uri(NavigationManager.Uri).Query);
            var query = queryString["query"];
            var facet = queryString["section"];
            var subFacet = queryString["subsection"];
           
            if (!string.IsNullOrEmpty(query))
            {
                CurrentQuery = query;
            }
            if (!string.IsNullOrEmpty(facet))
            {
                CurrentFacet = facet;
                if (!string.IsNullOrEmpty(subFacet))
                {
                    // The sub-facet is the section and subsection joined directly, so section "a"
                    // and subsection "b" give "ab". A subsection without a section is ignored.
                    CurrentSubFacet = CurrentFacet + subFacet;
                }

                // The facet is set before the search below runs, and it is passed the query read
                // from the URL.
                await SearchService.SetCurrentFacet(CurrentFacet, CurrentSubFacet, CurrentQuery);
            }

            if (!string.IsNullOrEmpty(CurrentQuery))
            {
                await SearchService.Search(CurrentQuery);
            }
        }

        /// <summary>
        /// Passes the term straight to the service without the empty check that initialisation
        /// applies.
        /// </summary>
        protected void DoSearch(string searchTerm)
        {
            SearchService.Search(searchTerm);
        }

        [Inject]
        protected SearchStateContainerService SearchState { get; set; }
    }
}

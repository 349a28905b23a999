/*
 * Exposes search state, with asynchronous search (skip defaults to zero), paging, reset to an
 * initial state, and facet selection.
 */
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public interface ISearchService
    {
        Task Search(string query, int skip = 0);
        Task PageChanged(int page);
        /// <summary>
        /// The two SetCurrentFacet overloads differ only in the third argument: a bool flag here, a
        /// query string below.
        /// </summary>
        Task SetCurrentFacet(string facet, string subfacet, bool search);
        Task SetCurrentFacet(string facet, string subfacet, string query);
        Task SetInitialState();
        SearchState State { get; }
    }
}

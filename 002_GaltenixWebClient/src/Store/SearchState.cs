/*
 * Holds one snapshot of site search: results, paging numbers, facet lists and selections, the
 * query, and status flags. It has no factory, so a new instance starts at zeros, nulls and false.
 */
using Galtenix.Web.Shared.Search.Models;

namespace Galtenix.Web.Client.Store;

public record SearchState
{
    public SearchResult SearchResult { get; init; }

    /// <summary>
    /// These paging values are stored independently and nothing here keeps them consistent, so an
    /// update should set them together.
    /// </summary>
    public int Skip { get; init; }

    public int Take { get; init; }

    public int Total { get; init; }

    public int CurrentPage { get; init; }

    public int NumberOfPages { get; init; }

    public bool Loading { get; init; }

    public IEnumerable<SearchFacet> Facets { get; init; }

    public IEnumerable<SearchFacet> FFacets { get; init; }
        
    public SearchFacets CurrentFacets { get; init; }

    public bool SearchAll { get; init; }

    public string CurrentFacet { get; init; }

    public string CurrentSubFacet { get; init; }

    /// <summary>
    /// This is the only property with a public setter, so any caller can change the query on an
    /// existing instance.
    /// </summary>
    public string CurrentQuery { get; set; }

    public bool Offline { get; init; }

    public bool IsInitialized { get; init; }

    public bool FindError { get; init; }
}

/*
 * Shapes of search responses: result lists with hit counts and facets, a content API result that
 * holds page models, and per-hit data such as title, excerpt, URL, breadcrumbs and dates. Several
 * per-hit fields are typed as object, so they take whatever the JSON holds.
 */
namespace Galtenix.Web.Shared.Search.Models
{
    using System;
    using System.Collections.Generic;
    using Galtenix.Web.Shared.ViewModels;

    public class CustomAncestors
    {
        public string StringValue { get; set; }

    }

    public class MetaData
    {
        public CustomAncestors CustomAncestors { get; set; }
    }

    public class ResultItem
    {
        public string Title { get; set; }

        public string Excerpt { get; set; }

        public string Url { get; set; }

        public IEnumerable<SimpleLinkItemViewModel> BreadCrumbs { get; set; }

        public string TypeName { get; set; }
        public object HitTypeName { get; set; }

        public string Section { get; set; }

        public string Subsection { get; set; }

        public object Authors { get; set; }

        public DateTime? PublishDate { get; set; }

        public DateTime? UpdateDate { get; set; }

        public object ImageUri { get; set; }

        public object GeoLocation { get; set; }

        public object Filename { get; set; }

        public object FileExtension { get; set; }

        public MetaData MetaData { get; set; }

        /// <summary>
        /// Example: an absolute Url whose path is /a/b and whose query is ?x=1 gives "/a/b?x=1". A
        /// null Url gives an empty string, while a relative or malformed Url makes the Uri
        /// constructor throw UriFormatException.
        /// </summary>
        public string GetRelativePath()
        {
            if (Url != null)
            {
                return new System.Uri(Url).PathAndQuery;
            }
            return "";
        }

    }

    public class SearchResult
    {
        public int totalHits { get; set; }

        public List<ResultItem> result { get; set; }

        public List<SearchFacet> facets { get; set; }
        public List<SearchFacet> ffacets { get; set; }

        public bool searchAll { get; set; }
    }

    public class ContentApiSearchResult
    {
        public int totalMatching { get; set; }

        /// <summary>
        /// When MinimalPageTypeConverter is in the serializer options, each entry is read as the
        /// concrete page model named by its contentType.
        /// </summary>
        public List<Galtenix.Web.Shared.ViewModels.Pages.PageBaseViewModel> results { get; set; }
    }

    public class SearchFacets
    {
        public IEnumerable<SearchFacet> CurrentFFacets { get; set; }
        public IEnumerable<SearchFacet> CurrentPFacets { get; set; }
    }

    public class SearchFacet
    {
        public string FacetId { get; set; }
        public string FacetName { get; set; }
    }

}

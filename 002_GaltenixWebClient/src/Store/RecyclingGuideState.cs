/*
 * Keeps recycling guide search state: a full result list and a separate current result list, the
 * query, total, result text, and status flags.
 */
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Store
{
    public record RecyclingGuideState
    {
        public List<RecycleItem> AllSearchResult { get; set; }
        public List<RecycleItem> SearchResult { get; set; }
        public string CurrentQuery { get; set; }
        public int Total { get; set; }
        public bool Loading { get; set; }
        public bool Initialized { get; set; }
        public bool Offline { get; init; }

        public string SearchResultText { get; set; }
    }

}

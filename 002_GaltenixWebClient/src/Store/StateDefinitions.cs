/*
 * Records that hold client state for each part of the site, each a snapshot with its own loading,
 * initialisation and offline flags. Records compare by value, but collection members compare by
 * reference, so a changed list must be a new instance to count as a different state.
 */
#nullable enable
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;
using Galtenix.Web.Shared.ViewModels.Widgets.Jobs;

namespace Galtenix.Web.Client.Store
{
    public record JobsState
    {
        public IEnumerable<JobListItem>? Jobs { get; init; }
        public VacancyViewModel Vacancy { get; set; }
        public bool Loading { get; init; }
        public bool Initialized { get; init; }
        public bool Offline { get; init; }
    }
    public record MySortingState
    {
        public List<CartItem> SavedItems { get; set; }
        /// <summary>
        /// Computed on every read, so it follows SavedItems without being stored; a null list gives
        /// 0, and a list of three items gives 3.
        /// </summary>
        public int Total => SavedItems?.Count ?? 0;
        public bool Animate { get; set; }
        public bool Initialized { get; set; }
        public bool Offline { get; init; }

        /// <summary>
        /// A null savedItems is replaced by an empty list, so the returned state never starts with
        /// a null list; every flag starts false.
        /// </summary>
        internal static MySortingState InitialState(List<CartItem> savedItems)
        {
            return new MySortingState
            {
                Animate = false,
                Initialized = false,
                SavedItems = savedItems ?? new List<CartItem>(),
                Offline = false
            };
        }
    }

    public record NeighborhoodsState
    {
        public IEnumerable<NeighborhoodListItem> Neighborhoods { get; set; }
        public string JSON { get; set; }
        public bool Loading { get; set; }
        public bool Initialized { get; set; }
        public bool Offline { get; init; }
    }
    public record NewsState : NewsPressState
    {
        /// <summary>
        /// A constant, so it belongs to the type rather than being carried or copied with each
        /// state instance.
        /// </summary>
        public const int PageSize = 9;
    }

    public record ObjektvisionState
    {
        public IEnumerable<string> ObjektvisionTypes { get; init; }
        public IEnumerable<ObjektvisionItem> PublishedObjektvisionItems { get; init; }
        public IEnumerable<ObjektvisionItem> FilteredObjektvisionItems { get; init; }
        public List<Place> Places { get; init; }
        public ObjektvisionItem ObjektvisionItem { get; init; }
        public bool Loading { get; init; }
        public bool Offline { get; init; }
    }
    public record OpenTimesState
    {
        /// <summary>
        /// Nullable, so readers must handle any of these responses being absent.
        /// </summary>
        public OpenTimesResponse? OpenTimes { get; init; }
        public VisitorStatisticRespons? TvetaVisitorStatisticResponse { get; init; }
        public VisitorStatisticRespons? ReturenVisitorStatisticResponse { get; init; }
        public bool Loading { get; init; }
        public bool Offline { get; init; }

    }
}

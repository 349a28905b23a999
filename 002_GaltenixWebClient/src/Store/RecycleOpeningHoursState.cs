/*
 * Holds recycling centre opening hours, a separate JSON string, and flags for loading,
 * initialisation and offline status.
 */
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Store
{
    public record RecycleOpeningHoursState
    {
        public RecycleOpenHoursViewModel RecycleOpeningHours { get; set; }
        public string JSON { get; set; }
        public bool Loading { get; set; }

        public bool Initialized { get; set; }

        public bool Offline { get; init; }

    }
}

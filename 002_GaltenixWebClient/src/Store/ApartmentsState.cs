/*
 * Holds one snapshot of the listings state as an immutable record with init-only properties, so a
 * change means building a new instance, for example with a with-expression, and InitialState
 * supplies the first snapshot.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Vitec;

namespace Galtenix.Web.Client.Store
{
    public record ApartmentsState
    {
        public int RentMax { get; init; }

        public int RentMin { get; init; }

        public IEnumerable<int> Rooms { get; init; }

        public int MaxRooms { get; init; }

        public int MinRooms { get; init; }

        public IEnumerable<string> Areas { get; init; }

        public IEnumerable<string> ApartmentTypes { get; init; }

        public IEnumerable<ApartmentViewModel> PublishedApartments { get; init; }

        public IEnumerable<ApartmentViewModel> FilteredApartments { get; init; }

        public ApartmentViewModel VacantApartment { get; init; }

        public bool Loading { get; init; }

        public bool IsInitialized { get; init; }

        /// <summary>
        /// Starts false on every instance, including the one from InitialState, which does not set
        /// it.
        /// </summary>
        public bool Offline { get; init; } = false;

        /// <summary>
        /// Alla taggar som kan filtreras.
        /// Privat, hämtas med property Tags.
        /// </summary>
        private IEnumerable<string> tags;

        /// <summary>
        /// All taggar som kan filtreras.
        /// </summary>
        public IEnumerable<string> Tags
        {
            get => tags;
            // Unlike the other members, this can be reassigned after construction, but only from
            // code in the same assembly.
            internal set => tags = value;
        }

        /// <summary>
        /// Gives every collection an empty list so consumers can enumerate without null checks,
        /// leaves VacantApartment and Tags null, and starts as loading and not initialized.
        /// </summary>
        internal static ApartmentsState InitialState() => new()
        {
            PublishedApartments = new List<ApartmentViewModel>(),
            FilteredApartments = new List<ApartmentViewModel>(),
            Areas = new List<string>(),
            ApartmentTypes = new List<string>(),
            VacantApartment = null,
            RentMax = 0,
            RentMin = 0,
            MaxRooms = 0,
            MinRooms = 0,
            Rooms = new List<int>(),
            Loading = true,
            IsInitialized = false
        };
    }
}

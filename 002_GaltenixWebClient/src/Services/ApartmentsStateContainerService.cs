/*
 * Holds the shared apartments state and raises OnStateChange after each Set. SetObject and
 * SetPublished never change the stored record in place: they build a copy with `with` from the
 * current state, or from ApartmentsState.InitialState when none exists, and pass it to Set, so
 * subscribers always receive a new instance.
 */
using System;
using System.Linq;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Vitec;

namespace Galtenix.Web.Client.Services
{
    public class ApartmentsStateContainerService
    {
        public ApartmentsState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(ApartmentsState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }
        public void SetObject(ApartmentViewModel apt)
        {
            // Selecting an apartment also clears Loading, because it ends a pending load.
            var viewModel = ViewModel ?? ApartmentsState.InitialState();
            viewModel = viewModel with
            {
                VacantApartment = apt,
                Loading = false
            };
            Set(viewModel);
        }
        public void SetPublished(ApiResult<ApartmentsContainerModel> result)
        {
            var data = result?.Model;
            var viewModel = ViewModel ?? ApartmentsState.InitialState();

            // A null result or a null model resets to the initial state, discarding earlier
            // apartments but keeping the result's Offline flag, and still marks the state
            // initialized.
            if (data == null)
            {
                viewModel = ApartmentsState.InitialState();
                viewModel = viewModel with
                {
                    Loading = false,
                    Offline = result?.Offline ?? false,
                    IsInitialized = true
                };
                Set(viewModel);

                return;
            }
            // Filtering starts from the full published list, and ApartmentTypes is the tag list
            // sorted in ascending order while Tags keeps the server's order.
            viewModel = viewModel with
            {
                PublishedApartments = data.PublishedObjects,
                FilteredApartments = data.PublishedObjects,
                RentMax = data.MaxPrice,
                RentMin = data.MinPrice,
                MaxRooms = data.MaxRooms,
                MinRooms = data.MinRooms,
                Rooms = data.Rooms,
                ApartmentTypes = data.Tags.OrderBy(x => x),
                Tags = data.Tags,
                Areas = data.Areas,
                Loading = false,
                Offline = false,
                IsInitialized = true
            };
            Set(viewModel);
        }
        private void Notify() => OnStateChange?.Invoke();
    }
}

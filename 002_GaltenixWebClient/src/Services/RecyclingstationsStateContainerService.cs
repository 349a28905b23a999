/*
 * Holds the recycling stations state and raises OnStateChange after each Set. SetObject and
 * SetRecyclingStations build a copy with `with` from the current state, or from
 * RecyclingStationsState.InitialState, and pass it to Set.
 */
using System;
using System.Linq;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Services
{
    public class RecyclingstationsStateContainerService
    {
        public RecyclingStationsState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(RecyclingStationsState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }
        public void SetObject(RecyclingStationViewModel station)
        {
            // Selecting a station also clears Loading, since it ends a pending load.
            var viewModel = ViewModel ?? RecyclingStationsState.InitialState();
            viewModel = viewModel with
            {
                CurrentStation = station,
                Loading = false
            };
            Set(viewModel);
        }
        public void SetRecyclingStations(ApiResult<System.Collections.Generic.IEnumerable<RecyclingStationViewModel>> result)
        {
            var data = result?.Model;
            var viewModel = ViewModel ?? RecyclingStationsState.InitialState();

            // A null result, a null model or an empty sequence all reset to the initial state,
            // dropping earlier stations but keeping the result's Offline flag, and mark the state
            // initialized.
            if (data == null || !data.Any())
            {
                viewModel = RecyclingStationsState.InitialState();
                viewModel = viewModel with
                {
                    Loading = false,
                    Offline = result?.Offline ?? false,
                    IsInitialized = true
                   
                };
                Set(viewModel);

                return;
            }
            // The sequence is stored as received, without copying, and Offline is cleared because
            // data arrived.
            viewModel = viewModel with
            {
                Stations = data,
                Loading = false,
                Offline = false,
                IsInitialized = true
            };
            Set(viewModel);
        }
        private void Notify() => OnStateChange?.Invoke();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Services
{
    /// <summary>
    /// Loads recycling stations from api/Thor/Stations into a shared container and picks the
    /// current station by id from that list. Both public entry points do nothing during server
    /// prerender. LoadCurrentStation depends on LoadAll having filled Stations first; until then it
    /// returns without changing anything.
    /// </summary>
    public class RecyclingStationService : IRecyclingStationService
    {
        private readonly IApiRequestService<ApiManagementType> _apiRequestService;
        private readonly RecyclingstationsStateContainerService _state;

        public RecyclingStationService(
            IApiRequestService<ApiManagementType> apiRequestService,
            RecyclingstationsStateContainerService state)
        {
            _apiRequestService = apiRequestService;
            _state = state;
        }

        public async Task LoadAll()
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                var current = _state.ViewModel;

                // A request is made when there is no state, the state is not initialized, or it
                // holds no stations.
                if (current == null || 
                    !current.IsInitialized || 
                    !current.Stations.Any())
                {
                    await LoadAndSetStations();
                }
            }
        }

        private async Task LoadAndSetStations()
        {
            var current = _state.ViewModel;
            // A second guard, so a list that is already filled is never requested again.
            if (current?.Stations?.Any() ?? false)
            {
                return;
            }

            RecyclingStationService.Loading(current);
            //Server prerender
            if (!InfrastructureExtensions.WasmRequest())
            {
                return;
            }
            var itemResult = await _apiRequestService.GetAsync<IEnumerable<RecyclingStationViewModel>>(
                "api/Thor/Stations");

            // The whole ApiResult goes to the container, offline flag included.
            _state.SetRecyclingStations(itemResult);
        }

        public void LoadCurrentStation(string itemId)
        {
            //Server prerender
            if (!InfrastructureExtensions.WasmRequest())
            {
                return;
            }

            var value = _state?.ViewModel;
            // The lookup runs only when no station is current or the id differs, which avoids
            // setting the same station again.
            if (value?.CurrentStation == null || value?.CurrentStation.Id != itemId)
            {
                if (value == null
                    || value.Stations == null)
                {
                    return;
                }

                // Ids match ignoring case, so "ab1" finds "AB1". When nothing matches, null is
                // passed to SetObject.
                var item = value.Stations.FirstOrDefault(x => string.Equals(x.Id, itemId, StringComparison.InvariantCultureIgnoreCase));
                _state.SetObject(item);

            }
        }

        private static void Loading(RecyclingStationsState current)
        {
            if (current == null)
            {
                RecyclingStationsState.InitialState();
            }
        }
    }
}

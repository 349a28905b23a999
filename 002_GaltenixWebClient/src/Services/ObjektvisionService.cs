/*
 * Loads all ObjektvisionItem entries with one request and then filters them locally by sub-type,
 * with no further requests. Load stores the full list twice, as the published source and as the
 * shown filtered list. It also stores map places and the distinct sub-type names.
 * FilterObjektvision always starts from the published list held in the container, so each filter
 * replaces the previous one instead of narrowing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Services
{
    public class ObjektvisionService : IObjektvisionService
    {
        private readonly ObjektvisionStateContainerService _state;
        private readonly IApiRequestService<ApiManagementType> _requestService;

        public ObjektvisionService(ObjektvisionStateContainerService state, IApiRequestService<ApiManagementType> requestService)
        {
            _state = state;
            _requestService = requestService;
        }

        public ObjektvisionState State => _state.ViewModel;

        public Task FilterObjektvision(CurrentObjektvisionFilter filter)
        {
            var current = FilterObjektvision(_state.ViewModel, filter);
            _state.Set(current);

            return Task.CompletedTask;
        }
        public async Task Load()
        {
            var current = _state.ViewModel;

            // The check is on the filtered list, so a filter that left nothing shown makes the
            // next Load request everything again.
            if (!(current?.FilteredObjektvisionItems?.Any() ?? false))
            {
                current = Loading(current);

                _state.Set(current);

                if (InfrastructureExtensions.WasmRequest())
                {
                    var objektvisionItems = await _requestService.GetAsync<ObjektvisionContainer>("api/objektvision/getall");

                    current = Load(current, objektvisionItems);

                    _state.Set(current);
                }
            }
        }

        public ObjektvisionState FilterObjektvision(ObjektvisionState current, CurrentObjektvisionFilter filter)
        {
            // Reads the container's published list rather than the one on current, so the source
            // is always the full loaded set.
            var objektvisions = _state.ViewModel.PublishedObjektvisionItems;

            if (filter.ObjektvisionTypes != null && filter.ObjektvisionTypes.Any())
            {
                // Pairs each item with each of its sub-types, keeps the pairs whose sub-type is in
                // the filter, and maps them back to the item. An item with SubTypes ["A","B"]
                // under the filter ["A","B"] appears twice until Distinct reduces it to one.
                objektvisions = objektvisions.SelectMany(item => item.SubTypes, (item, prop) => new { item = item, prop = prop }).Where(c => filter.ObjektvisionTypes.Contains(c.prop.ToString())).Select(c => c.item).ToList().Distinct().ToList();
            }

            // A null or empty filter leaves the whole published list shown.
            return current with { FilteredObjektvisionItems = objektvisions, Loading = false };
        }

        private static ObjektvisionState Load(ObjektvisionState current, ApiResult<ObjektvisionContainer> objektvisionItems)
        {
            var types = new List<string>();
            // Sub-types from all items are gathered and deduplicated, which gives the type names
            // offered for filtering.
            if (objektvisionItems?.Model != null)
            {
                foreach (var item in objektvisionItems.Model.Result)
                {
                    var subtypes = item.SubTypes;

                    types.AddRange(subtypes);
                }

                types = types.Distinct().ToList();

                return current with
                {
                    PublishedObjektvisionItems = objektvisionItems?.Model.Result,
                    FilteredObjektvisionItems = objektvisionItems?.Model.Result,
                    Places = GetPlaces(objektvisionItems?.Model?.Result),
                    ObjektvisionTypes = types,
                    Loading = false
                };
            }

            // Without a model the item lists stay as they were, and only Offline and Loading
            // change.
            return current with
            {
                Offline = objektvisionItems.Offline,
                Loading = false
            };
        }

        private static List<Place> GetPlaces(IEnumerable<ObjektvisionItem> objektvisionItems)
        {
            if (objektvisionItems == null || !objektvisionItems.Any())
            {
                return new List<Place>();
            }

            // Produces one place per item, with the item's Id turned into a string for ObjectId.
            return objektvisionItems.Select(item => new Place { Latitude = item.Location.lat, Longitude = item.Location.lng, Address = item.Address, Url = item.DescriptionUrl, ObjectId = item.Id.ToString() }).ToList();
        }

        private static ObjektvisionState Loading(ObjektvisionState current)
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { Loading = true };
        }

        private static ObjektvisionState GetInitialState()
        {
            return new ObjektvisionState()
            {
                PublishedObjektvisionItems = new List<ObjektvisionItem>(),
                FilteredObjektvisionItems = new List<ObjektvisionItem>(),
                ObjektvisionTypes = new List<string>(),
                Loading = false
            };
        }
    }
}

/*
 * Keeps opening times and two visitor statistics in a shared state container and fetches them from
 * the API. Load marks the state as loading and requests the opening times on every call, without
 * checking for data already held, then stores the result. LoadStatistic requests the two statistic
 * endpoints one after the other. It stores both responses in one update and leaves Loading and the
 * opening times untouched.
 */
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Services
{
    public class OpenTimesService : IOpenTimesService
    {
        private readonly OpenTimesStateContainerService _state;
        private readonly IApiRequestService<ApiManagementType> _requestService;

        public OpenTimesService(OpenTimesStateContainerService state, IApiRequestService<ApiManagementType> requestService)
        {
            _state = state;
            _requestService = requestService;
        }

        public OpenTimesState State => _state.ViewModel;

        public async Task Load()
        {
            var current = _state.ViewModel;
            current = Loading(current);
            _state.Set(current);

            var openTimes = await _requestService.GetAsync<OpenTimesResponse>("api/RecycleOpenTimes/GetAllOpenTimes");
            current = Load(current, openTimes);

            _state.Set(current);
        }

        public async Task LoadStatistic()
        {
            var current = _state.ViewModel;

            var returenStatisticResponse = await _requestService.GetAsync<VisitorStatisticRespons>("api/RecycleOpenTimes/GetReturenVisitorStatisics");
            // This second request starts only after the first has completed.
            var tvetaStatisticResponse = await _requestService.GetAsync<VisitorStatisticRespons>("api/RecycleOpenTimes/GetTvetaVisitorStatisics");

            current = Load(tvetaStatisticResponse, returenStatisticResponse);
            _state.Set(current);
        }
        /// <summary>
        /// Builds on the state held once both responses have arrived, so changes made during the
        /// awaits are kept. A missing model becomes a new, empty response object, so neither field
        /// is set to null.
        /// </summary>
        private OpenTimesState Load(ApiResult<VisitorStatisticRespons> tvetaStatisticResponse, ApiResult<VisitorStatisticRespons> returenStatisticResponse)
        {
            return _state.ViewModel with
            {
                TvetaVisitorStatisticResponse = tvetaStatisticResponse?.Model ?? new VisitorStatisticRespons(),
                ReturenVisitorStatisticResponse = returenStatisticResponse?.Model ?? new VisitorStatisticRespons(),
            };
        }
        private static OpenTimesState Load(OpenTimesState current, ApiResult<OpenTimesResponse> openTimes)
        {
            // On success the opening times are replaced; without a model only Offline is copied,
            // and the previous OpenTimes stay.
            if (openTimes?.Model != null)
            {
                return current with { OpenTimes = openTimes?.Model, Loading = false };
            }

            return current with
            {
                Offline = openTimes.Offline,
                Loading = false
            };
        }

        /// <summary>
        /// A null state is replaced by the initial one, with an empty OpenTimesResponse, before
        /// Loading is set.
        /// </summary>
        private static OpenTimesState Loading(OpenTimesState current)
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { Loading = true };
        }
        private static OpenTimesState GetInitialState()
        {
            return new OpenTimesState()
            {
                OpenTimes = new OpenTimesResponse(),
                Loading = false
            };
        }
    }
}

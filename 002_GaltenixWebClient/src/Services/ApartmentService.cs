/*
 * Requests the published apartments from one fixed API route, passing false for the offline flag,
 * and returns the request service's ApiResult holding the container model.
 */
using System;
using System.Threading.Tasks;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Json;
using Galtenix.Web.Shared.ViewModels.Vitec;

namespace Galtenix.Web.Client.Services
{
    public class ApartmentService : IApartmentService
    {
        /// <summary>
        /// Set once by the constructor, and every call goes through it.
        /// </summary>
        private IApiRequestService<ApiManagementType> _apiRequestService;
        public ApartmentService(IApiRequestService<ApiManagementType> apiRequestService)
        {
            _apiRequestService = apiRequestService;
        }
        public async Task<ApiResult<ApartmentsContainerModel>> GetApartments()
        {
            string url = "api/Vitec/GetPublishedApartments/1";
            return !string.IsNullOrEmpty(url) ? await _apiRequestService.GetAsync<ApartmentsContainerModel>(url, false) : null;
        }

    }
}

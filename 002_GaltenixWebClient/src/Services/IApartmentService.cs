/*
 * Contract for fetching the apartments container wrapped in an ApiResult.
 */
using Galtenix.Web.Shared.ViewModels.Vitec;

namespace Galtenix.Web.Client.Services;

public interface IApartmentService
{
    Task<ApiResult<ApartmentsContainerModel>> GetApartments();
}

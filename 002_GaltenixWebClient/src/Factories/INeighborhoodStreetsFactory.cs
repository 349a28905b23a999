/*
 * Contract that flattens neighborhood address view models into a list of strings.
 */
using Galtenix.Web.Shared.ViewModels.Lists;

namespace Galtenix.Web.Client.Factories;

public interface INeighborhoodStreetsFactory
{
    List<string> GetAllAddresses(List<NeighborhoodAddressViewModel> addresses);
}

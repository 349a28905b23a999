/*
 * Declares an asynchronous LoadAll and a synchronous LoadCurrentStation keyed by a string item id.
 */
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Services
{
    public interface IRecyclingStationService
    {
        Task LoadAll();

        void LoadCurrentStation(string itemId);
    }
}

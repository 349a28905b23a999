/*
 * Exposes guide state, with an asynchronous search that takes an optional hard flag, a synchronous
 * ClearSearch, and a GetAll load.
 */
using System.Threading.Tasks;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Services
{
    public interface IRecyclingGuideService
    {
        Task Search(string query, bool hard = false);

        void ClearSearch();

        Task GetAll();

        RecyclingGuideState State { get; }
    }
}

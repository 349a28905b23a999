/*
 * Exposes state, with an asynchronous load and filtering by a current filter object.
 */
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public interface IObjektvisionService
    {
        Task Load();
        Task FilterObjektvision(CurrentObjektvisionFilter filter);
        ObjektvisionState State { get; }

    }
}

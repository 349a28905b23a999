/*
 * Declares two asynchronous loads, one general and one for statistics.
 */
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public interface IOpenTimesService
    {
        Task Load();
        Task LoadStatistic();
    }
}

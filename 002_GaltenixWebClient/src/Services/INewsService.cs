/*
 * Exposes news state, with asynchronous steps to load, advance a page, and toggle a category,
 * which may be null.
 */
using IndexedDB.Blazor;
using System.Collections.Concurrent;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public interface INewsService
    {
        Task ToggleSelection(int? category);
        Task NextPage();
        Task Load();
        NewsState State { get; }
    }

}

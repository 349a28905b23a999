/*
 * Exposes press state, with asynchronous toggles for category and type and a load that takes list
 * and view page names.
 */
using IndexedDB.Blazor;
using System.Collections.Concurrent;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public interface IPressService
    {
        Task ToggleSelection(string category);
        Task ToggleType(string type);
        /// <summary>
        /// NextPage has two overloads: this one takes an explicit page number, and the next one
        /// takes none.
        /// </summary>
        Task NextPage(int page);
        Task NextPage();
        Task LoadPress(string listPage, string viewPage);

        PressState State { get; }
    }
}

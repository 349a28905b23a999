/*
 * Keeps the saved recycling cart items and mirrors them in browser local storage. Initialize loads
 * the list once in the browser, and Set writes SavedItems back before raising OnStateChange;
 * DeleteItem and ClearItems change the current list in place and then call Set, so storage and
 * subscribers follow every change.
 */
using Blazored.LocalStorage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class MySortingStateContainerService
    {
        public event Action OnStateChange;

        private ILocalStorageService _localStorageService;

        /// <summary>
        /// Local storage key under which SavedItems is persisted and read back.
        /// </summary>
        private const string CartStorageKey = "RecyclingCart";

        public MySortingState ViewModel { get; set; }

        public MySortingStateContainerService(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        /// <summary>
        /// Storage is written before Notify, so subscribers run only after the saved list matches
        /// the state.
        /// </summary>
        public async Task Set(MySortingState viewModel)
        {
            ViewModel = viewModel;

            await _localStorageService.SetItemAsync(CartStorageKey, viewModel.SavedItems);

            Notify();
        }
        public async Task DeleteItem(CartItem item)
        {
            System.Console.WriteLine($"[SortCartState] Removing {item}");
            var viewModel = ViewModel;
            // A missing state or an empty list returns early, without a storage write or a
            // notification.
            if (viewModel?.SavedItems == null || viewModel.SavedItems.Count == 0)
            {
                return;
            }
             
            // Storage and subscribers are updated only when Remove actually took an item out of
            // the list.
            if(viewModel.SavedItems.Remove(item))
                await Set(viewModel);
        }

        public async Task ClearItems()
        {
            System.Console.WriteLine("[SortCartState] Clear items");
            var viewModel = ViewModel;
            if (viewModel?.SavedItems == null || viewModel.SavedItems.Count == 0)
            {
                return;
            }
            // Clears the existing list object, so any holder of that same list sees it emptied.
            viewModel.SavedItems.Clear();
            await Set(viewModel);
        }

        public async Task Initialize()
        {
            // Does nothing on the server, and nothing once a state exists, so repeated calls read
            // local storage at most once.
            if (!InfrastructureExtensions.WasmRequest())
                return;

            if (ViewModel != null)
                return;

            try
            {
                var items = await _localStorageService.GetItemAsync<List<CartItem>>(CartStorageKey);
                ViewModel = MySortingState.InitialState(items);

            }
            catch
            {
                // A failed storage read starts from the initial state built without stored items.
                ViewModel = MySortingState.InitialState(null);
            }
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

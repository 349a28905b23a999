/*
 * Adds or removes recycle items in the shared sorting state and drives an Animate flag through
 * timed steps. Each step is published through the state container, and isActive true means the
 * item is currently saved and will be removed. Under WebAssembly an addition sets Animate, waits,
 * publishes the new list, then clears Animate after a further delay.
 */
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Services
{
    public class MySortingService : IMySortingService
    {
        private MySortingStateContainerService _state;

        public MySortingService(MySortingStateContainerService state)
        {
            _state = state;
        }

        public MySortingState State => _state.ViewModel;

        public async Task Initial()
        {
            await _state.Initialize();
        }

        public async Task ToggleItem(RecycleItem itemId, bool isActive)
        {
            Console.WriteLine($"[MySortState] toggle {itemId}");
            var current = _state.ViewModel;
            // For an addition the loading state, with Animate true, is published before the list
            // changes.
            if (!isActive)
            {
                current = Loading(current);
                await _state.Set(current);
            }

            // The list changes only under WebAssembly; otherwise an addition publishes just the
            // loading state.
            if (InfrastructureExtensions.WasmRequest())
            {
                current = ToggleItem(current, itemId, isActive);
                if (!isActive)
                {
                    // An addition waits 1.5 s, publishes the new list with Animate still true,
                    // then waits 3 s before publishing with Animate false, about 4.5 s in all.
                    await Task.Delay(1500);
                    await _state.Set(current);
                    current = StopAnimate(current);
                    await Task.Delay(3000);
                }

                await _state.Set(current);
            }
        }

        private MySortingState ToggleItem(MySortingState current, RecycleItem itemId, bool isActive)
        {
            // A null item or an Id of zero or below leaves the list alone and only sets Animate to
            // false.
            if (itemId?.Id > 0)
            {
                // savedItems refers to the same list object as current.SavedItems, so the Add and
                // Remove below change it before the copy is made.
                var savedItems = current.SavedItems;
                if (isActive)
                {
                    var foundItem = savedItems.Where(x => x.RecycleItemEquals(itemId)).FirstOrDefault();
                    savedItems.Remove(foundItem);
                }
                else
                {
                    savedItems.Add(new CartItem(itemId));
                }

                return current with {SavedItems = savedItems, Animate = !isActive};
            }

            return current with {Animate = false};
        }

        private MySortingState StopAnimate(MySortingState current)
        {
            return current with { Animate = false };
        }

        private MySortingState Loading(MySortingState current)
        {
            return current with {Animate = true};
        }
    }
}

/*
 * Holds the neighbourhoods state and raises OnStateChange after each Set, so subscribed components
 * can re-render.
 */
using System;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class NeighbourhoodStateContainerService
    {
        public NeighborhoodsState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(NeighborhoodsState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

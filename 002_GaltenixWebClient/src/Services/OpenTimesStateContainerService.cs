/*
 * Holds the opening-times state and raises OnStateChange after each Set, so subscribed components
 * can re-render.
 */
using System;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class OpenTimesStateContainerService
    {
        public OpenTimesState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(OpenTimesState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

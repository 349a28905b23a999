/*
 * Holds the news state and raises OnStateChange after each Set, so subscribed components can
 * re-render.
 */
using System;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class NewsStateContainerService
    {
        public NewsState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(NewsState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

/*
 * Holds the current search state and raises OnStateChange after each Set; SearchService stores
 * every search change through it.
 */
using System;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    public class SearchStateContainerService
    {
        public SearchState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(SearchState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

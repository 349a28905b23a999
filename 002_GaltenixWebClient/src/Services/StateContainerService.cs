/*
 * Holds the current page view model and raises OnStateChange whenever Set is called.
 */
using System;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    public class StateContainerService
    {
        public PageBaseViewModel ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(PageBaseViewModel viewModel)
        {
            // A null model keeps the previous one, yet subscribers are still notified.
            if (viewModel != null)
            {
                ViewModel = viewModel;
            }

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

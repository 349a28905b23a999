/*
 * Holds whether the client is offline and raises OnStateChange after Set, and after SetOffline
 * only when the flag really changes.
 */
using System;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class OfflineStateContainerService
    {
        public OfflineState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(OfflineState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }
        /// <summary>
        /// A missing state is created first; a differing flag replaces the state and notifies,
        /// while a fresh state that already has the requested value is stored without a
        /// notification.
        /// </summary>
        public void SetOffline(bool offline)
        {
            var viewModel = ViewModel;
            bool set = false;
            if (ViewModel == null)
            {
                viewModel = new OfflineState();
                set = true;
            }
            if (viewModel.Offline != offline)
            {
                viewModel = viewModel with { Offline = offline };
                ViewModel = viewModel;
                Notify();
            }
            else if (set)
                ViewModel = viewModel;
          
        }
        private void Notify() => OnStateChange?.Invoke();
    }
}

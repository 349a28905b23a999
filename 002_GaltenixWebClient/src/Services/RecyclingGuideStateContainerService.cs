/*
 * Holds the recycling guide state and raises OnStateChange after each Set; it does no loading
 * itself, so callers build and pass the whole state.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services
{
    public class RecyclingGuideStateContainerService
    {
        public RecyclingGuideState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(RecyclingGuideState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
}

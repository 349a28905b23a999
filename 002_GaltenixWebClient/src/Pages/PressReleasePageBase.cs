/*
 * Loads the press release shown by the page. It first looks for a copy persisted under the
 * "PressReleasePage" key from an earlier render, and only when none is found does it fetch the
 * item by the view model's ItemId from the API. A persisting callback stores the current press
 * release under the same key, and the loaded item also overrides the page's title, description and
 * image metadata.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Widgets;
using System;
using System.Threading.Tasks;

namespace Galtenix.Web.Client.Pages
{
    public class PressReleasePageBase : PageComponentBase<PressReleasePageViewModel>, IDisposable
    {
        protected string ErrorMessage;

        protected bool ItemLoaded;

        /// <summary>
        /// Returned by RegisterOnPersisting and disposed in Dispose so the persisting callback is
        /// removed with the component.
        /// </summary>
        private PersistingComponentStateSubscription _subscription;

        protected MediaBlockViewModel mediaVM { get; set; }

        [Inject]
        private IApiRequestService<ApiManagementType> RequestService { get; set; }

        protected PressReleaseViewModel PressRelease { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            _subscription = ApplicationState.RegisterOnPersisting(PersistModels);
            if (ApplicationState.TryTakeFromJson<PressReleaseViewModel>("PressReleasePage",
                out var pressRelease))
            {
                PressRelease = pressRelease;
                // On the persisted path ItemLoaded is true only when the stored value is non-null.
                // On the API path it becomes true even when the call gave no model, so a true
                // ItemLoaded with a null PressRelease means the fetch returned nothing. If there
                // is no persisted value and no view model, ItemLoaded stays false.
                ItemLoaded = pressRelease != null;
            } else if (ViewModel != null)
            {
                // The item id is appended to the route as it is; for example, an ItemId of 42
                // requests "api/PressRelease/GetById/42".
                var result =  await RequestService.GetAsync<PressReleaseViewModel>("api/PressRelease/GetById/" + ViewModel.ItemId);
                if(result?.Model != null)
                {
                    PressRelease = result.Model;
                }
                ItemLoaded = true;
            }
        }

        private Task PersistModels()
        {
            ApplicationState.PersistAsJson("PressReleasePage", PressRelease);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only non-empty press release fields overwrite the metadata, and the base implementation
        /// runs afterwards with the updated object.
        /// </summary>
        public override void SetMetadata(MetadataState meta)
        {
            if (PressRelease != null)
            {
                if (!string.IsNullOrEmpty(PressRelease.Intro))
                {
                    meta.Description = PressRelease.Intro;
                }

                if(!string.IsNullOrEmpty(PressRelease.Title))
                {
                    meta.Title = PressRelease.Title;
                }

                if (!string.IsNullOrEmpty(PressRelease?.Image?.Url))
                {
                    meta.Image = PressRelease?.Image?.Url;
                }
            }
            base.SetMetadata(meta);
        }

        /// <summary>
        /// Removes the persisting subscription before the base class is disposed.
        /// </summary>
        public void Dispose()
        {
            _subscription.Dispose();
            base.Dispose();
        }
    }
}

/*
 * Loads and shows a single job vacancy. On start it takes a vacancy handed over from prerendering,
 * or else fetches one by the page's item id or by the last URL segment. The vacancy is persisted
 * under its own key for the next render pass and then feeds the page title and description.
 */
using Microsoft.AspNetCore.Components;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Widgets.Jobs;

namespace Galtenix.Web.Client.Pages
{
    public class JobPageBase : PageComponentBase<JobPageViewModel>, IDisposable
    {
        /// <summary>
        /// True once a fetch attempt has finished, whether or not a vacancy came back, so the view
        /// can tell loading apart from not found.
        /// </summary>
        protected bool JobLoaded;
        protected VacancyViewModel VacancyModel { get; set; }
        [Inject]
        private IApiRequestService<DefaultApiType> RequestService { get; set; }
        [Inject]
        private NavigationManager navManager { get; set; }
        protected bool Offline;
        protected string ErrorMessage;

        private PersistingComponentStateSubscription _subscription;

        /// <summary>
        /// The base runs first. Here ViewModel is usually still null, because the base sets it only
        /// in OnParametersSetAsync; that is why the URL fallback exists.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            _subscription = ApplicationState.RegisterOnPersisting(PersistModels);

            // Taking the entry removes it, so only the first interactive pass after prerendering
            // reuses the vacancy and skips the API call.
            if (ApplicationState.TryTakeFromJson<VacancyViewModel>("JobPage", out var vacancy))
            {
                VacancyModel = vacancy;
                JobLoaded = true;

            }
            else
            {
                if (ViewModel != null)
                {
                    await getVacancy(ViewModel.ItemId);
                }
                else
                {
                    // Example: ".../jobs/123/" loses its trailing slash and splits on "/", and the
                    // last part "123" becomes the id.
                    var id = navManager.Uri.TrimEnd('/').Split('/').ToList().Last();
                    await getVacancy(id);
                }
            }
        }

        /// <summary>
        /// Loads the vacancy. On a null result or model it still marks loading done, and records
        /// whether the service reported being offline (false when no result came back).
        /// </summary>
        private async Task getVacancy(string id)
        {
            var result = await RequestService.GetAsync<VacancyViewModel>("api/Jobs/GetVacancy/" + id);

            if (result?.Model != null)
            {
                VacancyModel = result.Model;
                JobLoaded = true;
            }
            else
            {
                JobLoaded = true;
                Offline = result?.Offline ?? false;
            }
        }

        /// <summary>
        /// Blazor finishes awaiting OnInitializedAsync before OnParametersSetAsync calls this, so a
        /// fetched vacancy is present here. Its title and cleaned description replace the page
        /// defaults before the base stores them.
        /// </summary>
        public override void SetMetadata(MetadataState meta)
        {
            if (VacancyModel != null)
            {
                meta.Title = VacancyModel.Title;
                meta.Description = VacancyModel.Description.CleanupHtml();
            }

            base.SetMetadata(meta);
        }

        private Task PersistModels()
        {
            ApplicationState
                .PersistAsJson("JobPage", VacancyModel);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Hides the base Dispose; IDisposable is re-implemented so this also runs when disposed
        /// through the interface.
        /// </summary>
        public new void Dispose()
        {
            // Releases this class's "JobPage" registration; base.Dispose releases the base's page
            // model registration.
            _subscription.Dispose();
            base.Dispose();
        }
    }
}

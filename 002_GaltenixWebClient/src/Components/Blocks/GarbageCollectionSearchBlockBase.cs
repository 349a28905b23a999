/*
 * Drives an address search for collection schedules. Typed text fetches autocomplete suggestions
 * from IGarbagecollectionService, picking an address fetches that address's schedule, and clearing
 * resets the search. The three public handlers share SearchTerm, results, scheduledList and
 * ShowNoHitResult. Each handler calls StateHasChanged itself, so the view picks up values set
 * after an await.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.Enums;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class GarbageCollectionSearchBlockBase : ComponentBase
    {
        [Inject] private IGarbagecollectionService GarbagecollectionService { get; set; } = null!;
        [Parameter] public GarbageCollectionSearchBlockViewModel ViewModel { get; set; } = null!;

        /// <summary>
        /// Current autocomplete suggestions, replaced as a whole list; emptied whenever an address
        /// is chosen or the search is cleared.
        /// </summary>
        protected List<string> results = new List<string>();
        protected List<CalendarScheduleList> scheduledList = new List<CalendarScheduleList>();

        [Parameter]
        public string SearchTerm { get; set; } = null!;

        [Parameter]
        public bool ShowNoHitResult { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        public async void OnInput(ChangeEventArgs e)
        {

            // Null or empty input, for example after all text is deleted, clears the suggestions,
            // the schedule and the no-hit flag instead of querying the service.
            if (e.Value == null || (e.Value != null && (string.IsNullOrEmpty(e.Value.ToString()))))
            {
                ClearSearch();
            }
            else
            {
                SearchTerm = e.Value.ToString()!;
                var term = SearchTerm;

                // This local shadows the field, and the reply reaches the field only through
                // this.results below.
                var results = await GarbagecollectionService.AutoComplete(term);

                // term was copied before the await. If another keystroke changed SearchTerm while
                // this request was out, the older reply is dropped, so stale suggestions never
                // overwrite newer ones.
                if (SearchTerm != term)
                {
                    return;
                }

                ShowNoHitResult = false;

                if (results == null || !results.Any())
                {
                    // A null or empty reply shows the no-hit message; the reply is still stored in
                    // results as it came.
                    ShowNoHitResult = true;
                }

                this.results = results;
            }
            StateHasChanged();
        }

        public async void Schedule(string address)
        {
            // The chosen address replaces the typed text and the suggestion list is emptied before
            // the schedule is fetched for that address.
            SearchTerm = address;
            results = new List<string>();
            scheduledList =  await GarbagecollectionService.GetSchedule(SearchTerm);
            StateHasChanged();
        }

        public void ClearSearch()
        {
            // Resets all four pieces of shared search state, so no suggestion, schedule or no-hit
            // message remains.
            SearchTerm = "";
            results = new List<string>();
            scheduledList = new List<CalendarScheduleList>();
            ShowNoHitResult = false;
            StateHasChanged();
        }
    }
}

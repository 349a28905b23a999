/*
 * Shows a single recycling station. The station list is loaded into a shared state container once,
 * and the current station is then selected from the view model's ItemId with any slug suffix
 * removed. In the browser, a URL without a slug is rewritten to end in "-" plus the station's
 * slug, replacing the history entry. The page re-renders whenever the state container signals a
 * change, and helpers map fraction codes to symbol images, format dates with a fallback text and
 * fill the page metadata from the station address.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;
using System;
using System.Data.SqlTypes;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Pages
{
    public class RecyclingStationPageBase : PageComponentBase<RecyclingStationPageViewModel>, IDisposable
    {
        protected bool StationLoaded = false;

        protected string ErrorMessage;

        [Inject]
        protected RecyclingstationsStateContainerService StationState { get; set; }

        [Inject]
        protected IRecyclingStationService StationService { get; set; }

        [Inject]
        protected NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// An ItemId containing '-' is treated as already carrying a slug.
        /// </summary>
        private bool HasSlug => ViewModel?.ItemId?.Contains('-') == true;


        protected override async Task OnInitializedAsync()
        {
            // The full station list is loaded only when the shared state is not yet initialised,
            // and this happens before base initialisation.
            if (StationState?.ViewModel?.IsInitialized != true)
            {
                await StationService.LoadAll();
            }

            await base.OnInitializedAsync();
            // Subscribes so that state changes from the service re-render the page; Dispose
            // removes this handler.
            StationState.OnStateChange += StationState_OnStateChange;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Runs on every parameter change. The slug is stripped first, so an ItemId of
            // "123-some-slug" selects station "123".
            StationService.LoadCurrentStation(RemoveAppendedSlug(ViewModel.ItemId));

            if (InfrastructureExtensions.WasmRequest() && !HasSlug)
            {
                if (StationState?.ViewModel?.CurrentStation != null)
                {
                    // Navigating to, for example, ".../123" produces ".../123-" plus the slug with
                    // replace set to true, so no extra history entry is added. The new ItemId then
                    // contains '-', which stops this from running again.
                    NavigationManager.NavigateTo(NavigationManager.Uri + "-" + StationState.ViewModel.CurrentStation.Slug,false,true);
                }
            }
        }

        protected string GetImage(string type)
        {
            // Codes are compared in upper case, so "fa" and "FA" match the same entry, and any
            // unknown code falls back to "restavfall".
            var imageName = type.ToUpperInvariant() switch
            {
                "FA" => "farligtavfall",
                "BGLOF" => "ofargadeglasforpackningar",
                "BGLFÄ" => "fargadeglasforpackningar",
                "RETURPAPP" => "tidningar",
                "BPLASTFÖRP" => "plastforpackningar",
                "BMETFÖRP" => "metallforpackningar",
                "BPAPPFÖRP" => "pappersforpackningar",
                "SMÅBATTERI" => "batterier",
                "TEXTIL" => "textil",
                _ => "restavfall"
            };
            return $"/images/recyclingguide/fraktionssymboler/{imageName}.svg";
        }

        protected string RenderDate(DateTime date, bool showTime = true)
        {
            // Dates not later than SqlDateTime.MinValue, which includes DateTime.MinValue, count
            // as missing. Times are formatted with a dot between hours and minutes.
            if (date > SqlDateTime.MinValue.Value)
            {
                return showTime ? date.ToString("yyyy-MM-dd HH.mm") : date.ToString("yyyy-MM-dd");
            }
            // Uses the configured missing-date text when it is set, and otherwise the fixed
            // Swedish fallback.
            return !string.IsNullOrEmpty(ViewModel.MissingDateText) ? ViewModel.MissingDateText : "Information saknas";
        }

        public override void SetMetadata(MetadataState meta)
        {
            // A non-empty address becomes both the page title and the description; without a
            // current station the metadata is left to the base implementation.
            if (StationState?.ViewModel?.CurrentStation is RecyclingStationViewModel station)
            {
                if (!string.IsNullOrEmpty(station.Address))
                {
                    meta.Description = station.Address;
                    meta.Title = station.Address;
                }
            }
            base.SetMetadata(meta);
        }

        /// <summary>
        /// Cuts the id at the first '-', so "123-a-b" gives "123", and an id without '-' is
        /// returned unchanged.
        /// </summary>
        private static string RemoveAppendedSlug(string itemId)
        {
            var slugCharIndex = itemId.IndexOf('-');
            return slugCharIndex != -1 ? itemId[..slugCharIndex] : itemId;
        }

        private void StationState_OnStateChange()
        {
            StateHasChanged();
        }

        public void Dispose()
        {
            StationState.OnStateChange -= StationState_OnStateChange;
        }
    }
}

/*
 * Holds the apartment filter's state and the handlers behind the filter panel. The filter field
 * collects rent bounds and the chosen rooms, areas and types. Each handler edits it and then calls
 * FilterObjects, which narrows the container's published apartments and stores the result as the
 * container's new FilteredApartments. The component subscribes to the container's OnStateChange at
 * initialization and unsubscribes in Dispose, re-rendering whenever the container reports a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Vitec;

namespace Galtenix.Web.Client.Components.Widgets.Apartments
{
    public class ApartmentFilterBase : ComponentBase, IDisposable
    {
        [Parameter]
        public ApartmentListBlockViewModel ViewModel { get; set; }

        [Parameter]
        public List<string> Tags { get; set; }

        [Inject]
        protected ApartmentsStateContainerService ApartmentsState { get; set; }

        [Inject]
        protected IApartmentService ApartmentService { get; set; }

        [Inject]
        public IJSRuntime JS { get; set; }

        /// <summary>
        /// This selection is shared by the render code and every handler. Empty lists mean no
        /// restriction, which filterActive and the all boxes rely on, and a zero rent bound means
        /// the bound is unset.
        /// </summary>
        protected CurrentFilter filter = new CurrentFilter()
        {
            Rooms = new List<int>(),
            Areas = new List<string>(),
            ApartmentTypes = new List<string>()
        };

        protected string GetStatus()
        {
            // Count enumerates the filtered and published sequences on each call. A missing
            // container, view model or sequence counts as 0.
            var antal = ApartmentsState?.ViewModel?.FilteredApartments?.Count() ?? 0;
            var av = ApartmentsState?.ViewModel?.PublishedApartments?.Count() ?? 0;

            return $"{antal} av {av} lägenheter visas";
        }

        protected bool filterActive()
        {
            // Any nonzero rent bound or any non-empty list makes the filter active; for example,
            // RentMax 8000 on its own returns true.
            return filter.RentMax != 0 ||
                filter.RentMin != 0 ||
                filter.Rooms.Any() ||
                filter.Areas.Any() ||
                filter.ApartmentTypes.Any();
        }

        protected override async Task OnInitializedAsync()
        {
            // Subscribe to updates on the state container, if pages needs to listen on changes, f ex when filtered apartments has changed.
            // ListComponext that renders the list needs to listen on this so things are updated
            ApartmentsState.OnStateChange += ApartmentStateChanged;
            await base.OnInitializedAsync();
        }


        private void ApartmentStateChanged()
        {
            StateHasChanged();
        }

        /// <summary>
        /// This must stay paired with the subscription in OnInitializedAsync, or the container
        /// keeps a reference to this component and keeps calling StateHasChanged on it after
        /// removal.
        /// </summary>
        public void Dispose()
        {
            ApartmentsState.OnStateChange -= ApartmentStateChanged;
        }

        protected void UpdateFilterMin(ChangeEventArgs e)
        {
            // The text is parsed with sv-SE grouping so that thousands separators are accepted. A
            // failed parse leaves RentMin as it was and skips refiltering.
            if (int.TryParse(e.Value.ToString(), NumberStyles.AllowThousands, CultureInfo.CreateSpecificCulture("sv-SE"), out var value))
            {
                filter.RentMin = value;
                FilterObjects(filter);
            }
        }

        protected void UpdateFilterMax(ChangeEventArgs e)
        {
            if (int.TryParse(e.Value.ToString(), NumberStyles.AllowThousands, CultureInfo.CreateSpecificCulture("sv-SE"), out var value))
            {
                filter.RentMax = value;
                FilterObjects(filter);
            }
        }

        protected void RoomsCBClicked(int room, object checkedValue)
        {
            // The value is cast to bool, so the event must come from a checkbox. The Contains
            // checks keep each room in the list at most once and make a repeated event harmless.
            if ((bool)checkedValue && !filter.Rooms.Contains(room))
            {
                filter.Rooms.Add(room);
            }
            else if (!(bool)checkedValue && filter.Rooms.Contains(room))
            {
                filter.Rooms.Remove(room);
            }
            FilterObjects(filter);
        }

        protected void AreaCBClicked(string area, object checkedValue)
        {
            // An empty area name stands for the all box, and checking it clears every chosen area.
            // For example, with Areas holding a single area, checking all gives an empty list, and
            // every published apartment then passes the area step.
            if ((bool)checkedValue && string.IsNullOrEmpty(area))
            {
                filter.Areas.Clear();
            }
            else if ((bool)checkedValue && !filter.Areas.Contains(area))
            {
                filter.Areas.Add(area);
            }
            else if (!(bool)checkedValue && filter.Areas.Contains(area))
            {
                filter.Areas.Remove(area);
            }
            FilterObjects(filter);
        }

        protected void ApartmentTypesCBClicked(string apartmentType, object checkedValue)
        {
            // An empty type name means the all box, and this method mirrors AreaCBClicked for
            // apartment types.
            if ((bool)checkedValue && string.IsNullOrEmpty(apartmentType))
            {
                filter.ApartmentTypes.Clear();
            }
            else if ((bool)checkedValue && !filter.ApartmentTypes.Contains(apartmentType))
            {
                filter.ApartmentTypes.Add(apartmentType);
            }
            else if (!(bool)checkedValue && filter.ApartmentTypes.Contains(apartmentType))
            {
                filter.ApartmentTypes.Remove(apartmentType);
            }
            FilterObjects(filter);
        }

        protected Dictionary<string, object> AllAreasChecked()
        {
            // Returning a dictionary lets AddMultipleAttributes omit checked entirely; an empty
            // dictionary adds no attribute.
            var attributes = new Dictionary<string, object>();
            if (!filter.Areas.Any())
            {
                attributes.Add("checked", "checked");
            }
            return attributes;
        }

        protected Dictionary<string, object> AllApartmentTypesChecked()
        {
            var attributes = new Dictionary<string, object>();
            if (!filter.ApartmentTypes.Any())
            {
                attributes.Add("checked", "checked");
            }
            return attributes;
        }

        protected async Task ResetFilter()
        {
            // A fresh CurrentFilter replaces the old one, so the next render reads empty lists and
            // zero bounds.
            filter = new CurrentFilter() { Rooms = new List<int>(), Areas = new List<string>(), ApartmentTypes = new List<string>(), RentMin = 0, RentMax = 0 };

            FilterObjects(filter);

            // The slider is reset after the container is updated, so the JavaScript call runs with
            // the state already restored.
            await JS.InvokeVoidAsync("slider.resetSlider", "rent-slider");
        }

        private void FilterObjects(CurrentFilter filter)
        {
            //Sortera bort dom som inte är publicerade först, detta sker i apartment state containern
            var filteredApartments = ApartmentsState.ViewModel.PublishedApartments;

            // FilteredApartments is rebuilt from PublishedApartments on every call, so removing a
            // criterion widens the list again. A minimum bound applies only when it is above the
            // container's RentMin, and the test is strict: with a filter RentMin of 5000, an
            // apartment costing exactly 5000 is dropped.
            if (filter.RentMin > 0 && filter.RentMin > ApartmentsState.ViewModel.RentMin)
            {
                filteredApartments = ApartmentsState.ViewModel.PublishedApartments.Where(x => x.Cost > filter.RentMin);
            }

            // A maximum bound at or above the container's RentMax adds no condition. For example,
            // with a container RentMax of 12000, a filter RentMax of 8000 keeps apartments costing
            // less than 8000.
            if (filter.RentMax > 0 && filter.RentMax < ApartmentsState.ViewModel.RentMax)
            {
                filteredApartments = filteredApartments.Where(x => x.Cost < filter.RentMax);
            }

            if (filter.Rooms != null && filter.Rooms.Any())
            {
                // The Where clauses are deferred, so their closures read the filter's lists when
                // the stored sequence is enumerated, not when it is built.
                filteredApartments = filteredApartments.Where(x => filter.Rooms.Contains(x.Rooms));
            }

            if (filter.Areas != null && filter.Areas.Any())
            {
                filteredApartments = filteredApartments.Where(x => filter.Areas.Contains(x.Area));
            }

            if (filter.ApartmentTypes != null && filter.ApartmentTypes.Any())
            {
                // An apartment passes if at least one of its Tags is among the chosen types;
                // Select(t => t) passes the tags through unchanged.
                filteredApartments = filteredApartments
                    .Where(x => x.Tags.Select(t => t).Intersect(filter.ApartmentTypes).Any());
            }

            var apartmentsState = ApartmentsState.ViewModel;
            // The with expression copies the state record, changing only FilteredApartments, and
            // Set hands the copy to the container. The container's OnStateChange subscribers
            // re-render when that event fires.
            apartmentsState = apartmentsState with { FilteredApartments = filteredApartments };
            ApartmentsState.Set(apartmentsState);
        }
    }
}

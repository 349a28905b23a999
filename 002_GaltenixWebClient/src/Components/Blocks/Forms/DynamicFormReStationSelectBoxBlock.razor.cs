/*
 * Renders a labelled dropdown of recycling stations for a dynamic form and reports the chosen
 * station's address, not its id, to the parent through ValueChanged. On initialization it loads
 * stations through the injected service and picks a preselected station. That station comes from
 * the "stationid" query parameter or, if the parameter is absent, from the shared state's current
 * station. It then fills the options from the shared state's stations, sorted by address. Options
 * carry station ids, so ToggleAsync looks the id up again to find the address. Once a station is
 * selected, a line under the dropdown shows its next cleaning date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Forms;
using Blazored.LocalStorage;
using System.Web;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    /// <summary>
    /// Dynamisk recyclingstation val dropdown
    /// </summary>
    public class DynamicFormReStationSelectBoxBlock : ComponentBase
    {
        /// <summary>
        /// The station marked as selected and described below the dropdown. It is null until a
        /// deeplink, the shared state or a dropdown change sets it, and null again when no station
        /// matches the chosen id.
        /// </summary>
        private RecyclingStationViewModel selectedStation = null;
        [Inject]
        public IRecyclingStationService StationService { get; set; }
        [Inject]
        public NavigationManager NavMgr { get; set; }
        [Inject]
        protected RecyclingstationsStateContainerService RecyclingStationState { get; set; }
        // From DynamicForm, this is the viewmodel
        [Parameter]
        public DynamicFormReStationSelectBoxBlockViewModel ViewModel { get; set; }
        // From DynamicForm, used to bind the value to the parent
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }
        // From DynamicForm
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        // From DynamicForm
        public IDictionary<string, object> FormModel { get; set; }
        // From DynamicForm, debug mode
        [Parameter]
        public bool Debug { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When the view model's display condition over FormModel fails, the whole form group
            // is left out. The debug block below is rendered either way.
            if (Visible)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "form-group");
                builder.OpenElement(2, "label");
                builder.AddAttribute(3, "for", ViewModel.FieldName);
                builder.AddContent(4, ViewModel.Label);
                builder.CloseElement();
                builder.AddMarkupContent(5, "\n        ");
                builder.OpenElement(6, "select");
                builder.AddAttribute(7, "data-valueMissing", ViewModel.ErrorMessage);
                builder.AddAttribute(8, "name", ViewModel.FieldName);
                builder.AddAttribute(9, "id", ViewModel.FieldName);
                // An onchange handler is used instead of a value binding because the option value
                // (an id) must be turned into a station and its address before the parent is told.
                builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ToggleAsync));
                builder.AddMultipleAttributes(11, SetAttributes());
                builder.OpenElement(12, "option");
                // This blank first option has an empty value. Combined with the required attribute
                // from SetAttributes, it makes the browser treat an unchosen station as missing.
                builder.AddAttribute(13, "value");
                builder.CloseElement();

                if (ViewModel.OptionCollection != null)
                {
                    foreach (var option in ViewModel.OptionCollection)
                    {
                        builder.OpenElement(14, "option");
                        // The option is marked selected by id, so a selected station with Id "42"
                        // marks the option whose Value is "42".
                        builder.AddAttribute(15, "selected", selectedStation?.Id == option.Value);
                        builder.AddAttribute(16, "value", option.Value);
                        builder.AddContent(17, option.Description);
                        builder.CloseElement();
                    }
                }

                builder.CloseElement();

                // The cleaning-date paragraph only appears once a station is selected.
                if (selectedStation != null)
                {
                    builder.OpenElement(18, "p");
                    builder.AddAttribute(19, "class", "text-primary mt-3");
                    builder.OpenElement(20, "i");
                    builder.AddContent(21, RenderDate(selectedStation));
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            if (Debug)
            {
                builder.OpenElement(22, "div");
                builder.AddContent(23, ViewModel.ConditionDebug(FormModel));
                builder.AddContent(24, ";");
                builder.CloseElement();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // The base initialization runs first, then the stations are loaded before the shared
            // state is read.
            await base.OnInitializedAsync();

            // Load all station
            await StationService.LoadAll();

            // Get querystring param (deeplink: stationid)
            var uri = new Uri(NavMgr.Uri);

            // For a URI ending in "?stationid=12", the parsed collection gives "12" for the key
            // "stationid".
            System.Collections.Specialized.NameValueCollection queryDictionary = HttpUtility.ParseQueryString(uri.Query);

            // A deeplink takes precedence over the shared current station. If the parameter is
            // present but matches no id, selectedStation stays null and the current station is not
            // consulted.
            if (queryDictionary != null && !string.IsNullOrEmpty(queryDictionary["stationid"]))
            {
                selectedStation = RecyclingStationState.ViewModel.Stations.FirstOrDefault(x => x.Id == queryDictionary["stationid"]);
            }
            else if (RecyclingStationState?.ViewModel?.CurrentStation != null)
            {
                // Save selected station from other view (viewstationdetails)
                selectedStation = RecyclingStationState.ViewModel.CurrentStation;
            }

            // A preselected station is the field's value, as if it had been chosen. The shared
            // state's blank starting station has no address and is not handed on.
            if (!string.IsNullOrEmpty(selectedStation?.Address))
            {
                // The assignment inside the call sets the local Value and passes the same address
                // to the parent in one step.
                await ValueChanged.InvokeAsync(Value = selectedStation.Address);
            }

            if (RecyclingStationState?.ViewModel?.Stations != null)
            {
                // Each option shows the station's address and carries its id, ordered
                // alphabetically by address.
                ViewModel.OptionCollection = RecyclingStationState.ViewModel.Stations.Select(station => new Galtenix.Web.Shared.ViewModels.Properties.Option
                {
                    Description = station.Address,
                    Value = station.Id
                })?.OrderBy(x => x.Description);

                // Requests a render so the new options and any preselection appear.
                StateHasChanged();
            }
        }

        /// <summary>
        /// Display next clean date 
        /// </summary>
        /// <param name="station">Recycling station</param>
        protected string RenderDate(RecyclingStationViewModel station)
        {
            // A NextCleaning equal to DateTime.MinValue, the default for DateTime, is treated as
            // no known date.
            if (station.NextCleaning > DateTime.MinValue)
            {
                // The date is formatted as yyyy-MM-dd. The address is read from selectedStation,
                // which is the object the shown caller passes in.
                return $"Återvinningsstationen {selectedStation.Address} planeras att städas {station.NextCleaning.ToString("yyyy-MM-dd")}";
            }

            return "Just nu saknar vi information om när stationen kommer städas nästa gång.";
        }

        /// <summary>
        /// Set selected value
        /// </summary>
        /// <param name="e">Dropdown value</param>
        protected async Task ToggleAsync(ChangeEventArgs e)
        {
            // e.Value is the chosen option's id string; the blank option yields an empty string,
            // which normally matches no station.
            selectedStation = RecyclingStationState.ViewModel.Stations.FirstOrDefault(x => x.Id == e.Value.ToString());
            // The parent gets the station's address, not its id, and an empty value when nothing
            // is selected.
            Value = selectedStation?.Address ?? string.Empty;
            // The parent is notified after Value is updated, so both hold the same address.
            await ValueChanged.InvokeAsync(Value);
        }

        /// <summary>
        /// Visible
        /// </summary>
        protected bool Visible => ViewModel.DisplayField(FormModel);

        /// <summary>
        /// Attributes for Html-element
        /// </summary>
        protected Dictionary<string, object> SetAttributes()
        {
            Dictionary<string, object> attributes = new Dictionary<string, object>();
            attributes.Add("class", "form-select");

            // The required attribute is added only for required fields, so optional fields can be
            // submitted with the blank option.
            if (ViewModel.Required)
                attributes.Add("required", "required");

            return attributes;
        }
    }
}

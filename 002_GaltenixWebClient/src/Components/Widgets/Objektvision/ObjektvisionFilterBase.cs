/*
 * Holds the filter state shared by the Objektvision filter UI: the selected types, a checkbox
 * handler that edits them and a reset that replaces them. Each change is sent to
 * IObjektvisionService.FilterObjektvision.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Widgets.Objektvision
{
	public class ObjektvisionFilterBase : ComponentBase
	{
		[Parameter]
		public ObjektvisionBlockViewModel ViewModel { get; set; } = null!;
		[Inject] public ObjektvisionStateContainerService ObjektvisionState { get; set; } = default!;
		[Inject] private IObjektvisionService ObjektvisionService { get; set; } = default!;
		[Inject] public IJSRuntime JS { get; set; } = default!;
		/// <summary>
		/// Starts with no types, which counts as no active filter and renders the "all" box
		/// checked.
		/// </summary>
		protected CurrentObjektvisionFilter filter = new(){ ObjektvisionTypes = new()};
		protected string GetStatus() => $"{ObjektvisionState.ViewModel?.FilteredObjektvisionItems?.Count() ?? 0} av {ObjektvisionState.ViewModel?.PublishedObjektvisionItems?.Count() ?? 0} lokaler visas";
		protected bool FilterActive() => filter.ObjektvisionTypes.Any();

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}
		/// <summary>
		/// A checked box with an empty type resets the filter, a checked new type is added, and an
		/// unchecked present type is removed; any other case leaves the list alone. The service is
		/// then called with the current filter in every case. checkedValue must be a bool.
		/// </summary>
		protected async Task ObjektvisionTypesCBClickedAsync(string objektvisionType, object checkedValue)
		{
			if ((bool)checkedValue && string.IsNullOrEmpty(objektvisionType))
			{
				await ResetFilterAsync();
			}
			else if ((bool)checkedValue && !filter.ObjektvisionTypes.Contains(objektvisionType))
			{
				filter.ObjektvisionTypes.Add(objektvisionType);
			}
			else if (!(bool)checkedValue && (filter.ObjektvisionTypes.Contains(objektvisionType)))
			{
				filter.ObjektvisionTypes.Remove(objektvisionType);
			}
			await ObjektvisionService.FilterObjektvision(filter);
		}
		protected Dictionary<string, object> AllObjektvisionTypesChecked()
		{
			var d = new Dictionary<string, object>();
			if (!filter.ObjektvisionTypes.Any())
			{
				d.Add("checked", "checked");
			}
			return d;
		}

		protected async Task ResetFilterAsync()
		{
			// Replaces the filter object rather than clearing its list.
			filter = new CurrentObjektvisionFilter { ObjektvisionTypes = new List<string>() };
			await ObjektvisionService.FilterObjektvision(filter);
		}
	}
}

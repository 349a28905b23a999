/*
 * Builds a collapsible type filter for an Objektvision listing: an "all" checkbox, one checkbox
 * per known type and a reset link, all inside an ExpandableList. Each checkbox change goes to
 * ObjektvisionTypesCBClickedAsync in the base class, which edits the shared filter and asks the
 * service to refilter. On the next render, the checked states are read back from that same filter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Widgets.Objektvision
{
	public class ObjektvisionFilter : ObjektvisionFilterBase
	{
		[Parameter]
		public IEnumerable<string> ObjektvisionTypes { get; set; } = null!;

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "objektvision-filter-container apartment-filter-container d-print-none");
			builder.OpenComponent<ExpandableList>(2);
			builder.AddAttribute(3, "Id", "objektvision-filter");
			builder.AddAttribute(4, "RenderAsSingleItem", true);
			builder.AddAttribute(5, "IconText", "icon-arrow-down");
			builder.AddAttribute(6, "Centered", true);
			builder.AddAttribute(7, "BtnText", ViewModel.FilterHeading);
			// BuildFilterContent is passed as a RenderFragment, so it runs when ExpandableList
			// renders its child content.
			builder.AddAttribute(8, "ChildContent", (RenderFragment)BuildFilterContent);
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void BuildFilterContent(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "row");
			// The whole type section, "all" box included, is left out when no types are given;
			// ObjektvisionTypes must not be null.
			if (ObjektvisionTypes.Any())
			{
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "col-12");
				builder.OpenElement(4, "div");
				builder.OpenElement(5, "label");
				builder.AddAttribute(6, "class");
				builder.AddContent(7, ViewModel.TypeFilter);
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(8, "\n");

				builder.OpenElement(9, "div");
				builder.AddAttribute(10, "class", "checkbox-btn");
				builder.OpenElement(11, "input");
				builder.AddAttribute(12, "type", "checkbox");
				builder.AddAttribute(13, "id", "objTypes-all");
				// The dictionary holds a checked entry only while no type is selected, so the
				// "all" box renders checked just then.
				builder.AddMultipleAttributes(14, AllObjektvisionTypesChecked());
				// The task is discarded, so the handler returns before filtering finishes. The
				// empty type string marks this as the "all" box, and ticking it resets the filter.
				builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
					(Action<ChangeEventArgs>)(e => { _ = ObjektvisionTypesCBClickedAsync(string.Empty, e.Value!); })));
				// Tells the renderer that the onchange handler above changes "checked", as
				// @bind-generated code does, so the attribute stays in step when the box is
				// toggled.
				builder.SetUpdatesAttributeName("checked");
				builder.AddAttribute(16, "value", "all");
				builder.CloseElement();
				builder.AddMarkupContent(17, "\n");
				builder.OpenElement(18, "label");
				builder.AddAttribute(19, "class", "btn-multiplechoice");
				builder.AddAttribute(20, "for", "objTypes-all");
				builder.AddContent(21, ViewModel.AllTypes);
				builder.CloseElement();
				builder.CloseElement();

				// Sorts types by display name from Constants.ObjektvisionTypesList, falling back
				// to the raw key; unknown keys are skipped below, so only listed types get a box.
				var orderedTypes = ObjektvisionTypes.OrderBy(type => Constants.ObjektvisionTypesList.ContainsKey(type) ? Constants.ObjektvisionTypesList[type] : type);
				foreach (var objTypes in orderedTypes)
				{
					if (!Constants.ObjektvisionTypesList.ContainsKey(objTypes))
					{
						continue;
					}
					builder.OpenElement(22, "div");
					builder.AddAttribute(23, "class", "checkbox-btn");
					builder.OpenElement(24, "input");
					builder.AddAttribute(25, "type", "checkbox");
					// Checked state comes from membership in the shared filter on each render.
					builder.AddAttribute(26, "checked", filter.ObjektvisionTypes.Contains(objTypes));
					builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
						(Func<ChangeEventArgs, Task>)(async e => { await ObjektvisionTypesCBClickedAsync(objTypes, e.Value!); })));
					// The id "objTypes-" plus the key ties the label's for attribute to this
					// input, so clicking the label toggles it.
					builder.AddAttribute(28, "id", "objTypes-" + objTypes);
					builder.AddAttribute(29, "value", objTypes);
					builder.CloseElement();
					builder.AddMarkupContent(30, "\n");
					builder.OpenElement(31, "label");
					builder.AddAttribute(32, "class", "btn-multiplechoice");
					builder.AddAttribute(33, "for", "objTypes-" + objTypes);
					builder.AddContent(34, Constants.ObjektvisionTypesList[objTypes]);
					builder.CloseElement();
					builder.CloseElement();
				}
				builder.CloseElement();
			}

			// Shown only while at least one type is selected.
			if (FilterActive())
			{
				builder.OpenElement(35, "div");
				builder.AddAttribute(36, "class", "col-12 ");
				builder.OpenElement(37, "div");
				builder.AddAttribute(38, "class", "text-center reset-filter");
				builder.OpenElement(39, "a");
				builder.AddAttribute(40, "role", "button");
				builder.AddAttribute(41, "class", "");
				builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetFilterAsync));
				builder.OpenElement(43, "span");
				builder.AddContent(44, ViewModel.CleanFilter);
				builder.CloseElement();
				builder.AddMarkupContent(45, " <i class=\"icon-close\"></i>");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
			}
			builder.CloseElement();
		}
	}
}

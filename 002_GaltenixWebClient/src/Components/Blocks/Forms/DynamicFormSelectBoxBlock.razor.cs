/*
 * Renders a labelled dropdown from the view model's options and passes the chosen option value
 * straight to the parent through ValueChanged. For a required field it omits the blank option and,
 * after parameters are set, pushes the first option's value when the parent has none. This keeps
 * the parent's value in line with what the browser displays. Visibility depends on the view
 * model's display condition over FormModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Forms;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    /// <summary>
    /// Dynamisk select
    /// </summary>
    public class DynamicFormSelectBoxBlock : ComponentBase
    {
        // From DynamicForm, this is the viewmodel
        [Parameter]
        public DynamicFormSelectBoxBlockViewModel ViewModel { get; set; }

        // From DynamicForm,
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }
        // From DynamicForm
        [Parameter]
        public string Value { get; set; }
        /// <summary>
        /// The form's current values, used by the display condition and by the debug output.
        /// </summary>
        [Parameter]
        public IDictionary<string, object> FormModel { get; set; }
        // From DynamicForm, debug mode
        [Parameter]
        public bool Debug { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Visible)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "form-group");
                builder.OpenElement(2, "label");
                builder.AddAttribute(3, "for", ViewModel.FieldName);
                builder.AddContent(4, ViewModel.Label);
                builder.CloseElement();
                builder.AddMarkupContent(5, "\n    ");
                builder.OpenElement(6, "select");
                builder.AddAttribute(7, "data-valueMissing", ViewModel.ErrorMessage);
                builder.AddAttribute(8, "name", ViewModel.FieldName);
                builder.AddAttribute(9, "id", ViewModel.FieldName);
                // Changes are handled by ToggleAsync, which copies the option value to Value and
                // the parent.
                builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ToggleAsync));
                builder.AddMultipleAttributes(11, SetAttributes());

                // The blank option is left out when the field is required, so the browser shows
                // the first real option. Value is then set to that option when parameters are set.
                if (!ViewModel.Required)
                {
                    builder.OpenElement(12, "option");
                    builder.CloseElement();
                }

                if (ViewModel.OptionCollection != null)
                {
                    foreach (var option in ViewModel.OptionCollection)
                    {
                        builder.OpenElement(13, "option");
                        // The option value, not its description, is what ToggleAsync passes on.
                        builder.AddAttribute(14, "value", option.Value);
                        builder.AddContent(15, option.Description);
                        builder.CloseElement();
                    }
                }

                // Closes the select and then the surrounding form-group div.
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Debug)
            {
                builder.OpenElement(16, "div");
                builder.AddContent(17, ViewModel.ConditionDebug(FormModel));
                builder.AddContent(18, ";");
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Send the first option as value when a required field has no value yet
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // All four conditions must hold: the field is required, Value is empty, the field is
            // visible, and at least one option exists. For options "1" and "2" with a null Value,
            // Value becomes "1". A hidden field gets no default.
            if (ViewModel.Required && string.IsNullOrEmpty(Value) && Visible && ViewModel.OptionCollection?.FirstOrDefault() is { } firstOption)
            {
                Value = firstOption.Value;
                // Once the parent passes the non-empty value back, the condition above no longer
                // holds, so the default is not pushed again unless Value is cleared.
                await ValueChanged.InvokeAsync(Value);
            }
        }

        /// <summary>
        /// Set selected value
        /// </summary>
        /// <param name="e">Dropdown value</param>
        private async Task ToggleAsync(ChangeEventArgs e)
        {
            // For an optional field, picking the blank option yields an empty string, which the
            // parent receives as is.
            Value = e.Value.ToString();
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


            if (ViewModel.Required)
                attributes.Add("required", "required");

            return attributes;
        }
    }
}

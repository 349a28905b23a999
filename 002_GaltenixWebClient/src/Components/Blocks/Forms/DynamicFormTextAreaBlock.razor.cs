/*
 * Renders a labelled textarea for a dynamic form. The oninput binder keeps Value equal to the
 * typed text, and each key release sends the current Value to the parent through ValueChanged.
 * Text changed without a key release, such as a mouse paste, updates only the local Value until
 * the next key is released.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared;
using Galtenix.Web.Shared.ViewModels.Forms;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    /// <summary>
    /// Text area block
    /// </summary>
    public class DynamicFormTextAreaBlock : ComponentBase
    {
        [Parameter]
        public DynamicFormTextAreaBlockViewModel ViewModel { get; set; }
        [Parameter]
        public EventCallback<string> ValueChanged { get; set; }
        [Parameter]
        public string Value { get; set; }
        [Parameter]
        public IDictionary<string, object> FormModel { get; set; }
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
                builder.OpenElement(6, "textarea");
                builder.AddAttribute(7, "data-valueMissing", ViewModel.ErrorMessage);
                builder.AddAttribute(8, "id", ViewModel.FieldName);
                builder.AddAttribute(9, "name", ViewModel.Label);
                // The lambda reads Value when the key is released, after the oninput binder has
                // already stored the text from that keystroke.
                builder.AddAttribute(10, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, () => ValueChanged.InvokeAsync(Value)));
                builder.AddMultipleAttributes(11, SetAttributes());
                builder.AddAttribute(12, "ParsingErrorMessage", "Du måste fylla i texten här!");
                // The value attribute, oninput binder and SetUpdatesAttributeName together form a
                // two-way binding. SetUpdatesAttributeName tells the renderer that oninput updates
                // "value", so a re-render does not overwrite what the user is typing.
                builder.AddAttribute(13, "value", BindConverter.FormatValue(Value));
                builder.AddAttribute(14, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => Value = value, Value));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Debug)
            {
                builder.OpenElement(15, "div");
                builder.AddContent(16, ViewModel.ConditionDebug(FormModel));
                builder.AddContent(17, ";");
                builder.CloseElement();
            }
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


            // The required attribute is added only for required fields.
            if (ViewModel.Required)
                attributes.Add("required", "required");

            attributes.Add("class", "form-control");

            return attributes;
        }
    }
}

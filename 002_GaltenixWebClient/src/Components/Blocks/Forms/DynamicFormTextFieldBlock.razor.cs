/*
 * Renders one form field as a labelled input in a form-group div, shown only when the view model's
 * DisplayField check passes for FormModel. Typing updates Value through an oninput binder, and
 * key-up and change events then pass that Value to ValueChanged. SetAttributes supplies the class,
 * the required flag and type-specific limits, which are spread onto the input. Debug adds the
 * ConditionDebug text even when the field is hidden.
 */
using Galtenix.Web.Client.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks.Forms
{
    public class DynamicFormTextFieldBlock : ComponentBase
    {
        [Parameter]
        public DynamicFormTextFieldBlockViewModel ViewModel { set; get; }

        [Parameter]
        public EventCallback<string> ValueChanged { set; get; }

        [Parameter]
        public string Value { set; get; }

        [Parameter]
        public IDictionary<string, object> FormModel { get; set; }

        [Parameter]
        public bool Debug { set; get; }

        /// <summary>
        /// Evaluated on every render rather than cached; ViewModel is dereferenced without a null
        /// check, so it must be set before the first render.
        /// </summary>
        protected bool Visible => ViewModel.DisplayField(FormModel);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Visible)
            {
                // Sequence numbers are fixed literals so the renderer can match elements between
                // renders; they must stay unique and unchanged when this method is edited.
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "form-group");

                builder.OpenElement(2, "label");
                builder.AddAttribute(3, "for", ViewModel.FieldName);
                builder.AddContent(4, ViewModel.Label);
                builder.CloseElement();

                builder.AddMarkupContent(5, "\n        ");

                builder.OpenElement(6, "input");
                builder.AddAttribute(7, "data-valueMissing", ViewModel.ErrorMessage);
                // Uses the lowercased enum name, so InputFieldType.Number becomes "number"; the
                // same text feeds the formfield- class in SetAttributes.
                builder.AddAttribute(8, "type", ViewModel.InputFieldType.ToString().ToLower());
                builder.AddAttribute(9, "id", ViewModel.FieldName);
                builder.AddAttribute(10, "name", ViewModel.Label);
                // Both handlers report the current Value, which the oninput binder below has
                // already updated by the time key-up or change fires, so the parent receives the
                // typed text.
                builder.AddAttribute(11, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, () => ValueChanged.InvokeAsync(Value)));
                builder.AddAttribute(12, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => ValueChanged.InvokeAsync(Value)));
                builder.AddMultipleAttributes(13, SetAttributes());
                builder.AddAttribute(14, "value", BindConverter.FormatValue(Value));
                builder.AddAttribute(15, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => Value = value, Value));
                // Marks value as an attribute the browser updates itself, so the renderer keeps
                // the user's text in step with Value instead of overwriting it.
                builder.SetUpdatesAttributeName("value");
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

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        protected Dictionary<string, object> SetAttributes()
        {
            var customAttributes = new Dictionary<string, object>();
            // Built fresh on each call, so Add never meets a duplicate key; for example, a Number
            // field yields class "form-control formfield-number".
            customAttributes.Add("class", "form-control formfield-" + ViewModel.InputFieldType.ToString().ToLower());

            if (ViewModel.Required)
            {
                customAttributes.Add("required", "required");
            }

            // Limits depend on the type: only Number fields get min and max, and only Text fields
            // get minlength and maxlength; other types get neither.
            if (ViewModel.InputFieldType == InputFieldType.Number)
            {
                if (ViewModel.MinValue.HasValue)
                {
                    customAttributes.Add("min", ViewModel.MinValue.Value);
                }

                if (ViewModel.MaxValue.HasValue)
                {
                    customAttributes.Add("max", ViewModel.MaxValue.Value);
                }
            }

            if (ViewModel.InputFieldType == InputFieldType.Text)
            {
                if (ViewModel.MinLength.HasValue)
                {
                    customAttributes.Add("minlength", ViewModel.MinLength.Value);
                }

                if (ViewModel.MaxLength.HasValue)
                {
                    customAttributes.Add("maxlength", ViewModel.MaxLength.Value);
                }
            }

            return customAttributes;
        }
    }
}

/*
 * Code-behind for a dynamic-form checkbox block bound two-way through Value and ValueChanged,
 * shown or hidden by DisplayField against the current form values.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Blocks.Forms;

public partial class DynamicFormCheckboxBlock : ComponentBase
{
    [Parameter] public DynamicFormCheckboxBlockViewModel ViewModel { get; set; } = default!;
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }
    [Parameter] public bool Value { get; set; }
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    [Parameter] public bool Debug { get; set; }
    protected bool Visible => ViewModel.DisplayField(FormModel);
    

    /// <summary>
    /// Builds a new dictionary on each call that holds required only when the field is required;
    /// otherwise it is empty, not null.
    /// </summary>
    protected Dictionary<string, object>? SetAttributes()
    {
        Dictionary<string, object> dict = new();
        if (ViewModel.Required)
        {
            dict.Add("required", "required");
        }
        return dict;
    }
}

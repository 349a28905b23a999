/*
 * Code-behind for a dynamic-form choice list that edits the bound Value list in place and hands
 * that same list back through ValueChanged; OnParametersSetAsync refreshes the choice mode and
 * options from the view model on each parameter update.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;
using System.Linq;

namespace Galtenix.Web.Client.Components.Blocks.Forms;

public partial class DynamicFormChoiceListBlock : ComponentBase
{
    [Parameter] public DynamicFormChoiceListBlockViewModel ViewModel { get; set; } = default!;
    [Parameter] public List<string> Value { get; set; }
    [Parameter] public EventCallback<List<string>> ValueChanged { get; set; }
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    [Parameter] public bool Debug { get; set; }

    protected bool Visible => ViewModel.DisplayField(FormModel);

    protected string? RequiredDecoy { get; set; }


    /// <summary>
    /// Reads the checkbox state from the event value as a bool string: false removes the first
    /// matching entry, and true appends without checking whether the value is already present.
    /// </summary>
    private async Task ToggleMultiSelectAsync(ChangeEventArgs e, string fieldValue)
    {
        if (!bool.Parse(e.Value!.ToString()!))
        {
            Value!.Remove(fieldValue);
        }
        else
        {
            Value!.Add(fieldValue);
        }

        // This is non-empty while anything is selected and empty once the list is empty.
        RequiredDecoy = Value!.Any() ? "someone selected" : "";

        await ValueChanged.InvokeAsync(Value);        
    }

    /// <summary>
    /// Radio mode: clearing and then adding leaves exactly one entry, the chosen value.
    /// </summary>
    private async Task ToggleSingleSelectAsync(ChangeEventArgs e)
    {
        string selectedValue = e.Value!.ToString()!;
        Value!.Clear();
        Value!.Add(selectedValue!);

        await ValueChanged.InvokeAsync(Value);
    }

    protected bool allowMultipleChoices;


    private int totalCount;

    private Option[] itemsList;

    protected override Task OnParametersSetAsync()
    {
        // A null AllowMultipleChoices counts as single choice.
        allowMultipleChoices = ViewModel.AllowMultipleChoices.HasValue && ViewModel.AllowMultipleChoices.Value;
        // The options are copied and counted again on every parameter update.
        itemsList = ViewModel.OptionCollection.ToArray();
        totalCount = ViewModel.OptionCollection.Count();
        return base.OnParametersSetAsync();
    }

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

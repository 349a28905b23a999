/*
 * Code-behind for a dynamic-form button block; Visible asks the view model's DisplayField
 * extension about the current form values and is recomputed on each read, not cached.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Blocks.Forms;

public partial class DynamicFormButtonBlock : ComponentBase
{
    [Parameter] public DynamicFormButtonBlockViewModel ViewModel { get; set; } = default!;
    
    protected bool Visible => ViewModel.DisplayField(FormModel);
    
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    [Parameter] public bool Debug { get; set; }
}

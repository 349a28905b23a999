/*
 * Code-behind for a dynamic-form hidden field block, carrying the view model and form values and
 * deciding its visibility through DisplayField like the other blocks.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Blocks.Forms;
public partial class DynamicFormHiddenFieldBlock : ComponentBase
{
    [Parameter] public DynamicFormHiddenFieldBlockViewModel ViewModel { get; set; } = default!;
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    [Parameter] public bool Debug { get; set; }
    protected bool Visible => ViewModel.DisplayField(FormModel);
}

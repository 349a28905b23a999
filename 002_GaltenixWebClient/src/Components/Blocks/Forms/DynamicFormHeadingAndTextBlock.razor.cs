/*
 * Code-behind for a dynamic-form heading and text block, which holds no value and only decides its
 * visibility through DisplayField with the current form values.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Blocks.Forms;

public partial class DynamicFormHeadingAndTextBlock : ComponentBase
{
    [Parameter] public DynamicFormHeadingAndTextBlockViewModel ViewModel { get; set; } = default!;
    [Parameter] public IDictionary<string, object>? FormModel { get; set; }
    [Parameter] public bool Debug { get; set; }
    protected bool Visible => ViewModel.DisplayField(FormModel);
}

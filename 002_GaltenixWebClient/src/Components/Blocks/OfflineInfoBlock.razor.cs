/*
 * Renders a single button that calls ClearOffline when clicked, or nothing at all while ViewModel
 * is null; the button label is the view model's ClearButtonText.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class OfflineInfoBlock : OfflineInfoBlockBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (ViewModel != null)
        {
            __builder.OpenElement(0, "button");
            // ClearOffline returns a Task, and the component rerenders once that Task completes.
            __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::System.Threading.Tasks.Task>(() => ClearOffline())));
            __builder.AddAttribute(2, "class", "btn  btn--outline");
            __builder.AddContent(3, base.ViewModel.ClearButtonText);
            __builder.CloseElement();
        }
    }
}

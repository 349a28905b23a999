/*
 * Maps a button block view model onto a StandardButton, passing page as Url, plus the title, the
 * ghost style and the new-tab flag. Nothing is rendered when no view model is set.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ButtonBlock : ButtonBlockBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A null ViewModel renders an empty fragment instead of throwing.
            if (ViewModel != null)
            {
                __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.StandardButton>(0);
                // The block's Page value becomes the button's link target, and TypeCheck requires
                // it to be a string.
                __builder.AddAttribute(1, "Url", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Page));
                __builder.AddAttribute(2, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ViewModel.Title));
                __builder.AddAttribute(3, "Ghost", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ViewModel.Ghost));
                __builder.AddAttribute(4, "OpenInNewTab", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ViewModel._openInNewTab));
                __builder.CloseComponent();
            }
        }
    }
}

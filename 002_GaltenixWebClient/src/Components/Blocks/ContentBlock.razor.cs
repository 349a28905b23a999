/*
 * Renders a content block: a wrapper whose background class follows _BgColor, an optional title,
 * and the main body passed to XHtmlStringComponent.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ContentBlock : ContentBlockBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // A true _BgColor gives "contentblock bgcolor bg-gray", and false gives "contentblock
            // nobgcolor".
            __builder.AddAttribute(1, "class", "contentblock " + (ViewModel._BgColor ? "bgcolor bg-gray" : "nobgcolor"));

            if (!string.IsNullOrEmpty(ViewModel.Title))
            {
                __builder.OpenElement(2, "h2");
                __builder.AddAttribute(3, "class", "blocktitle");
                // Casting the title to MarkupString inserts it as raw HTML, so tags in it are
                // rendered rather than escaped. A null or empty title skips the heading.
                __builder.AddContent(4, (global::Microsoft.AspNetCore.Components.MarkupString)(ViewModel.Title));
                __builder.CloseElement();
            }

            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(5);
            // MainBody is passed to XHtmlStringComponent as is, and that component does the
            // rendering.
            __builder.AddAttribute(6, "ViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.MainBody));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }
}

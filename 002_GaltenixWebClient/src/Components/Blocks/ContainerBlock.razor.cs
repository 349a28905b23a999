/*
 * Renders a container block: the view model's Content first, then up to three nested ContentArea
 * components for the upper area, the lower area and the block area. Each area gets its own child
 * and wrapper classes, and any area that is null is skipped.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ContainerBlock : ContainerBlockBase
    {
        /// <summary>
        /// Only a SlideInMobile value equal to true adds row--overflow. Any other value gives the
        /// same class as the lower area.
        /// </summary>
        protected string GetWrapperClass()
        {
            return ViewModel.SlideInMobile == true ? "row row--overflow row--margin" : "row row--margin";
        }

        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "list-wrap");
            __builder.AddContent(2, ViewModel.Content);

            // The upper area is the only one whose wrapper class depends on SlideInMobile. Its
            // children use col-12 col-md-4, so there is one per row on small screens and three per
            // row from md up.
            if (ViewModel.UpperContentArea != null)
            {
                __builder.OpenComponent<ContentArea>(3);
                __builder.AddAttribute(4, "ChildCssClass", "col-12 col-md-4");
                __builder.AddAttribute(5, "WrapperCssClass", GetWrapperClass());
                __builder.AddAttribute(6, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.UpperContentArea));
                __builder.CloseComponent();
            }

            if (ViewModel.LowerContentArea != null)
            {
                // The lower area uses the same three-per-row column layout but always keeps the
                // fixed row row--margin wrapper.
                __builder.OpenComponent<ContentArea>(7);
                __builder.AddAttribute(8, "ChildCssClass", "col-12 col-md-4");
                __builder.AddAttribute(9, "WrapperCssClass", "row row--margin");
                __builder.AddAttribute(10, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.LowerContentArea));
                __builder.CloseComponent();
            }

            if (ViewModel.BlockArea != null)
            {
                // Block-area children take the full width, and MobileScrollable is always true for
                // this area.
                __builder.OpenComponent<ContentArea>(11);
                __builder.AddAttribute(12, "ChildCssClass", "col-12");
                __builder.AddAttribute(13, "WrapperCssClass", "row buttons");
                __builder.AddAttribute(14, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<Galtenix.Web.Shared.ViewModels.Blocks.BlockBaseViewModel>>(ViewModel.BlockArea));
                __builder.AddAttribute(15, "MobileScrollable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder.CloseComponent();
            }

            __builder.CloseElement();
        }
    }
}

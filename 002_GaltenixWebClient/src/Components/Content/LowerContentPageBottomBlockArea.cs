/*
 * Renders the lower section for pages with a single block list: a wrapper div holding one
 * ContentBlockArea with that list's background color and mobile slide flag.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Content
{
    public class LowerContentPageBottomBlockArea : ComponentBase
    {
        [Parameter]
        public LowerContentPageBaseViewModel ViewModel { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Both the view model and its list are checked here, so unlike the multi-area variants
            // this component never emits an empty wrapper div.
            if (ViewModel is not null && !ViewModel.LowerContentArea.IsNullOrEmpty())
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "contentpagebottomarea");

                // Campaign and SortOrderMobile are not passed, so the child keeps false and null,
                // which means no order-reverse class.
                __builder.OpenComponent<ContentBlockArea>(2);
                __builder.AddAttribute(3, "BgColor", ViewModel.LowerContentAreaBackgroundColor);
                __builder.AddAttribute(4, "SlideInMobile", (object?)ViewModel.LowerContentAreaSlideInMobile);
                __builder.AddAttribute(5, "LowerContentArea", (object)ViewModel.LowerContentArea);
                __builder.CloseComponent();

                __builder.CloseElement();
            }
        }
    }
}

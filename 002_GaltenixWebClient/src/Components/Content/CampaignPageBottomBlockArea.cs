/*
 * Renders the campaign variant of a page's lower section: one wrapping div holding four
 * ContentBlockArea children, one per numbered lower content area of the view model. Each child
 * receives that area's background color, mobile slide flag, block list and mobile sort flag, and
 * Campaign is always true. The component only reads its ViewModel parameter and keeps no state of
 * its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Components.Content
{
    public class CampaignPageBottomBlockArea : ComponentBase
    {
        [Parameter]
        public LowerContentAreaPageBaseViewModel ViewModel { get; set; } = default!;

        /// <summary>
        /// The integers in each builder call are sequence numbers that Blazor's diffing matches
        /// between renders, so they must stay constant, unique within this method and ascending in
        /// source order; any new attribute or child needs its own number in that order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A null ViewModel renders nothing. Otherwise the wrapper div is always emitted, even
            // if every child turns out empty, because each ContentBlockArea decides for itself
            // whether to render.
            if (ViewModel is not null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "contentpagebottomarea");

                __builder.OpenComponent<ContentBlockArea>(2);
                __builder.AddAttribute(3, "Campaign", true);
                __builder.AddAttribute(4, "BgColor", ViewModel.LowerContentArea1BackgroundColor);
                // The nullable flags are cast to object so that the general attribute overload is
                // used and a null value reaches the child's bool? parameter as null.
                __builder.AddAttribute(5, "SlideInMobile", (object?)ViewModel.LowerContentArea1SlideInMobile);
                __builder.AddAttribute(6, "LowerContentArea", (object)ViewModel.LowerContentArea1);
                __builder.AddAttribute(7, "SortOrderMobile", (object?)ViewModel.LowerContentArea1SortOrder);
                __builder.CloseComponent();
                __builder.AddMarkupContent(8, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(9);
                __builder.AddAttribute(10, "Campaign", true);
                __builder.AddAttribute(11, "BgColor", ViewModel.LowerContentArea2BackgroundColor);
                __builder.AddAttribute(12, "SlideInMobile", (object?)ViewModel.LowerContentArea2SlideInMobile);
                __builder.AddAttribute(13, "LowerContentArea", (object)ViewModel.LowerContentArea2);
                __builder.AddAttribute(14, "SortOrderMobile", (object?)ViewModel.LowerContentArea2SortOrder);
                __builder.CloseComponent();
                __builder.AddMarkupContent(15, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(16);
                __builder.AddAttribute(17, "Campaign", true);
                __builder.AddAttribute(18, "BgColor", ViewModel.LowerContentArea3BackgroundColor);
                __builder.AddAttribute(19, "SlideInMobile", (object?)ViewModel.LowerContentArea3SlideInMobile);
                __builder.AddAttribute(20, "LowerContentArea", (object)ViewModel.LowerContentArea3);
                __builder.AddAttribute(21, "SortOrderMobile", (object?)ViewModel.LowerContentArea3SortOrder);
                __builder.CloseComponent();
                __builder.AddMarkupContent(22, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(23);
                __builder.AddAttribute(24, "Campaign", true);
                __builder.AddAttribute(25, "BgColor", ViewModel.LowerContentArea4BackgroundColor);
                __builder.AddAttribute(26, "SlideInMobile", (object?)ViewModel.LowerContentArea4SlideInMobile);
                __builder.AddAttribute(27, "LowerContentArea", (object)ViewModel.LowerContentArea4);
                __builder.AddAttribute(28, "SortOrderMobile", (object?)ViewModel.LowerContentArea4SortOrder);
                __builder.CloseComponent();

                __builder.CloseElement();
            }
        }
    }
}

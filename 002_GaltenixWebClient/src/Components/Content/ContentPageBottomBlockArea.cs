/*
 * Renders the lower section of a standard content page inside one wrapping div. An optional main
 * content area comes first. Text pairs and block bands then alternate: ContentsArea 2, block area
 * 1, ContentsArea 4, block area 2, ContentsArea 6, block area 3, and finally block area 4. Each
 * child decides for itself whether it has anything to show, so this component fixes only the
 * wrapper and the order. Unlike the campaign variant, Campaign is passed as false and mobile
 * reverse ordering is always off.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Content
{
    public class ContentPageBottomBlockArea : ComponentBase
    {
        [Parameter]
        public LowerContentsPageBaseViewModel ViewModel { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A null ViewModel renders nothing. Otherwise the wrapper div is emitted even when all
            // the children end up empty.
            if (ViewModel is not null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "contentpagebottomarea");

                // The main area is the only section checked here rather than in a child, because
                // it goes to ContentArea directly instead of through ContentBlockArea.
                if (!ViewModel.MainContentArea.IsNullOrEmpty())
                {
                    __builder.OpenElement(2, "div");
                    // This is the same fallback as ContentBlockArea.GetBgColor, written inline: a
                    // null or empty MainContentBackgroundColor yields "no-bg-color". The extra
                    // maincontentarea class sets this band apart from the lower bands.
                    __builder.AddAttribute(3, "class", "fullwidth-box d-flex justify-content-center maincontentarea " + (string.IsNullOrEmpty(ViewModel.MainContentBackgroundColor) ? "no-bg-color" : ViewModel.MainContentBackgroundColor));
                    __builder.OpenElement(4, "div");
                    // The view model's _mainContentClass is appended as given after "container-xxl
                    // ".
                    __builder.AddAttribute(5, "class", "container-xxl " + ViewModel._mainContentClass);
                    __builder.OpenComponent<ContentArea>(6);
                    // Main content uses two columns from medium width and three from large width,
                    // whereas ContentBlockArea bands go straight from one column to three at large
                    // width.
                    __builder.AddAttribute(7, "ChildCssClass", "col-12 col-md-6 col-lg-4");
                    // The wrapper gets a plain row, without the row--margin or row--overflow
                    // classes that ContentBlockArea.GetWrapperClass adds.
                    __builder.AddAttribute(8, "WrapperCssClass", "row ");
                    __builder.AddAttribute(9, "Model", (object)ViewModel.MainContentArea);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // ContentsArea skips itself when neither side has content. A page with no text for
                // slot 2 therefore goes straight on to block area 1.
                __builder.OpenComponent<ContentsArea>(10);
                __builder.AddAttribute(11, "BgColor", ViewModel.BackgroundColor2);
                __builder.AddAttribute(12, "LeftContent", (object)ViewModel.LeftContent2);
                __builder.AddAttribute(13, "RightContent", (object)ViewModel.RightContent2);
                __builder.CloseComponent();
                __builder.AddMarkupContent(14, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(15);
                __builder.AddAttribute(16, "Campaign", false);
                __builder.AddAttribute(17, "BgColor", ViewModel.LowerContentArea1BackgroundColor);
                __builder.AddAttribute(18, "SlideInMobile", (object?)ViewModel.LowerContentArea1SlideInMobile);
                __builder.AddAttribute(19, "LowerContentArea", (object)ViewModel.LowerContentArea1);
                // SortOrderMobile is forced to false for every lower area here. The value is cast
                // through bool? to object, so the child's nullable parameter receives a boxed
                // false and the container never gets order-reverse.
                __builder.AddAttribute(20, "SortOrderMobile", (object)(bool?)false);
                __builder.CloseComponent();
                __builder.AddMarkupContent(21, "\n\n        ");

                __builder.OpenComponent<ContentsArea>(22);
                __builder.AddAttribute(23, "BgColor", ViewModel.BackgroundColor4);
                __builder.AddAttribute(24, "LeftContent", (object)ViewModel.LeftContent4);
                __builder.AddAttribute(25, "RightContent", (object)ViewModel.RightContent4);
                __builder.CloseComponent();
                __builder.AddMarkupContent(26, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(27);
                __builder.AddAttribute(28, "Campaign", false);
                __builder.AddAttribute(29, "BgColor", ViewModel.LowerContentArea2BackgroundColor);
                __builder.AddAttribute(30, "SlideInMobile", (object?)ViewModel.LowerContentArea2SlideInMobile);
                __builder.AddAttribute(31, "LowerContentArea", (object)ViewModel.LowerContentArea2);
                __builder.AddAttribute(32, "SortOrderMobile", (object)(bool?)false);
                __builder.CloseComponent();
                __builder.AddMarkupContent(33, "\n\n        ");

                __builder.OpenComponent<ContentsArea>(34);
                __builder.AddAttribute(35, "BgColor", ViewModel.BackgroundColor6);
                __builder.AddAttribute(36, "LeftContent", (object)ViewModel.LeftContent6);
                __builder.AddAttribute(37, "RightContent", (object)ViewModel.RightContent6);
                __builder.CloseComponent();
                __builder.AddMarkupContent(38, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(39);
                __builder.AddAttribute(40, "Campaign", false);
                __builder.AddAttribute(41, "BgColor", ViewModel.LowerContentArea3BackgroundColor);
                __builder.AddAttribute(42, "SlideInMobile", (object?)ViewModel.LowerContentArea3SlideInMobile);
                __builder.AddAttribute(43, "LowerContentArea", (object)ViewModel.LowerContentArea3);
                __builder.AddAttribute(44, "SortOrderMobile", (object)(bool?)false);
                __builder.CloseComponent();
                __builder.AddMarkupContent(45, "\n\n        ");

                __builder.OpenComponent<ContentBlockArea>(46);
                __builder.AddAttribute(47, "Campaign", false);
                __builder.AddAttribute(48, "BgColor", ViewModel.LowerContentArea4BackgroundColor);
                __builder.AddAttribute(49, "SlideInMobile", (object?)ViewModel.LowerContentArea4SlideInMobile);
                __builder.AddAttribute(50, "LowerContentArea", (object)ViewModel.LowerContentArea4);
                __builder.AddAttribute(51, "SortOrderMobile", (object)(bool?)false);
                __builder.CloseComponent();

                __builder.CloseElement();
            }
        }
    }
}

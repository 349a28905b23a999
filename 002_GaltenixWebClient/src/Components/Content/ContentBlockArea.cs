/*
 * Renders one horizontal band of content blocks. A full-width box carries a background color class
 * and contains a container that hands the block list to ContentArea, laid out as one column on
 * small screens and three per row from large width. An optional ShareModal can follow the list.
 * The page-level bottom area components create several of these bands, each fed from its own list
 * and settings.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Client.Extensions;

namespace Galtenix.Web.Client.Components.Content
{
    public class ContentBlockArea : ComponentBase
    {
        [Parameter]
        public IEnumerable<BlockBaseViewModel> LowerContentArea { get; set; } = default!;

        [Parameter]
        public bool? SlideInMobile { get; set; }

        [Parameter]
        public bool? SortOrderMobile { get; set; }

        [Parameter]
        public bool Campaign { get; set; }

        [Parameter]
        public bool AddShare { get; set; }

        [Parameter]
        public string BgColor { get; set; } = default!;

        /// <summary>
        /// Falls back to the "no-bg-color" class when BgColor is null or empty, so the band's class
        /// list always ends with a color class.
        /// </summary>
        protected string GetBgColor()
        {
            if (!string.IsNullOrEmpty(BgColor)) { return BgColor; }
            return "no-bg-color";
        }

        /// <summary>
        /// A null SlideInMobile counts as false. True adds row--overflow to the wrapper classes
        /// passed down to ContentArea.
        /// </summary>
        protected string GetWrapperClass()
        {
            if (!SlideInMobile.GetValueOrDefault())
            {
                return "row row--margin";
            }
            else
            {
                return "row row--overflow row--margin";
            }
        }
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Nothing at all is emitted when the IsNullOrEmpty extension returns true for
            // LowerContentArea.
            if (!LowerContentArea.IsNullOrEmpty())
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "fullwidth-box d-flex justify-content-center " + GetBgColor());
                __builder.OpenElement(2, "div");
                // A null or false SortOrderMobile leaves "container-xxl " with a trailing space,
                // and true appends "order-reverse".
                __builder.AddAttribute(3, "class", "container-xxl " + (SortOrderMobile.GetValueOrDefault() ? "order-reverse" : ""));

                __builder.OpenComponent<ContentArea>(4);
                __builder.AddAttribute(5, "ChildCssClass", "col-12 col-lg-4");
                __builder.AddAttribute(6, "Campaign", Campaign);
                __builder.AddAttribute(7, "WrapperCssClass", GetWrapperClass());
                __builder.AddAttribute(8, "Model", (object)LowerContentArea);
                __builder.CloseComponent();

                // AddShare defaults to false, so the modal appears only when a caller passes true.
                if (AddShare)
                {
                    __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.ShareModal>(9);
                    __builder.CloseComponent();
                }

                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
    }
}

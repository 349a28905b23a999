/*
 * Renders a two-column band of rich text. The left and right XHtmlString values each go to an
 * XHtmlStringComponent inside a Bootstrap row. The columns stack at full width on small screens
 * and sit side by side from medium width. The page bottom area places several of these bands
 * between block bands.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Content
{
    public class ContentsArea : ComponentBase
    {
        [Parameter]
        public XHtmlString LeftContent { get; set; } = default!;

        [Parameter]
        public XHtmlString RightContent { get; set; } = default!;

        [Parameter]
        public string BgColor { get; set; } = default!;

        /// <summary>
        /// A null or empty BgColor falls back to the "no-bg-color" class, matching
        /// ContentBlockArea.
        /// </summary>
        protected string GetBgColor()
        {
            if (!string.IsNullOrEmpty(BgColor)) { return BgColor; }
            return "no-bg-color";
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The band appears when either side reports HasValue. Both columns are then always
            // rendered, so a side without content still leaves an empty half-width column and the
            // other side keeps its position.
            if (LeftContent.HasValue || RightContent.HasValue)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "fullwidth-box d-flex justify-content-center " + GetBgColor());
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "container-xxl");
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "row");

                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "col-12 col-md-6 content-section");
                __builder.OpenComponent<Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(8);
                __builder.AddAttribute(9, "ViewModel", (object)LeftContent);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(10, "\n                ");

                __builder.OpenElement(11, "div");
                __builder.AddAttribute(12, "class", "col-12 col-md-6 content-section");
                __builder.OpenComponent<Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(13);
                __builder.AddAttribute(14, "ViewModel", (object)RightContent);
                __builder.CloseComponent();
                __builder.CloseElement();

                // These calls close the row, the container and the outer box, in reverse order of
                // opening.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
    }
}

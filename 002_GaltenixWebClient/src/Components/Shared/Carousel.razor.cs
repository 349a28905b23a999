/*
 * Renders a horizontally scrollable strip of slides or images, with two arrow links that call a
 * JavaScript function through IJSRuntime to move the strip whose element id is Id. Content comes
 * from SlideItems when it has entries, otherwise from Images, and only the outer wrappers render
 * when both are null. The _isConnected flag is set after the first render. From then on, every
 * parameter update scrolls right and then left, so the JS calls only run once the strip element
 * exists in the page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Shared
{
    public class Carousel : ComponentBase
	{
		[Inject] public IJSRuntime JS { get; set; }
        [Parameter] public string Id { get; set; }
        [Parameter] public bool ShowTitle { get; set; }
        [Parameter] public List<ImageViewModel> Images { get; set; }
        [Parameter] public List<SlideShowItemBlockViewModel> SlideItems { get; set; }
        [Parameter] public string CssClass { get; set; }
        [Parameter] public string ImageClass { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position and reused on each loop pass, which lets
        /// Blazor's diff match elements between renders, so they must stay constant and unique per
        /// position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "carousel");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "app hide-left-nav");

            // A non-null but empty list still produces the arrow links and an empty strip.
            if (Images != null || SlideItems != null)
            {
                builder.OpenElement(4, "a");
                builder.AddAttribute(5, "class", "btn btn-skip btn-skip-right");
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ScrollRight));
                builder.AddMarkupContent(7, "<i class=\"icon-arrow-right\"></i>");
                builder.CloseElement();
                builder.AddMarkupContent(8, "\n                ");

                builder.OpenElement(9, "a");
                builder.AddAttribute(10, "class", "btn btn-skip btn-skip-left");
                builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ScrollLeft));
                builder.AddMarkupContent(12, "<i class=\"icon-arrow-left\"></i>");
                builder.CloseElement();
                builder.AddMarkupContent(13, "\n            ");

                builder.OpenElement(14, "div");
                // The same Id is what the scroll calls pass to JavaScript to find this strip, so
                // it has to match this element.
                builder.AddAttribute(15, "id", Id);
                builder.AddAttribute(16, "class", "hs full");

                // SlideItems takes priority, and an empty SlideItems list falls through to Images.
                if (SlideItems != null && SlideItems.Any())
                {
                    foreach (var slide in SlideItems)
                    {
                        builder.OpenElement(17, "div");
                        builder.AddAttribute(18, "class", "item slideitem bg-gray");

                        if (slide.Image != null)
                        {
                            builder.OpenElement(19, "img");
                            // Concatenating a null ImageClass yields just a trailing space, so the
                            // base classes are always present.
                            builder.AddAttribute(20, "class", "d-block center " + ImageClass);
                            builder.AddAttribute(21, "width", "450");
                            builder.AddAttribute(22, "height", "450");
                            builder.AddAttribute(23, "src", GetImageSource(slide.Image));
                            builder.AddAttribute(24, "alt", slide.Image.Alt);
                            builder.CloseElement();
                        }

                        // The content block needs a non-empty title or a non-empty ToString
                        // result of Text, and a null Text counts as empty.
                        if (!string.IsNullOrEmpty(slide.Title) || !string.IsNullOrEmpty(slide.Text?.ToString()))
                        {
                            builder.OpenElement(25, "div");
                            builder.AddAttribute(26, "class", "content");

                            if (!string.IsNullOrEmpty(slide.Title))
                            {
                                builder.OpenElement(27, "h3");
                                // The cast to MarkupString inserts the title as raw HTML instead
                                // of escaped text.
                                builder.AddContent(28, (MarkupString)slide.Title);
                                builder.CloseElement();
                            }

                            // The rich text is rendered by XHtmlStringComponent, which receives
                            // slide.Text through its ViewModel parameter.
                            if (!string.IsNullOrEmpty(slide.Text?.ToString()))
                            {
                                builder.OpenComponent<XHtmlStringComponent>(29);
                                builder.AddAttribute(30, "ViewModel", slide.Text);
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                        }

                        builder.CloseElement();
                    }
                }
                else if (Images != null && Images.Any())
                {
                    foreach (var image in Images)
                    {
                        builder.OpenElement(31, "div");
                        builder.AddAttribute(32, "class", "item imageitem");
                        builder.OpenElement(33, "img");
                        builder.AddAttribute(34, "class", "d-block center " + ImageClass);
                        builder.AddAttribute(35, "width", "450");
                        builder.AddAttribute(36, "height", "450");
                        builder.AddAttribute(37, "src", GetImageSource(image));
                        builder.AddAttribute(38, "alt", image.Alt);
                        builder.CloseElement();

                        if (ShowTitle)
                        {
                            builder.AddMarkupContent(39, "<div class=\"item-title\"></div>");
                        }

                        builder.CloseElement();
                    }
                }

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on every parameter change, including the first one before any render has happened.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // The flag is false until OnAfterRenderAsync has run once, so the first parameter pass
            // makes no JS call while the strip is not yet rendered.
            if (_isConnected)
            {
                // The two calls pass opposite direction flags with the same 450 argument, and each
                // is awaited so they reach JavaScript in this order.
                await ScrollRight();
                await ScrollLeft();
            }

            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The flag is set only on the first render and is never reset afterwards.
                _isConnected = true;
            }
        }

        private bool _isConnected;

        /// <summary>
        /// A null image or a null Url both give an empty src.
        /// </summary>
        private string GetImageSource(ImageViewModel? imageFile)
        {
            return imageFile?.Url ?? "";
        }

        private async Task ScrollRight()
        {
            // The arguments are the strip's element id, true for the right direction (false in
            // ScrollLeft), and 450, which matches the images' rendered width.
            await JS.InvokeVoidAsync("elementscroll.scrollHorizontally", Id, true, 450);
        }

        private async Task ScrollLeft()
        {
            await JS.InvokeVoidAsync("elementscroll.scrollHorizontally", Id, false, 450);
        }
    }
}

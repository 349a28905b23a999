/*
 * Renders a slideshow block as a container div, with the view model's title in an h2-styled span
 * above a Carousel that receives the images, the slide items and an id.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class SlideshowBlock : SlideShowBlockBase
    {
        private string _carouselId;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "slideshow-container");

            // Without a view model, only the empty container div is rendered.
            if (ViewModel != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class");
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", "h2");
                builder.AddContent(6, ViewModel.Title);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(7, "\n");
                builder.OpenComponent<Carousel>(8);
                builder.AddAttribute(9, "Images", ViewModel.ImagesList);
                builder.AddAttribute(10, "SlideItems", ViewModel.SlideShowItems);
                // The id comes from GetId on SlideShowBlockBase.
                builder.AddAttribute(11, "Id", _carouselId ??= GetId());
                builder.CloseComponent();
            }

            builder.CloseElement();
        }
    }
}

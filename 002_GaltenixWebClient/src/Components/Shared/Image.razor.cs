/*
 * Renders one image or video embed from an ImageViewModel, taking the first case that applies. A
 * null model renders nothing and a video with EmbedCode renders that code as raw markup. An empty
 * Url renders nothing, and any other model renders an img tag, lazily loaded by default. Width and
 * Height default to 450 and 300.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Shared
{
	public class Image : ComponentBase
	{
		[Parameter]
		public ImageViewModel Img { get; set; }

		[Parameter]
		public string ImageClass { get; set; }

		[Parameter]
		public string Width { get; set; } = "450";

		[Parameter]
		public string Height { get; set; } = "300";

		[Parameter]
		public bool LazyLoading { get; set; } = true;

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (Img == null)
			{
				return;
			}

			// A video without EmbedCode falls through to the Url check and renders as an image.
			if (Img.Type == "video" && Img.EmbedCode != null)
			{
				builder.AddContent(0, (MarkupString)Img.EmbedCode);
				return;
			}

			if (string.IsNullOrEmpty(Img.Url))
			{
				return;
			}

			// The lazy form repeats Url in data-src and appends the lazyimage and lazyload
			// classes; with ImageClass null, the class attribute becomes " lazyimage lazyload".
			if (LazyLoading)
			{
				builder.OpenElement(1, "img");
				builder.AddAttribute(2, "src", Img.Url);
				builder.AddAttribute(3, "data-src", Img.Url);
				builder.AddAttribute(4, "width", Width);
				builder.AddAttribute(5, "height", Height);
				builder.AddAttribute(6, "alt", Img.Alt);
				builder.AddAttribute(7, "class", ImageClass + " lazyimage lazyload");
				builder.CloseElement();
				return;
			}

			builder.OpenElement(8, "img");
			builder.AddAttribute(9, "src", Img.Url);
			builder.AddAttribute(10, "width", Width);
			builder.AddAttribute(11, "height", Height);
			builder.AddAttribute(12, "alt", Img.Alt);
			builder.AddAttribute(13, "class", ImageClass);
			builder.CloseElement();
		}
	}
}

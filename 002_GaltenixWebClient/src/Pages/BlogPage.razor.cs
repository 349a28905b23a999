/*
 * Builds the blog listing page's render tree by hand. Inside a main element it renders an optional
 * tab navigation, breadcrumbs and an optional full-width top image. Below those comes a content
 * row with a title and ingress column beside the post list and share modal, and last a
 * lower-content bottom block area. Whether the top image is present decides an extra CSS class on
 * the content row.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Content;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Pages;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class BlogPage : BlogPageBase
	{
        /// <summary>
        /// Nothing is rendered until the view model is available. The literal sequence numbers let
        /// Blazor match frames across renders and must stay fixed per call site.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ViewModel == null)
            {
                return;
            }

            // Becomes "has_image" only when the top image is rendered, and is appended to the
            // content row's class list so styling can react to the image.
            var imageClass = "";

            builder.OpenElement(0, "main");
            builder.AddAttribute(1, "class", $"blogpage {GetChatClass()} {CookieClass}");

            // The tab navigation is rendered only when ShowTabNav equals true.
            if (ViewModel.ShowTabNav == true)
            {
                builder.OpenComponent<TabNav>(2);
                builder.AddAttribute(3, "TabLink", ViewModel.TabLink);
                builder.CloseComponent();
            }

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "container-xxl");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col-12");
            builder.OpenComponent<Breadcrumbs>(10);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The top image uses a picture element whose source switches to the mobile image at
            // widths up to 991px. When MobileImage is null, the srcset value is null and Blazor
            // omits that attribute, so the desktop image is used at all widths.
            if (ViewModel.Image != null)
            {
                imageClass = "has_image";
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "blogpage__topimage");
                builder.OpenElement(13, "picture");
                builder.OpenElement(14, "source");
                builder.AddAttribute(15, "media", "(max-width:991px)");
                builder.AddAttribute(16, "srcset", ViewModel.MobileImage?.Url);
                builder.CloseElement();
                builder.AddMarkupContent(17, "\n                    ");
                builder.OpenComponent<Image>(18);
                builder.AddAttribute(19, "Img", ViewModel.Image);
                builder.AddAttribute(20, "Width", "1920");
                builder.AddAttribute(21, "Height", "505");
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "container-xxl");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row blogpage__content " + imageClass);

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-12 col-md-4");
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "bg-secondary");
            builder.OpenElement(30, "h1");
            builder.AddContent(31, new MarkupString(ViewModel.Title));
            builder.CloseElement();
            builder.AddMarkupContent(32, "\n                        ");
            builder.OpenElement(33, "p");
            builder.AddAttribute(34, "class", "text-lg");
            builder.AddContent(35, ViewModel.Ingress);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(36, "\n                ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "col-12 col-md-7 offset-md-1");
            // The post list component is rendered only when BlogPosts is non-null. It receives the
            // posts as a materialised list, PostsPerPage as its Take count and the hide-date flag.
            if (ViewModel.BlogPosts != null)
            {
                builder.OpenComponent<Components.Widgets.BlogPosts.BlogPosts>(39);
                builder.AddAttribute(40, "Take", ViewModel.PostsPerPage);
                builder.AddAttribute(41, "HideDate", ViewModel._hideDate);
                builder.AddAttribute(42, "Posts", ViewModel.BlogPosts?.ToList());
                builder.CloseComponent();
            }
            // The share modal is rendered in the right column whether or not there are posts.
            builder.OpenComponent<ShareModal>(43);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(44, "\n        ");

            // The bottom area receives the same view model viewed as a
            // LowerContentPageBaseViewModel.
            LowerContentPageBaseViewModel lowerContent = ViewModel;
            builder.OpenComponent<LowerContentPageBottomBlockArea>(45);
            builder.AddAttribute(46, "ViewModel", lowerContent);
            builder.CloseComponent();

            builder.CloseElement();
        }
	}
}

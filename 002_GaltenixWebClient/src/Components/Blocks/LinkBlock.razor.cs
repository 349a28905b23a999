/*
 * Renders a link card with a title and an arrow link to ViewModel.Page. IsExternal() compares that
 * link with the app's base URI from the injected NavigationManager, and its result drives both the
 * link's target and its icon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class LinkBlock : LinkBlockBase
    {
        /// <summary>
        /// Blazor fills this property before rendering; IsExternal() is its sole reader.
        /// </summary>
        [Inject]
        NavigationManager navManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "link-block-container");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-hover-blue link-block");
            // With a null ViewModel, only the two empty wrapper divs render and IsExternal() is
            // never called.
            if (ViewModel is not null)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "link-block__content");
                builder.OpenElement(6, "span");
                builder.AddAttribute(7, "class", "h2");
                builder.AddContent(8, (MarkupString)ViewModel.Title);
                builder.CloseElement();
                builder.AddMarkupContent(9, "\n                ");
                builder.OpenElement(10, "a");
                builder.AddAttribute(11, "class", "arrow-link");
                builder.AddAttribute(12, "href", ViewModel.Page);
                // IsExternal() runs twice per render, once for the target and once for the icon
                // class, and both calls give the same answer for the same Page.
                builder.AddAttribute(13, "target", IsExternal() ? "_blank" : "_self");
                builder.OpenElement(14, "span");
                builder.AddAttribute(15, "class", "arrow-link__text");
                builder.OpenElement(16, "span");
                builder.AddAttribute(17, "class", IsExternal() ? "icon-external-link" : "icon-arrow-dash-right");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// A link counts as external when it is non-empty and does not start with BaseUri. For
        /// example, a Page equal to BaseUri plus a path returns false, a Page on another host
        /// returns true, and a null or empty Page returns false.
        /// </summary>
        public bool IsExternal()
        {
            var baseUri = navManager.BaseUri;
            var linkUrl = ViewModel.Page;
            bool external = false;
            if (!string.IsNullOrEmpty(linkUrl))
            {
                external = !linkUrl.StartsWith(baseUri);
            }
            return external;
        }
    }
}

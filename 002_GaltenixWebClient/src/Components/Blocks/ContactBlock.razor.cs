/*
 * Renders a contact card with two parts. The header shows either a photo or a placeholder icon,
 * then the contact's name and an optional job title. The info part lists email, mobile and phone
 * links, each rendered only when its value is non-empty, so a contact with none of them gets an
 * empty info section. The inner wrapper's background class comes from the inherited GetBgColor.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ContactBlock : ContactBlockBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "contact-block");
            __builder.OpenElement(2, "div");
            // GetBgColor's result is appended after a space, so the element gets
            // contact-block__inner plus whatever class that method returns.
            __builder.AddAttribute(3, "class", "contact-block__inner " + GetBgColor());

            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "contact-block__headinfo text-center");

            // A null Image and an empty or null Url both fall through to the placeholder icon.
            // Only a real URL renders the photo.
            if (!string.IsNullOrEmpty(ViewModel.Image?.Url))
            {
                __builder.OpenElement(6, "img");
                __builder.AddAttribute(7, "src", ViewModel.Image.Url);
                __builder.AddAttribute(8, "width", "98");
                __builder.AddAttribute(9, "height", "98");
                __builder.AddAttribute(10, "class", "rounded mb-3");
                __builder.AddAttribute(11, "alt", ViewModel.ContactName);
                // With lazy loading, the browser can hold back the 98 by 98 photo until it is near
                // the viewport.
                __builder.AddAttribute(12, "loading", "lazy");
                __builder.CloseElement();
            }
            else
            {
                // The placeholder is static markup with two nested path spans inside the icon
                // span.
                __builder.AddMarkupContent(13, "<span class=\"icon-contact\"><span class=\"path1\"></span><span class=\"path2\"></span></span>");
            }

            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "nameinfo");
            __builder.OpenElement(16, "span");
            __builder.AddAttribute(17, "class", "d-block name");
            // Only a null ContactName falls back to the view model's Name, so an empty ContactName
            // renders an empty name. The cast reads the Name declared on ContentBaseViewModel.
            __builder.AddContent(18, ViewModel.ContactName ?? ((global::Galtenix.Web.Shared.ViewModels.ContentBaseViewModel)ViewModel).Name);
            __builder.CloseElement();

            // The job title line is left out entirely when the value is null or empty.
            if (!string.IsNullOrEmpty(ViewModel.JobTitle))
            {
                __builder.OpenElement(19, "small");
                __builder.AddAttribute(20, "class", "d-block mb-2 text-light");
                __builder.AddContent(21, ViewModel.JobTitle);
                __builder.CloseElement();
            }

            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n        ");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "contact-block__info text-left");

            if (!string.IsNullOrEmpty(ViewModel.Email))
            {
                __builder.OpenElement(25, "a");
                __builder.AddAttribute(26, "class", "text-sm mb-1 truncate iconlink");
                // The address is put after mailto: as it stands, and the same raw value is shown
                // as the link text.
                __builder.AddAttribute(27, "href", "mailto:" + ViewModel.Email);
                __builder.AddMarkupContent(28, "<i class=\"icon-envelope-small\"></i>");
                __builder.OpenElement(29, "span");
                __builder.AddContent(30, ViewModel.Email);
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Mobile and Phone both become tel: links, built the same way. They differ only in the
            // icon and in the bottom margin class.
            if (!string.IsNullOrEmpty(ViewModel.Mobile))
            {
                __builder.OpenElement(31, "a");
                __builder.AddAttribute(32, "class", "text-sm mb-1 iconlink");
                __builder.AddAttribute(33, "href", "tel:" + ViewModel.Mobile);
                __builder.AddMarkupContent(34, "<i class=\"icon-phone-small\"></i>");
                __builder.OpenElement(35, "span");
                __builder.AddContent(36, ViewModel.Mobile);
                __builder.CloseElement();
                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Phone))
            {
                __builder.OpenElement(37, "a");
                __builder.AddAttribute(38, "class", "text-sm iconlink");
                __builder.AddAttribute(39, "href", "tel:" + ViewModel.Phone);
                __builder.AddMarkupContent(40, "<i class=\"icon-phoneold-small\"></i>");
                __builder.OpenElement(41, "span");
                __builder.AddContent(42, ViewModel.Phone);
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // These close the info section, the inner wrapper and the outer contact-block element.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}

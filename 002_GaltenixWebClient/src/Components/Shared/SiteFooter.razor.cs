/*
 * Renders the fixed site footer: a logo linking to the start page, a contact column, a column of
 * site and external company links, and a column of social profile links drawn with the Icon
 * component. It takes no parameters, injects nothing and keeps no state, so every render produces
 * the same markup.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Components.Shared;

public class SiteFooter : ComponentBase
{
    /// <summary>
    /// Static parts go in as single markup blocks, while the social links are built element by
    /// element because each holds an Icon component, which a raw markup string cannot contain.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Sequence numbers identify each node for Blazor's diffing. When editing, keep each one
        // fixed and unique within the method rather than reusing or shifting numbers for different
        // nodes.
        __builder.OpenElement(0, "footer");
        // d-print-none, a Bootstrap display utility, keeps the footer off printed pages, as the
        // offline banner does for itself.
        __builder.AddAttribute(1, "class", "site-footer d-print-none");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "container-xxl");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "row");
        // The logo image has only data-src and lazyload classes, no src, so it shows only once
        // something copies data-src into src. Meanwhile, width and height reserve its 125 by 46
        // box.
        __builder.AddMarkupContent(6, "<div class=\"col-4 col-lg-3\"><a href=\"/\"><img width=\"125\" height=\"46\" class=\"logotype lazyimage lazyload\" data-src=\"data:image/svg+xml,%3Csvg version=\'1.1\' id=\'Layer_1\' xmlns=\'http://www.w3.org/2000/svg\' x=\'0\' y=\'0\' viewBox=\'0 0 1202 440\' xml:space=\'preserve\'%3E%3Cstyle%3E%3C/style%3E%3Cpath d=\'M309 53.8H185.8v286h-61.9v-286H1V.9h308v52.9zm224.5 286h57.8V.9h-57.8v338.9zM899.2 204v97.9c0 95.7-63 137.2-143.5 137.2-73 0-120.3-46.2-120.3-46.2l27.2-35.7s37.3 33.5 93.1 33.5c56.2 0 82.9-34.5 82.9-66.6v-12.3c-18.6 19.5-52.4 28-80.7 28-102.4 0-136.4-67.7-136.4-126.1 0-67.2 42.1-133.7 139.2-133.7 77.7 0 138.5 44.4 138.5 124zm-59.5 5.3c0-42.4-25.8-79.8-77.5-79.8-51.2 0-81.4 37.5-81.4 79.8 0 42.4 29.4 80.3 81.4 80.3 52.5 0 77.5-37.9 77.5-80.3zm358.3 29.2H984.2c1.6 32 44.1 61.3 95 61.3 53.7 0 88.7-26.1 88.7-26.1l24.8 34.6s-42.3 38.7-116.3 38.7c-92 0-150.7-49.4-150.7-131.5 0-79.1 57.6-135.6 140.8-135.6 70.6 0 134.4 46.8 134.4 125.4.1 20.4-2.9 33.2-2.9 33.2zm-52.6-46.7c-2.1-25.8-26.4-62.3-78.8-62.3-43.9 0-79.1 32.1-82.3 62.3h161.1zM501 205.4c0 20.3-3 33.1-3 33.1H284.2c1.6 32 44.1 61.3 95 61.3 53.7 0 88.7-26.1 88.7-26.1l24.8 34.6S450.4 347 376.4 347c-92 0-150.7-49.4-150.7-131.5 0-79.1 57.6-135.6 140.8-135.6C437.2 80 501 126.8 501 205.4zm-55.6-13.6c-2.1-25.8-26.4-62.3-78.8-62.3-43.9 0-79.1 32.1-82.3 62.3h161.1z\' fill=\'%23fff\'/%3E%3C/svg%3E\" alt=\"Galtenix logotyp\"></a></div>\n            ");
        __builder.OpenElement(7, "div");
        // The right column spans 8 of the 12 grid columns below the lg breakpoint and 9 from lg
        // up, leaving 4 or 3 for the logo column.
        __builder.AddAttribute(8, "class", "col-8 col-lg-9 right-column");
        __builder.OpenElement(9, "div");
        __builder.AddAttribute(10, "class", "row");
        // The contact block is fixed text; its phone and mail anchors use the tel: and mailto:
        // schemes so they open the dialler or mail client.
        __builder.AddMarkupContent(11, "<div class=\"col-12 col-lg-4\"><p>\n                            Exempelgatan 1<br>\n                            Box 000<br>\n                            123 45 Exempelstad<br></p>\n                        <p class=\"switchboard\"><span>Växeln:</span>\n                            <a href=\"tel:08-000 000 00\">08-000 000 00</a><br>\n                            <a href=\"mailto:info@foretag.example\">info@foretag.example</a></p></div>\n                    ");
        // Site links are root-relative, so they work on any host, while the company links are
        // absolute and open in a new tab.
        __builder.AddMarkupContent(12, "<div class=\"col-12 col-lg-4\"><div class=\"about-link\"><a class=\"arrow-link\" href=\"/om-webbplatsen\"><span class=\"arrow-link__text\"><i class=\"icon icon-arrow-dash-right\"></i><span>Om webbplatsen</span></span></a>\n                            <a class=\"arrow-link\" href=\"/om-galtenix/personuppgifter\"><span class=\"arrow-link__text\"><i class=\"icon icon-arrow-dash-right\"></i><span>Behandling av personuppgifter</span></span></a></div>\n                      \n                        <div class=\"company-links\"><span>Våra andra bolag:</span>\n                            <a href=\"http://www.bolag-ett.example/\" target=\"_blank\"><span class=\"icon icon-external-link\"></span>Exempelbolag Ett</a>\n                            <a href=\"http://www.bolag-tva.example/\" target=\"_blank\"><span class=\"icon icon-external-link\"></span>Exempelbolag Två</a></div></div>\n                    ");
        __builder.OpenElement(13, "div");
        // Each of the three inner columns is full width below lg and takes a third of the row from
        // lg up.
        __builder.AddAttribute(14, "class", "col-12 col-lg-4");
        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "social-links");
        __builder.AddMarkupContent(17, "<span>Följ oss på sociala medier:</span>\n                            ");
        __builder.OpenElement(18, "a");
        __builder.AddAttribute(19, "href", "https://www.facebook.com/exempelkoncernen");
        __builder.AddAttribute(20, "target", "_blank");
        // rel noopener means the social page opened in the new tab gets no handle back to this
        // window.
        __builder.AddAttribute(21, "rel", "noopener");
        // The anchor has no text of its own, so the icon chosen by IconType is its only visible
        // content.
        __builder.OpenComponent<Icon>(22);
        __builder.AddAttribute(23, "IconType", "facebook");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\n                            ");
        __builder.OpenElement(25, "a");
        __builder.AddAttribute(26, "href", "https://www.linkedin.com/company/exempel-ab");
        __builder.AddAttribute(27, "target", "_blank");
        __builder.AddAttribute(28, "rel", "noopener");
        __builder.OpenComponent<Icon>(29);
        __builder.AddAttribute(30, "IconType", "linkedin");
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(31, "\n                            ");
        __builder.OpenElement(32, "a");
        __builder.AddAttribute(33, "href", "http://instagram.com/exempelkoncernen");
        __builder.AddAttribute(34, "target", "_blank");
        __builder.AddAttribute(35, "rel", "noopener");
        __builder.OpenComponent<Icon>(36);
        __builder.AddAttribute(37, "IconType", "instagram");
        __builder.CloseComponent();
        __builder.CloseElement();
        // Closes, innermost first, the social-links div, its column, the inner row, the right
        // column, the outer row, the container and the footer.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

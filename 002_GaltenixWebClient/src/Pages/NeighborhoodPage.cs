/*
 * Renders a neighborhood page: a back link, breadcrumbs, then a row with a facts column and a
 * content column. Most facts are optional strings shown only when non-empty, the district only
 * when DistrictCategory is non-null, and an address list is always emitted, built from
 * ViewModel.Addresses with house numbers and letters merged into one line each. The content column
 * holds the title as raw markup, the intro text, an optional main image, the main body through
 * XHtmlStringComponent and a share dialog. Nothing renders while ViewModel is null.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Shared;

namespace Galtenix.Web.Client.Pages;
public class NeighborhoodPage : NeighborhoodPageBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The pattern "is { }" is a non-null test: a null ViewModel leaves the page empty.
        if (ViewModel is { })
        {
            __builder.OpenElement(0, "main");

            __builder.AddAttribute(1, "class", $"neighborhood {GetChatClass()} {CookieClass}");

            __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.BackLink>(2);

            // BackLink receives ViewModel.TabLink, and TypeCheck fixes the argument's type as
            // SimpleLinkItemViewModel.
            __builder.AddAttribute(3, nameof(Galtenix.Web.Client.Components.Shared.BackLink.TabLink), Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.SimpleLinkItemViewModel>(ViewModel.TabLink));

            __builder.CloseComponent();
            __builder.AddMarkupContent(4, "\n        ");

            __builder.OpenElement(5, "div");

            __builder.AddAttribute(6, "class", "container-xxl");

            __builder.OpenElement(7, "div");

            __builder.AddAttribute(8, "class", "row");

            __builder.OpenElement(9, "div");

            __builder.AddAttribute(10, "class", "col-12");

            __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.Breadcrumbs>(11);

            __builder.CloseComponent();

            __builder.CloseElement();

            __builder.CloseElement();
            __builder.AddMarkupContent(12, "\n            ");

            __builder.OpenElement(13, "div");

            __builder.AddAttribute(14, "class", "row neighborhood__content fullwidth-box share-content");

            __builder.OpenElement(15, "div");

            __builder.AddAttribute(16, "class", "col-12 col-md-4 bottommobile");

            __builder.OpenElement(17, "div");

            __builder.AddAttribute(18, "class", "neighborhood__fact");
            __builder.AddMarkupContent(19, "<div class=\"col-12\"><h2 class=\"col-12\">Områdes&shy;fakta</h2></div>");

            // Every fact block follows the same rule: a heading and a paragraph, skipped when the
            // value is null or empty.
            if (!string.IsNullOrEmpty(ViewModel.BuildYear))
            {

                __builder.OpenElement(20, "div");

                __builder.AddAttribute(21, "class", "col-12 info");
                __builder.AddMarkupContent(22, "<h4>Byggår</h4>\n                                ");

                __builder.OpenElement(23, "p");
                __builder.AddContent(24, ViewModel.BuildYear);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Size))
            {

                __builder.OpenElement(25, "div");

                __builder.AddAttribute(26, "class", "col-12 info");
                __builder.AddMarkupContent(27, "<h4>Storlek</h4>\n                                ");

                __builder.OpenElement(28, "p");
                __builder.AddContent(29, ViewModel.Size);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Area))
            {

                __builder.OpenElement(30, "div");

                __builder.AddAttribute(31, "class", "col-12 info");
                __builder.AddMarkupContent(32, "<h4>Område</h4>\n                                ");

                __builder.OpenElement(33, "p");
                __builder.AddContent(34, ViewModel.Area);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Distance))
            {

                __builder.OpenElement(35, "div");

                __builder.AddAttribute(36, "class", "col-12 info");
                __builder.AddMarkupContent(37, "<h4>Avstånd till centrum</h4>\n                                ");

                __builder.OpenElement(38, "p");
                __builder.AddContent(39, ViewModel.Distance);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Service))
            {

                __builder.OpenElement(40, "div");

                __builder.AddAttribute(41, "class", "col-12 info");
                __builder.AddMarkupContent(42, "<h4>Butiker/service</h4>\n                                ");

                __builder.OpenElement(43, "p");
                __builder.AddContent(44, ViewModel.Service);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(ViewModel.Activities))
            {

                __builder.OpenElement(45, "div");

                __builder.AddAttribute(46, "class", "col-12 info");
                __builder.AddMarkupContent(47, "<h4>Fritid</h4>\n                                ");

                __builder.OpenElement(48, "p");
                __builder.AddContent(49, ViewModel.Activities);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            // District is the only fact tested for null rather than emptiness, so its Description
            // is shown even when it is empty.
            if (ViewModel.DistrictCategory != null)
            {

                __builder.OpenElement(50, "div");

                __builder.AddAttribute(51, "class", "col-12 info");
                __builder.AddMarkupContent(52, "<h4>Distrikt</h4>\n                                ");

                __builder.OpenElement(53, "p");
                __builder.AddContent(54, ViewModel.DistrictCategory.Description);

                __builder.CloseElement();

                __builder.CloseElement();
            }

            // The address block and its heading are emitted even when the address list is empty.
            __builder.OpenElement(55, "div");

            __builder.AddAttribute(56, "class", "col-12 info");
            __builder.AddMarkupContent(57, "<h4>Adresser</h4>\n                            ");

            __builder.OpenElement(58, "p");
            {
                // One div is emitted per address. Numbers 59 to 74 repeat on each pass, and
                // without keys the entries are matched by position.
                foreach (var address in ViewModel.Addresses)
                {
                    // The suffix keeps two composite-format slots: {0} after the start number and
                    // {1} after the end, or after the single number when both match.
                    string addressSuffix = address.StartNumber == address.EndNumber
                    ? address.StartNumber + "{0}" + "{1}"
                    : address.StartNumber + "{0}" + "-" + address.EndNumber + "{1}";

                    // For example, street "Storgatan" with start 4 and end 8 gives "Storgatan
                    // 4{0}-8{1}", while start 4 and end 4 gives "Storgatan 4{0}{1}". The branches
                    // below fill these slots.
                    var addressText = address.Streetname + " " + addressSuffix;

                    // Null house numbers count as 0, which the branches below treat as absent.
                    var startNumber = address.StartHouseNumber ?? 0;
                    var endNumber = address.EndHouseNumber ?? 0;

                    __builder.OpenElement(59, "div");

                    __builder.AddAttribute(60, "class", "address-number");
                    {
                        // Letters take precedence over house numbers: with a StartLetter set, the
                        // house numbers are ignored.
                        if (!string.IsNullOrEmpty(address.StartLetter))
                        {
                            // A matching or absent end letter gives a single letter, e.g.
                            // "Storgatan 4 A". Different letters give a range, so start 4, end 8
                            // with letters A and C give "Storgatan 4-8 A-C".
                            if (string.IsNullOrEmpty(address.EndLetter) || address.StartLetter.Equals(address.EndLetter))
                            {

                                __builder.OpenElement(61, "span");

                                __builder.AddAttribute(62, "class", "address-letter");
                                __builder.AddContent(63, string.Format(addressText, "", "") + " " + address.StartLetter);

                                __builder.CloseElement();
                            }
                            else
                            {

                                __builder.OpenElement(64, "span");

                                __builder.AddAttribute(65, "class", "address-letter");
                                __builder.AddContent(66, $"{string.Format(addressText, "", "")} {address.StartLetter}-{address.EndLetter}");

                                __builder.CloseElement();
                            }
                        }
                        else if (address.StartHouseNumber > 0)
                        {
                            // Equal start and end numbers, or a missing end house number, take
                            // this branch; for example, start 4, end 4, start house 1 and end
                            // house 0 give "Ängsv 4:1".
                            if (address.StartNumber == address.EndNumber || endNumber == 0)
                            {

                                __builder.OpenElement(67, "span");

                                __builder.AddAttribute(68, "class", "address-letter");
                                // Equal numbers with a nonzero end house repeat the number, so
                                // start 4, end 4, houses 1 and 2 give "Storgatan 4:1-4:2".
                                // Different numbers with end house 0 keep only the start house, so
                                // start 4, end 8, house 1 give "Storgatan 4:1-8".
                                __builder.AddContent(69, string.Format(addressText, $":{startNumber}", endNumber == 0 ? "" : $"-{address.EndNumber}:{endNumber}"));

                                __builder.CloseElement();
                            }
                            else
                            {

                                __builder.OpenElement(70, "span");

                                __builder.AddAttribute(71, "class", "address-letter");
                                // Different numbers with both house numbers set put each after its
                                // own number, so start 4, end 8, houses 1 and 3 give "Storgatan
                                // 4:1-8:3".
                                __builder.AddContent(72, string.Format(addressText, $":{startNumber}", $":{endNumber}"));

                                __builder.CloseElement();
                            }
                        }
                        else
                        {

                            // With no letter and no positive start house, both slots are emptied,
                            // giving "Storgatan 4" or "Storgatan 4-8". This span also gets no
                            // class.
                            __builder.OpenElement(73, "span");
                            __builder.AddContent(74, string.Format(addressText, "", ""));

                            __builder.CloseElement();
                        }
                    }
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();
            __builder.AddMarkupContent(75, "\n\n                ");

            __builder.OpenElement(76, "div");

            __builder.AddAttribute(77, "class", "col-12 offset-md-1 offset-lg-2 col-md-7 col-lg-6 topmobile");

            __builder.OpenElement(78, "div");

            __builder.AddAttribute(79, "class", "neighborhood__fact__content");

            __builder.OpenElement(80, "h1");
            // Title is cast to MarkupString, so it is inserted as raw HTML, whereas IntroBody
            // below is rendered as escaped text.
            __builder.AddContent(81, (Microsoft.AspNetCore.Components.MarkupString)ViewModel.Title);

            __builder.CloseElement();
            __builder.AddMarkupContent(82, "\n                        ");

            __builder.OpenElement(83, "div");

            __builder.AddAttribute(84, "class", "text-lg");
            __builder.AddContent(85, ViewModel.IntroBody);

            __builder.CloseElement();

            // The image block appears only when MainImage exists and has a non-empty Url.
            if (ViewModel.MainImage != null && !string.IsNullOrEmpty(ViewModel.MainImage.Url))
            {

                __builder.OpenElement(86, "div");

                __builder.AddAttribute(87, "class", "neighborhood__fact__image");

                __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Image>(88);

                __builder.AddAttribute(89, nameof(global::Galtenix.Web.Client.Components.Shared.Image.Img), ViewModel.MainImage);

                // Width and height are passed as the strings "690" and "335".
                __builder.AddAttribute(90, "Width", "690");

                __builder.AddAttribute(91, "Height", "335");

                __builder.CloseComponent();

                __builder.CloseElement();
            }

            __builder.OpenElement(92, "div");

            __builder.AddAttribute(93, "class", "neighborhood__fact__mainbody");

            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(94);

            // MainBody is handed unchanged to XHtmlStringComponent, which renders it inside this
            // column.
            __builder.AddAttribute(95, "ViewModel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.MainBody));

            __builder.CloseComponent();
            __builder.AddMarkupContent(96, "\n                            ");

            __builder.OpenComponent<Galtenix.Web.Client.Components.Shared.ShareModal>(97);

            __builder.CloseComponent();

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();

            __builder.CloseElement();
        }
    }
}

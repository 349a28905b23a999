/*
 * Shows the apartment listing held in AptState.ViewModel, and picks one of three states: a loading
 * indicator, an offline notice, or the filter with the listing below it. When filtered apartments
 * exist, it adds a toggle between image mode and map mode, a grid of apartment cards, a map
 * container, a compact side list with hover handlers, and a single tag modal. ShowImageList,
 * ActiveTag, ActiveDescription, GetTags, GetAreaLink, ShowDialog and the click and hover handlers
 * are inherited. Each event is created with this component as receiver, so after a handler runs,
 * Blazor calls BuildRenderTree again and the markup follows the new state.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    /// <summary>
    /// Holds only the render logic. All state it reads and every handler it wires up come from
    /// ApartmentListBlockBase.
    /// </summary>
    public class ApartmentListBlock : ApartmentListBlockBase
    {
        /// <summary>
        /// Each builder call passes a fixed sequence number that Blazor uses to match frames
        /// between renders. Calls inside loops reuse their number for every item, and no key is
        /// set, so cards and side-list entries are diffed by position in FilteredApartments.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "apartmentlistblock");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "row");

            // A null AptState, a null ViewModel, or Loading set to true all show the spinner. The
            // null-conditional operator sends a missing state object here instead of throwing.
            if (AptState?.ViewModel == null || AptState.ViewModel.Loading)
            {
                __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Loading>(4);
                __builder.CloseComponent();
            }
            else if (AptState.ViewModel.Offline)
            {
                // Offline takes precedence over any apartment data, so neither the filter nor the
                // list is rendered while offline.
                __builder.OpenElement(5, "p");
                __builder.AddMarkupContent(6, "<i class=\"icon-offline\"></i>");
                __builder.AddContent(7, "Bostäder är inte tillgängliga när du är offline.");
                __builder.CloseElement();
            }
            else
            {
                // The filter sits in its own full-width column above the list. It gets the tags
                // derived from ApartmentTypes and this block's own ViewModel, which supplies its
                // labels and settings.
                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "class", "col-12");
                __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.Apartments.ApartmentFilter>(10);
                // GetTags must return a List<string> here, because TypeCheck pins the value to the
                // type of the filter's Tags parameter.
                __builder.AddAttribute(11, "Tags", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.List<string>>(GetTags(AptState.ViewModel.ApartmentTypes.ToList())));
                __builder.AddAttribute(12, "ViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.ApartmentListBlockViewModel>(ViewModel));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(13, "\n            ");
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "col-12 apartmentlist " + (AptState.ViewModel.Loading ? "apartmentlist--loading" : string.Empty));

                if (AptState.ViewModel.Offline)
                {
                    __builder.AddContent(16, "Bostäder är inte tillgängliga när du är offline.");
                }
                else if (AptState.ViewModel.PublishedApartments != null && !AptState.ViewModel.PublishedApartments.Any())
                {
                    // A non-null but empty PublishedApartments means there is nothing published at
                    // all, and it shows EmptyListMessage. A null PublishedApartments skips this
                    // branch and moves on to the filtered check.
                    __builder.AddContent(17, ViewModel.EmptyListMessage);
                }
                else if (AptState.ViewModel.FilteredApartments.Any())
                {
                    // At least one apartment passed the filter, so the full listing is built:
                    // toggle, cards, map, side list and modal.
                    __builder.AddMarkupContent(18, "<span class=\"loader\"></span>");

                // Only one toggle link is rendered, and it offers the mode that is not active. In
                // image mode it calls SetTableListType with the ShowMap label; otherwise it calls
                // SetImageListType with the ShowList label.
                if (ShowImageList)
                {
                    __builder.OpenElement(19, "div");
                    __builder.AddAttribute(20, "class", "d-flex justify-content-end type-toggle d-print-none");
                    __builder.OpenElement(21, "a");
                    __builder.AddAttribute(22, "tabindex", "0");
                    // EventCallback.Factory.Create with this as receiver makes Blazor re-render
                    // this component after the handler finishes. That re-render is how the new
                    // ShowImageList value reaches the markup.
                    __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(23, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(SetTableListType)));
                    __builder.AddAttribute(24, "class", !ShowImageList ? "active" : string.Empty);
                    __builder.AddAttribute(25, "role", "button");
                    __builder.AddMarkupContent(26, "<i class=\"icon-placemark-small\"></i>");
                    __builder.OpenElement(27, "span");
                    __builder.AddAttribute(28, "class", "type-toggle-text");
                    __builder.AddContent(29, ViewModel.ShowMap);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(30, "div");
                    __builder.AddAttribute(31, "class", "d-flex justify-content-end type-toggle d-print-none");
                    __builder.OpenElement(32, "a");
                    __builder.AddAttribute(33, "role", "button");
                    __builder.AddAttribute(34, "tabindex", "0");
                    __builder.AddAttribute(35, "class", "me-4 " + (ShowImageList ? "active" : string.Empty));
                    __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(36, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(SetImageListType)));
                    __builder.AddMarkupContent(37, "<i class=\"icon-gridlista\"></i>");
                    __builder.OpenElement(38, "span");
                    __builder.AddAttribute(39, "class", "type-toggle-text");
                    __builder.AddContent(40, ViewModel.ShowList);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                    __builder.OpenElement(41, "div");
                    // The cards and the map markup are emitted in both modes. The row's hidemap or
                    // showmap class, together with the per-card and map classes below, is what
                    // differs between the two modes.
                    __builder.AddAttribute(42, "class", "row " + (ShowImageList ? "hidemap" : "showmap"));

                    // One card is built for each filtered apartment. Its id joins a prefix and
                    // ObjectId, so an ObjectId of 42 gives apartment-42, and the same ObjectId is
                    // later passed to the hover handlers.
                    foreach (var apt in AptState.ViewModel.FilteredApartments)
                    {
                        __builder.OpenElement(43, "div");
                        __builder.AddAttribute(44, "id", "apartment-" + apt.ObjectId);
                        // The active class is added to every card only in image mode. The grid
                        // uses col-6 col-lg-3, which gives two cards per row on small screens and
                        // four from lg up.
                        __builder.AddAttribute(45, "class", "apartment-item " + (ShowImageList ? "active" : string.Empty) + " col-6 col-lg-3 bg-color-gray listview");

                        __builder.OpenElement(46, "div");
                        __builder.AddAttribute(47, "class", "apartment-item__bg bg-gray-light");
                        // The close icon is static markup, and no Blazor handler is attached to it
                        // in this tree.
                        __builder.AddMarkupContent(48, "<i class=\"icon-close\" role=\"button\" tabindex=\"0\" aria-label=\"Stäng\"></i>\n                                        ");
                        __builder.OpenElement(49, "div");
                        __builder.AddAttribute(50, "class", "apartment-item__image");

                        // The img element is skipped when Image is null or empty, leaving the
                        // image wrapper with only the tags. When present, it is sized 330 by 248
                        // and uses the address as alt text.
                        if (!string.IsNullOrEmpty(apt.Image))
                        {
                            __builder.OpenElement(51, "img");
                            __builder.AddAttribute(52, "src", apt.Image);
                            __builder.AddAttribute(53, "alt", apt.Address);
                            __builder.AddAttribute(54, "class");
                            __builder.AddAttribute(55, "title", "Bild på lägenheten");
                            __builder.AddAttribute(56, "width", "330");
                            __builder.AddAttribute(57, "height", "248");
                            __builder.CloseElement();
                        }

                        __builder.OpenElement(58, "div");
                        __builder.AddAttribute(59, "class", "apartment-item__tags");

                        // Each apartment's own tags go through the same GetTags method as the
                        // filter's tags, so both places show tags the same way.
                        foreach (var tag in GetTags(apt.Tags.ToList()))
                        {
                            __builder.OpenElement(60, "span");
                            __builder.AddAttribute(61, "class", "tag");
                            // Each foreach iteration has its own tag variable, so every lambda
                            // captures the tag of its own span, and a click calls ShowDialog with
                            // exactly that tag.
                            __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(62, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(() =>
            {
                ShowDialog(tag);
            }
            )));
                            // Bootstrap's data attributes open the element with id tagModal on the
                            // same click that runs ShowDialog. The modal below then shows whatever
                            // ActiveTag and ActiveDescription hold after the re-render.
                            __builder.AddAttribute(63, "data-bs-toggle", "modal");
                            __builder.AddAttribute(64, "data-bs-target", "#tagModal");
                            __builder.OpenElement(65, "span");
                            __builder.AddAttribute(66, "class", "text-sm");
                            __builder.AddContent(67, tag);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(68, "<span class=\"info-icon\">i</span>");
                            __builder.CloseElement();
                        }

                        // The first close ends the tags container and the second ends the image
                        // wrapper, because the tags are nested inside the image area.
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(69, "\n                                        ");
                        __builder.OpenElement(70, "div");
                        __builder.AddAttribute(71, "class", "apartment-item__content");
                        __builder.OpenElement(72, "div");
                        __builder.AddAttribute(73, "class", "text-sm arealink");
                        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(74);
                        // The area name links to the address GetAreaLink builds from it, and the
                        // link text is the raw area value.
                        __builder.AddAttribute(75, "href", GetAreaLink(apt.Area));
                        __builder.AddAttribute(76, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.AddContent(77, apt.Area);
            }
            ));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(78, "\n                                            ");
                        __builder.OpenElement(79, "h5");
                        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(80);
                        // The address heading links to the apartment's own Url and opens in a new
                        // tab.
                        __builder.AddAttribute(81, "href", apt.Url);
                        __builder.AddAttribute(82, "target", "_blank");
                        __builder.AddAttribute(83, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.AddContent(84, apt.Address);
            }
            ));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(85, "\n                                        ");
                        __builder.OpenElement(86, "div");
                        __builder.AddAttribute(87, "class", "text-lg");
                        // N0 formats the cost in the current culture with group separators and no
                        // decimals. For example, 8450.6 becomes 8,451 under en-US or 8 451 under
                        // sv-SE, and the fixed kr/mån suffix follows.
                        __builder.AddContent(88, apt.Cost.ToString("N0"));
                        __builder.AddMarkupContent(89, " kr/mån");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(90, "\n                                            ");
                        __builder.OpenElement(91, "div");
                        __builder.AddAttribute(92, "class", "text-sm");
                        // Each detail line puts a label from the block's ViewModel before the
                        // apartment's value, separated by a space.
                        __builder.AddContent(93, ViewModel.Room);
                        __builder.AddContent(94, " ");
                        __builder.AddContent(95, apt.Rooms);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(96, "\n                                        ");
                        __builder.OpenElement(97, "div");
                        __builder.AddAttribute(98, "class", "text-sm");
                        __builder.AddContent(99, ViewModel.Size);
                        __builder.AddContent(100, " ");
                        __builder.AddContent(101, apt.Size);
                        __builder.AddContent(102, " kvm");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(103, "\n                                        ");
                        __builder.OpenElement(104, "div");
                        __builder.AddAttribute(105, "class", "text-sm");
                        __builder.AddContent(106, ViewModel.MovingDate);
                        __builder.AddContent(107, " ");
                        __builder.OpenElement(108, "span");
                        __builder.AddAttribute(109, "class", "moveindate");
                        // A null MoveInDate gives null content, which renders an empty span.
                        // Otherwise the date is shown with a two-digit year, then month, then day.
                        __builder.AddContent(110, apt.MoveInDate?.ToString("yy-MM-dd"));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        // These three closes end the content area, the background wrapper and the
                        // card, in that order. Every Open call needs a matching Close, or the
                        // later siblings end up nested inside the wrong element.
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // The map column spans nine of twelve columns from lg up. The element with id
                    // apartmentsmap is left without children in this tree.
                    __builder.OpenElement(111, "div");
                    __builder.AddAttribute(112, "class", "col-12 col-lg-9 mapview");
                    __builder.OpenElement(113, "div");
                    __builder.AddAttribute(114, "class", "map-container");
                    __builder.OpenElement(115, "div");
                    __builder.AddAttribute(116, "id", "apartmentsmap");
                    // In map mode the map element also gets content-fullheight. In image mode only
                    // googlemap is set.
                    __builder.AddAttribute(117, "class", "googlemap " + (ShowImageList ? "" : "content-fullheight"));
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(118, "\n                        ");
                    __builder.OpenElement(119, "div");
                    // The side list is always hidden below lg. From lg up, d-lg-block shows it,
                    // but only in map mode, as a three-column strip beside the nine-column map.
                    __builder.AddAttribute(120, "class", "d-none col-lg-3 mapview " + (ShowImageList ? string.Empty : "d-lg-block") + " ");

                    // This second pass over the same filtered list builds compact entries. Their
                    // hover handlers receive the same ObjectId that names the matching card above.
                    foreach (var apt in AptState.ViewModel.FilteredApartments)
                    {
                        __builder.OpenElement(121, "div");
                        __builder.AddAttribute(122, "class", "apartment-item-small bg-color-gray");
                        // As with the tags, each iteration has its own apt, so every hover and
                        // mouse-out handler reports the ObjectId of its own entry.
                        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(123, "onmouseover", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(() =>
            {
                OnMouseOver(apt.ObjectId);
            }
            )));
                        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(124, "onmouseout", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(() =>
            {
                OnMouseOut(apt.ObjectId);
            }
            )));
                        __builder.OpenElement(125, "div");
                        __builder.AddAttribute(126, "class", "apartment-item__bg bg-gray-light");
                        __builder.OpenElement(127, "div");
                        __builder.AddAttribute(128, "class", "apartment-item__content");
                        __builder.OpenElement(129, "h5");
                        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(130);
                        __builder.AddAttribute(131, "href", apt.Url);
                        __builder.AddAttribute(132, "target", "_blank");
                        __builder.AddAttribute(133, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenElement(134, "div");
                __builder2.AddAttribute(135, "class", "d-flex align-items-start justify-content-between");
                __builder2.OpenElement(136, "span");
                __builder2.AddAttribute(137, "class", "address");
                __builder2.AddContent(138, apt.Address);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(139, "<i class=\"icon-arrow-dash-right\"></i>");
                __builder2.CloseElement();
            }
            ));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(140, "\n\n                                            ");
                        __builder.OpenElement(141, "div");
                        __builder.AddAttribute(142, "class");
                        // The compact entry puts rooms, size and cost on one line. For example,
                        // Rooms 3, Size 72 and Cost 8450 render as "3 rum, 72 kvm, 8 450 kr/mån"
                        // under sv-SE formatting.
                        __builder.AddContent(143, apt.Rooms);
                        __builder.AddContent(144, " rum, ");
                        __builder.AddContent(145, apt.Size);
                        __builder.AddContent(146, " kvm, ");
                        __builder.AddContent(147, apt.Cost.ToString("N0"));
                        __builder.AddMarkupContent(148, " kr/mån");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // These close the side-list column and the row that holds the cards, map and
                    // side list.
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(149, "\n                        ");
                    // A single modal is rendered after the list and is shared by every tag span
                    // through its id. Its header and body read ActiveTag and ActiveDescription at
                    // render time.
                    __builder.OpenElement(150, "div");
                    __builder.AddAttribute(151, "class", "modal fade tagmodal");
                    __builder.AddAttribute(152, "id", "tagModal");
                    __builder.AddAttribute(153, "tabindex", "-1");
                    __builder.AddAttribute(154, "aria-labelledby", "tagModalLabel");
                    __builder.AddAttribute(155, "aria-hidden", "true");
                    __builder.OpenElement(156, "div");
                    __builder.AddAttribute(157, "class", "modal-dialog");
                    __builder.AddAttribute(158, "role", "document");
                    __builder.OpenElement(159, "div");
                    __builder.AddAttribute(160, "class", "modal-content");
                    __builder.OpenElement(161, "div");
                    __builder.AddAttribute(162, "class", "modal-header");
                    __builder.AddMarkupContent(163, "<button type=\"button\" class=\"icon-close btn-close btn--no-style\" data-bs-dismiss=\"modal\" aria-label=\"Stäng\"></button>\n                                       ");
                    __builder.AddMarkupContent(164, "<span class=\"info-icon\">i</span>");
                    __builder.OpenElement(165, "div");
                    __builder.AddAttribute(166, "class", "text-lg");
                    __builder.AddContent(167, ActiveTag);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(168, "\n                                ");
                    __builder.OpenElement(169, "div");
                    __builder.AddAttribute(170, "class", "modal-body");
                    __builder.OpenElement(171, "p");
                    // The description is added as a plain string, so any HTML it contains is
                    // escaped and shown as text.
                    __builder.AddContent(172, ActiveDescription);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    // Reached when published apartments exist but none pass the current filter, or
                    // when PublishedApartments is null and the filtered list is empty. It shows
                    // EmptyResultMessage.
                    __builder.AddContent(173, ViewModel.EmptyResultMessage);
                }

                // Closes the apartmentlist column that was opened for the filtered, empty or
                // no-result content.
                __builder.CloseElement();
            }

            // These close the row and then the outer apartmentlistblock element, which are open on
            // every path.
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}

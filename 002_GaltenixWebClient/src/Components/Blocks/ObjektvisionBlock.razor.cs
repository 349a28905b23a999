/*
 * Renders a property listing block from the shared ObjektvisionState store. It shows a loading
 * spinner until the store's view model exists and has finished loading, and an offline notice when
 * the view model reports offline. Otherwise it shows a filter widget followed by the filtered
 * items. The items are drawn twice from the same FilteredObjektvisionItems sequence: once as cards
 * in a grid, and once as compact entries in a side column next to an empty map container.
 * ShowImageList, switched by SetTableListType and SetImageListType, picks which of these layouts
 * the CSS classes reveal. Hovering a compact entry passes that item's Id as a string to
 * OnMouseOver and OnMouseOut.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks;

/// <summary>
/// Only the render tree is defined here; ObjektvisionState, ViewModel, ShowImageList, the event
/// handlers and the GetTypes and GetArea formatters are all inherited through
/// ObjektvisionBlockBase.
/// </summary>
public class ObjektvisionBlock : ObjektvisionBlockBase
{
    /// <summary>
    /// Each integer passed to the builder is a fixed sequence number for its place in the markup,
    /// and Blazor diffs one render against the next by these numbers. Every pass through a loop
    /// body reuses the same numbers, so iterations are told apart by SetKey or by their position.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "objektvisionblock apartmentlistblock");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "row");
        // A missing store or a missing view model is treated the same as loading, so the spinner
        // shows both before the store is populated and during a fetch. The null test comes first,
        // so Loading is only read on a view model that exists.
        if (ObjektvisionState?.ViewModel == (Galtenix.Web.Client.Store.ObjektvisionState)null || ObjektvisionState.ViewModel.Loading)
        {
            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Loading>(4);
            __builder.CloseComponent();
        }
        else if (ObjektvisionState.ViewModel.Offline)
        {
            // In the offline state the filter and the list are both left out; only this notice is
            // rendered inside the row.
            __builder.OpenElement(5, "p");
            __builder.AddMarkupContent(6, "<i class=\"icon-offline\"></i>");
            __builder.AddContent(7, "Bostäder är inte tillgängliga när du är offline.");
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "col-12");
            // The filter receives this block's own ViewModel together with the type names held by
            // the store's view model.
            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.Objektvision.ObjektvisionFilter>(10);
            __builder.AddAttribute(11, "ViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Blocks.ObjektvisionBlockViewModel>(ViewModel));
            __builder.AddAttribute(12, "ObjektvisionTypes", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IEnumerable<string>>(ObjektvisionState.ViewModel.ObjektvisionTypes));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\n            ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "col-12 objektvisionlist apartmentlist " + (ObjektvisionState.ViewModel.Loading ? "apartmentlist--loading" : string.Empty));
            if (ObjektvisionState.ViewModel.Offline)
            {
                __builder.AddContent(16, "Bostäder är inte tillgängliga när du är offline.");
            }
            else
            {
                global::System.Collections.Generic.IEnumerable<global::Galtenix.Web.Shared.ViewModels.Properties.ObjektvisionItem> publishedItems = ObjektvisionState.ViewModel.PublishedObjektvisionItems;
                // A null published list counts as having items. The empty-list message therefore
                // appears only when the list exists and is empty; with a null list, rendering goes
                // on to the filtered-items check.
                bool hasItems;
                if (publishedItems == null)
                {
                    hasItems = true;
                }
                else
                {
                    hasItems = global::System.Linq.Enumerable.Any<global::Galtenix.Web.Shared.ViewModels.Properties.ObjektvisionItem>(publishedItems);
                }
                // There are two empty states. No published items at all shows EmptyListMessage.
                // Published items that the filter narrows to none fall through to
                // EmptyResultMessage at the end. Example: 12 published and 0 filtered gives
                // EmptyResultMessage; 0 published gives EmptyListMessage.
                if (!hasItems)
                {
                    __builder.AddContent(17, ViewModel.EmptyListMessage);
                }
                else if (global::System.Linq.Enumerable.Any<global::Galtenix.Web.Shared.ViewModels.Properties.ObjektvisionItem>(ObjektvisionState.ViewModel.FilteredObjektvisionItems))
                {
                    __builder.AddMarkupContent(18, "<span class=\"loader\"></span>");
                    // The toggle offers only the layout that is not active now. In image-list mode
                    // it shows the map link, which calls SetTableListType and uses the ShowMap
                    // text; otherwise it shows the list link, which calls SetImageListType and
                    // uses the ShowList text.
                    if (ShowImageList)
                    {
                        __builder.OpenElement(19, "div");
                        __builder.AddAttribute(20, "class", "d-flex justify-content-end type-toggle d-print-none");
                        __builder.OpenElement(21, "a");
                        __builder.AddAttribute(22, "tabindex", "0");
                        // Creating the callback with this as receiver makes Blazor rerender this
                        // component after the handler runs, so the toggle and every
                        // ShowImageList-dependent class update together.
                        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(23, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(SetTableListType)));
                        __builder.AddAttribute(24, "class", (!ShowImageList) ? "active" : string.Empty);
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
                    // The hidemap or showmap class on the shared row lets CSS choose which of the
                    // card grid and the map column are visible. Both are always rendered in this
                    // branch, so switching layout does not rebuild the items.
                    __builder.AddAttribute(42, "class", "row " + (ShowImageList ? "hidemap" : "showmap"));
                    // Each card is keyed by its item's Id, so when the filter changes a card stays
                    // with its own item (and the picture lazysizes has set) instead of being reused
                    // by position.
                    foreach (global::Galtenix.Web.Shared.ViewModels.Properties.ObjektvisionItem apt in ObjektvisionState.ViewModel.FilteredObjektvisionItems)
                    {
                        __builder.OpenElement(43, "div");
                        __builder.SetKey(apt.Id);
                        __builder.AddAttribute(44, "id", "apartment-" + apt.Id);
                        // Every card's active class follows ShowImageList, so all cards switch at
                        // once when the layout changes.
                        __builder.AddAttribute(45, "class", "apartment-item " + (ShowImageList ? "active" : string.Empty) + " col-6 col-lg-3 bg-color-gray listview");
                        __builder.OpenElement(46, "div");
                        __builder.AddAttribute(47, "class", "apartment-item__bg bg-gray-light");
                        // The close icon is static markup; no handler is attached to it in this
                        // render tree.
                        __builder.AddMarkupContent(48, "<i class=\"icon-close\" role=\"button\" tabindex=\"0\" aria-label=\"Stäng\"></i>\n                                    ");
                        __builder.OpenElement(49, "div");
                        __builder.AddAttribute(50, "class", "apartment-item__image");
                        // The image is added only when the first entry of Images is a non-empty
                        // string. This check also guarantees that the First call below returns
                        // that same entry. Items without one get an empty image box.
                        if (!string.IsNullOrEmpty(global::System.Linq.Enumerable.FirstOrDefault<string>((global::System.Collections.Generic.IEnumerable<string>)apt.Images)))
                        {
                            __builder.OpenElement(51, "img");
                            // The URL goes in data-src rather than src, together with the lazyload
                            // class, so the browser does not fetch it at render time and lazysizes
                            // loads it instead. The fixed 330 by 248 size reserves the box before
                            // the picture arrives.
                            __builder.AddAttribute(52, "data-src", global::System.Linq.Enumerable.First<string>((global::System.Collections.Generic.IEnumerable<string>)apt.Images));
                            __builder.AddAttribute(53, "alt", apt.Address);
                            __builder.AddAttribute(54, "title", "Bild på lokalen");
                            __builder.AddAttribute(55, "class", "lazyimage lazyload");
                            __builder.AddAttribute(56, "width", "330");
                            __builder.AddAttribute(57, "height", "248");
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.AddMarkupContent(58, "\n                                    ");
                        __builder.OpenElement(59, "div");
                        __builder.AddAttribute(60, "class", "apartment-item__content");
                        __builder.OpenElement(61, "div");
                        __builder.AddAttribute(62, "class", "text-sm text-light arealink");
                        __builder.AddContent(63, apt.AreaName);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(64, "\n                                        ");
                        __builder.OpenElement(65, "h5");
                        // The NavLink with target _blank opens DescriptionUrl in a new tab. The
                        // child-content delegate captures this iteration's apt; a foreach variable
                        // is fresh on each pass, so each link shows its own address.
                        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(66);
                        __builder.AddAttribute(67, "href", apt.DescriptionUrl);
                        __builder.AddAttribute(68, "target", "_blank");
                        __builder.AddAttribute(69, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
                        {
                            __builder2.AddContent(70, apt.Address);
                        });
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(71, "\n                                        ");
                        __builder.OpenElement(72, "div");
                        __builder.AddAttribute(73, "class", "text-lg");
                        __builder.OpenElement(74, "span");
                        __builder.AddAttribute(75, "class", "types");
                        // GetTypes and GetArea format the same fields here and in the compact
                        // entry below, so both layouts show matching type and size text.
                        __builder.AddContent(76, GetTypes(apt.SubTypes));
                        __builder.CloseElement();
                        __builder.AddContent(77, " ");
                        __builder.OpenElement(78, "span");
                        __builder.AddAttribute(79, "class", "size");
                        __builder.AddContent(80, GetArea(apt.MinimumUsableArea, apt.UsableArea));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(81, "\n                                        ");
                        __builder.OpenElement(82, "p");
                        __builder.AddAttribute(83, "class", "text-sm description");
                        __builder.AddContent(84, apt.Description);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // The map column holds only an empty div with id apartmentsmap. Nothing is
                    // drawn into it by this render tree; the id is the hook for whatever fills it.
                    // In map mode the div also gets content-fullheight.
                    __builder.OpenElement(85, "div");
                    __builder.AddAttribute(86, "class", "col-12 col-lg-9 mapview");
                    __builder.OpenElement(87, "div");
                    __builder.AddAttribute(88, "class", "map-container");
                    __builder.OpenElement(89, "div");
                    __builder.AddAttribute(90, "id", "apartmentsmap");
                    __builder.AddAttribute(91, "class", "googlemap " + (ShowImageList ? "" : "content-fullheight"));
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(92, "\n                        ");
                    __builder.OpenElement(93, "div");
                    // The compact list is hidden below the lg breakpoint. From lg up it is shown
                    // only in map mode, because d-lg-block is added only when ShowImageList is
                    // false.
                    __builder.AddAttribute(94, "class", "d-none col-lg-3 mapview " + (ShowImageList ? string.Empty : "d-lg-block") + " ");
                    // This is a second pass over the same filtered items, giving one compact entry
                    // per item in the same order as the cards. These entries are not keyed, so
                    // Blazor matches them by position across renders.
                    foreach (global::Galtenix.Web.Shared.ViewModels.Properties.ObjektvisionItem apt in ObjektvisionState.ViewModel.FilteredObjektvisionItems)
                    {
                        __builder.OpenElement(95, "div");
                        __builder.AddAttribute(96, "class", "apartment-item-small bg-color-gray ");
                        // Each handler lambda captures this iteration's apt, so hovering an entry
                        // passes that item's Id, turned into a string, to OnMouseOver and, on
                        // leaving, to OnMouseOut.
                        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(97, "onmouseover", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(delegate
                        {
                            OnMouseOver(apt.Id.ToString());
                        })));
                        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(98, "onmouseout", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Action(delegate
                        {
                            OnMouseOut(apt.Id.ToString());
                        })));
                        __builder.OpenElement(99, "div");
                        __builder.AddAttribute(100, "class", "apartment-item__bg bg-gray-light");
                        __builder.OpenElement(101, "div");
                        __builder.AddAttribute(102, "class", "apartment-item__content");
                        __builder.OpenElement(103, "h5");
                        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(104);
                        __builder.AddAttribute(105, "href", apt.DescriptionUrl);
                        __builder.AddAttribute(106, "target", "_blank");
                        __builder.AddAttribute(107, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)delegate(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
                        {
                            __builder2.OpenElement(108, "div");
                            __builder2.AddAttribute(109, "class", "d-flex align-items-start justify-content-between");
                            __builder2.OpenElement(110, "span");
                            __builder2.AddAttribute(111, "class", "address");
                            __builder2.AddContent(112, apt.Address);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(113, "<i class=\"icon-arrow-dash-right\"></i>");
                            __builder2.CloseElement();
                        });
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(114, "\n                                            ");
                        __builder.OpenElement(115, "div");
                        __builder.OpenElement(116, "span");
                        __builder.AddAttribute(117, "class", "types");
                        __builder.AddContent(118, GetTypes(apt.SubTypes));
                        __builder.CloseElement();
                        __builder.AddContent(119, " ");
                        __builder.OpenElement(120, "span");
                        __builder.AddAttribute(121, "class", "size");
                        __builder.AddContent(122, GetArea(apt.MinimumUsableArea, apt.UsableArea));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    // Reached when the published list is null or non-empty but
                    // FilteredObjektvisionItems has no items.
                    __builder.AddContent(123, ViewModel.EmptyResultMessage);
                }
            }
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

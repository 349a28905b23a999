/*
 * Renders the apartment filter panel from the shared apartment state: a rent slider with a
 * maximum-rent text input, then room, apartment-type and area checkbox groups, and a reset link
 * while any filter is set. Nothing is drawn until the state container holds a view model. Every
 * input sends its change event to a handler in ApartmentFilterBase, which edits the protected
 * filter and writes a new filtered list back to the container. The container's change event then
 * re-renders this panel, so the checked states follow the filter. The first numeric argument of
 * each builder call is a fixed sequence number that Blazor's diff uses to match frames between
 * renders.
 */
using System.Linq;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Components.Widgets.Apartments
{
    public class ApartmentFilter : ApartmentFilterBase
    {
        /// <summary>
        /// Runs on every render, including the ones triggered through ApartmentStateChanged, so
        /// each checked flag and the reset link reflect the filter as it stands at that moment.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Skips the whole panel until the container's view model differs from the type's
            // default value, since RentMin, RentMax and the option lists below are all read from
            // it.
            if (ApartmentsState?.ViewModel != default(ApartmentsState))
            {
                // The Bootstrap class d-print-none keeps the panel out of printed output.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "apartment-filter-container d-print-none");
                // The filter content is passed to ExpandableList as its ChildContent. The
                // attributes that follow set its Id, its starting Expanded value of false, its
                // icon class and its button text.
                __builder.OpenComponent<ExpandableList>(2);
                __builder.AddAttribute(3, "Expanded", false);
                __builder.AddAttribute(4, "Id", "apartment-filter");
                __builder.AddAttribute(5, "RenderAsSingleItem", true);
                __builder.AddAttribute(6, "IconText", "icon-arrow-down");
                __builder.AddAttribute(7, "Centered", true);
                // FilterHeading and the other labels come from the ViewModel parameter, so the
                // parent must supply it before this renders with a loaded state, or the member
                // access throws.
                __builder.AddAttribute(8, "BtnText", ViewModel.FilterHeading);
                // This fragment runs when ExpandableList renders it and uses its own builder, so
                // it reads ApartmentsState and filter at that time rather than when the outer tree
                // was built.
                __builder.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(10, "div");
                    __builder2.AddAttribute(11, "class", "row");
                    __builder2.OpenElement(12, "div");
                    __builder2.AddAttribute(13, "class", "col-12 col-lg-6");
                    __builder2.OpenElement(14, "label");
                    __builder2.AddAttribute(15, "for", "rent");
                    __builder2.AddAttribute(16, "class", "label-rent");
                    __builder2.AddContent(17, ViewModel.RentalFilter);
                    __builder2.CloseElement();
                    // Whitespace text nodes reproduce the spacing between elements found in the
                    // markup layout.
                    __builder2.AddMarkupContent(18, "\n                    ");
                    __builder2.OpenElement(19, "div");
                    // ApartmentListBlockBase passes this id to slider.initSlider after its
                    // parameters are set, and ResetFilter passes it to slider.resetSlider, so
                    // renaming it here breaks both calls.
                    __builder2.AddAttribute(20, "id", "rent-slider");
                    // The slider bounds are the container's RentMin and RentMax, written with
                    // ToString in the current culture. FilterObjects treats the same two values as
                    // the points where a rent bound stops having any effect.
                    __builder2.AddAttribute(21, "data-min", ApartmentsState.ViewModel.RentMin.ToString());
                    __builder2.AddAttribute(22, "data-max", ApartmentsState.ViewModel.RentMax.ToString());
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(23, "\n                        ");
                    __builder2.OpenElement(24, "div");
                    __builder2.AddAttribute(25, "class", "input-container");
                    __builder2.OpenElement(26, "input");
                    __builder2.AddAttribute(27, "class", "example-val");
                    __builder2.AddAttribute(28, "type", "text");
                    // The text input's onchange goes to UpdateFilterMax, which parses the text
                    // with Swedish thousands grouping. Input that does not parse, such as abc,
                    // leaves the filter unchanged and triggers no refiltering.
                    __builder2.AddAttribute(29, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, UpdateFilterMax));
                    __builder2.AddAttribute(30, "id", "rent-max-input");
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(31, "\n                            ");
                    __builder2.AddMarkupContent(32, "<span class=\"suffix\">kr/mån</span>");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    // The room group appears only when the container lists room counts. An empty
                    // list still renders the heading, with no buttons.
                    if (ApartmentsState.ViewModel.Rooms != null)
                    {
                        __builder2.OpenElement(33, "div");
                        __builder2.AddAttribute(34, "class", "col-12 col-lg-6");
                        __builder2.OpenElement(35, "label");
                        // AddAttribute with only a name emits the class attribute with no value.
                        __builder2.AddAttribute(36, "class");
                        __builder2.AddContent(37, ViewModel.RoomFilter);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(38, "\n                    ");
                        __builder2.OpenElement(39, "div");
                        // Every iteration reuses sequence numbers 40 to 52, the numbering Blazor
                        // expects for repeated content. Without keys, the diff matches buttons by
                        // their position.
                        foreach (var room in ApartmentsState.ViewModel.Rooms)
                        {
                            __builder2.OpenElement(40, "div");
                            __builder2.AddAttribute(41, "class", "checkbox-btn");
                            __builder2.OpenElement(42, "input");
                            __builder2.AddAttribute(43, "type", "checkbox");
                            // The checked state mirrors whether this room count is in
                            // filter.Rooms, so after ResetFilter swaps in empty lists, every room
                            // box renders unchecked.
                            __builder2.AddAttribute(44, "checked", filter.Rooms.Contains(room));
                            // The lambda captures this iteration's room, so each box reports its
                            // own count. eventArgs.Value carries the checkbox state, which
                            // RoomsCBClicked casts to bool.
                            __builder2.AddAttribute(45, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, eventArgs => { RoomsCBClicked(room, eventArgs.Value); }));
                            // The id and the label's for attribute share the same room-based
                            // value, for example room3 for three rooms, so clicking the label
                            // toggles the box. Duplicate room values would give duplicate ids.
                            __builder2.AddAttribute(46, "id", "room" + room);
                            __builder2.AddAttribute(47, "value", room);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(48, "\n                                ");
                            __builder2.OpenElement(49, "label");
                            __builder2.AddAttribute(50, "class", "btn-multiplechoice number");
                            __builder2.AddAttribute(51, "for", "room" + room);
                            __builder2.AddContent(52, room);
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                    // This group requires ApartmentTypes to be non-null and non-empty, but its
                    // buttons are drawn from the Tags parameter. Tags must therefore be non-null
                    // whenever this branch runs, or the loop below throws.
                    if (ApartmentsState.ViewModel.ApartmentTypes != null && ApartmentsState.ViewModel.ApartmentTypes.Any())
                    {
                        __builder2.OpenElement(53, "div");
                        __builder2.AddAttribute(54, "class", "col-12 col-lg-6");
                        __builder2.OpenElement(55, "label");
                        __builder2.AddAttribute(56, "class");
                        __builder2.AddContent(57, ViewModel.ApartmentTypeFilter);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(58, "\n\n                            ");
                        __builder2.OpenElement(59, "div");
                        __builder2.AddAttribute(60, "class", "checkbox-btn");
                        __builder2.OpenElement(61, "input");
                        __builder2.AddAttribute(62, "type", "checkbox");
                        __builder2.AddAttribute(63, "id", "aptType-all");
                        // AllApartmentTypesChecked returns a checked entry only when
                        // filter.ApartmentTypes is empty, so the all box appears ticked exactly
                        // when no type restricts the list. Otherwise the attribute is left off
                        // entirely.
                        __builder2.AddMultipleAttributes(64, AllApartmentTypesChecked());
                        // Passing string.Empty marks the all box. When it is checked, the handler
                        // clears every chosen type. When it is unchecked, the handler matches none
                        // of its branches, so the selection stays as it was and only FilterObjects
                        // runs.
                        __builder2.AddAttribute(65, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, eventArgs => { ApartmentTypesCBClicked(string.Empty, eventArgs.Value); }));
                        __builder2.AddAttribute(66, "value", "all");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(67, "\n                                ");
                        __builder2.OpenElement(68, "label");
                        __builder2.AddAttribute(69, "class", "btn-multiplechoice");
                        __builder2.AddAttribute(70, "for", "aptType-all");
                        __builder2.AddContent(71, ViewModel.AllApartmentTypes);
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // Each tag produces one box. Its checked state compares the tag text with
                        // filter.ApartmentTypes, and FilterObjects matches the same strings
                        // against each apartment's Tags.
                        foreach (var aptType in Tags)
                        {
                            __builder2.OpenElement(72, "div");
                            __builder2.AddAttribute(73, "class", "checkbox-btn");
                            __builder2.OpenElement(74, "input");
                            __builder2.AddAttribute(75, "type", "checkbox");
                            __builder2.AddAttribute(76, "checked", filter.ApartmentTypes.Contains(aptType));
                            __builder2.AddAttribute(77, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, eventArgs => { ApartmentTypesCBClicked(aptType, eventArgs.Value); }));
                            __builder2.AddAttribute(78, "id", "aptType-" + aptType);
                            __builder2.AddAttribute(79, "value", aptType);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(80, "\n                                    ");
                            __builder2.OpenElement(81, "label");
                            __builder2.AddAttribute(82, "class", "btn-multiplechoice");
                            __builder2.AddAttribute(83, "for", "aptType-" + aptType);
                            __builder2.AddContent(84, aptType);
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                    }
                    // Areas follow the same pattern as types, except that the boxes come straight
                    // from the container's Areas. The group also shows whenever that list is
                    // non-null, even if it is empty.
                    if (ApartmentsState.ViewModel.Areas != null)
                    {
                        __builder2.OpenElement(85, "div");
                        __builder2.AddAttribute(86, "class", "col-12 col-lg-6");
                        __builder2.OpenElement(87, "label");
                        __builder2.AddAttribute(88, "class");
                        __builder2.AddContent(89, ViewModel.AreaFilter);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(90, "\n                        ");
                        __builder2.OpenElement(91, "div");
                        __builder2.AddAttribute(92, "class", "checkbox-btn");
                        __builder2.OpenElement(93, "input");
                        __builder2.AddAttribute(94, "type", "checkbox");
                        __builder2.AddAttribute(95, "id", "area-all");
                        // AllAreasChecked ticks the all box only while no area is chosen. Checking
                        // it sends string.Empty, which AreaCBClicked treats as clearing every
                        // area.
                        __builder2.AddMultipleAttributes(96, AllAreasChecked());
                        __builder2.AddAttribute(97, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, eventArgs => { AreaCBClicked(string.Empty, eventArgs.Value); }));
                        __builder2.AddAttribute(98, "value", "all");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(99, "\n                                ");
                        __builder2.OpenElement(100, "label");
                        __builder2.AddAttribute(101, "class", "btn-multiplechoice");
                        __builder2.AddAttribute(102, "for", "area-all");
                        __builder2.AddContent(103, ViewModel.AllAreas);
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // Each area string serves as both the checkbox value and the key that
                        // FilterObjects compares with each apartment's Area, so matching is by
                        // exact text.
                        foreach (var area in ApartmentsState.ViewModel.Areas)
                        {
                            __builder2.OpenElement(104, "div");
                            __builder2.AddAttribute(105, "class", "checkbox-btn");
                            __builder2.OpenElement(106, "input");
                            __builder2.AddAttribute(107, "type", "checkbox");
                            __builder2.AddAttribute(108, "checked", filter.Areas.Contains(area));
                            __builder2.AddAttribute(109, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, eventArgs => { AreaCBClicked(area, eventArgs.Value); }));
                            __builder2.AddAttribute(110, "id", "area-" + area);
                            __builder2.AddAttribute(111, "value", area);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(112, "\n                                ");
                            __builder2.OpenElement(113, "label");
                            __builder2.AddAttribute(114, "class", "btn-multiplechoice");
                            __builder2.AddAttribute(115, "for", "area-" + area);
                            __builder2.AddContent(116, area);
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                    }
                    // The reset link shows only while filterActive finds a nonzero rent bound or
                    // any chosen room, area or type.
                    if (filterActive())
                    {
                        __builder2.OpenElement(117, "div");
                        __builder2.AddAttribute(118, "class", "col-12 ");
                        __builder2.OpenElement(119, "div");
                        __builder2.AddAttribute(120, "class", "text-center reset-filter");
                        __builder2.OpenElement(121, "a");
                        __builder2.AddAttribute(122, "role", "button");
                        __builder2.AddAttribute(123, "class", "");
                        // ResetFilter returns a Task. The component re-renders once when the
                        // handler yields at the slider call and again when it completes.
                        __builder2.AddAttribute(124, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ResetFilter));
                        __builder2.OpenElement(125, "span");
                        __builder2.AddContent(126, ViewModel.CleanFilter);
                        __builder2.CloseElement();
                        // The close icon is static markup placed after the text span.
                        __builder2.AddMarkupContent(127, " <i class=\"icon-close\"></i>");
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                }));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }
    }
}

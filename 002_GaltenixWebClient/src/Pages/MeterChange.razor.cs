/*
 * Renders the meter change page as a render tree with two layouts, chosen by a viewport media
 * query. When InfrastructureExtensions.WasmRequest() returns false, only a full-page Loading
 * component is emitted. Otherwise, and only while ViewModel is non-null, a main element is built
 * whose classes carry the map state, chat class and cookie class. Up to 1199.98px wide, the
 * Matched fragment switches between a map view and a list view through ShowMap; wider screens get
 * the Unmatched fragment, with content on the left and the map on the right. Both layouts read the
 * same state (SelectedZone, SearchStatusContent, GetTotalInfo, MeterTypes), and the click handlers
 * change it through SetShowMap, SetSelectItem and TabChange.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Pages;

/// <summary>
/// Supplies only the markup. The state and handlers it reads, such as ViewModel, ShowMap,
/// SelectedZone and MeterTypes, are inherited through MeterChangePageBase.
/// </summary>
public class MeterChangePage : MeterChangePageBase
{
    /// <summary>
    /// Blazor's diff matches frames between renders by the sequence number on each builder call.
    /// Each call therefore keeps its own fixed literal number, unique within the method and not
    /// computed from branches or loops; a new element needs a new number rather than reusing a
    /// neighbour's.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // With WasmRequest() false, only Loading with LoadingPage set to true is emitted, and the
        // early return skips everything below. The map div and search input therefore do not exist
        // in this state.
        if (!InfrastructureExtensions.WasmRequest())
        {
            __builder.OpenComponent<Loading>(0);

            __builder
            .AddAttribute(1, nameof(Loading.LoadingPage), true);



            __builder.CloseComponent();
            return;
        };
        // A null ViewModel renders nothing at all, not even the loading state.
        if (ViewModel is { })
        {



            __builder.OpenElement(2, "main");

            // The class list gains "showmap" only when ShowMap is true. When it is false the
            // interpolation leaves two adjacent spaces, which a class list ignores.
            __builder
.AddAttribute(3, "class", $"meterchangepage count-fullheight content-fullheight {(ShowMap ? $"showmap" : "")} {GetChatClass()} {CookieClass}");

            __builder.OpenComponent<BlazorPro.BlazorSize.MediaQuery>(4);

            // The media query receives both fragments and shows one at a time. Matched covers
            // widths up to 1199.98px, and Unmatched covers anything wider.
            __builder
.AddAttribute(5, nameof(BlazorPro.BlazorSize.MediaQuery.Media), "(max-width: 1199.98px)");

            // Narrow layout: the map wrapper and the content column are both emitted on every
            // render, and ShowMap decides which one is visible and what the column contains.
            __builder.AddAttribute(6, nameof(BlazorPro.BlazorSize.MediaQuery.Matched), (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
            {


                __builder6.OpenElement(7, "div");

                // With ShowMap false the map wrapper is hidden by a class rather than removed, so
                // the map div stays in the page while the list is shown.
                __builder6
.AddAttribute(8, "class", $"{(ShowMap ? "" : "hide")}");

                __builder6.OpenElement(9, "div");

                __builder6
.AddAttribute(10, "class", "container-fluid");

                __builder6.OpenElement(11, "div");

                __builder6
.AddAttribute(12, "class", "row");

                // The close control is a span given a button role, a tabindex of 0 and an
                // aria-label, so it can be reached by keyboard. Clicking it calls
                // SetShowMap(false) to return to the list view.
                __builder6.OpenElement(13, "span");

                __builder6
.AddAttribute(14, "class", "col back-link mapview");

                __builder6
.AddAttribute(15, "role", "button");

                __builder6
.AddAttribute(16, "tabindex", "0");

                __builder6
.AddAttribute(17, "aria-label", "Stäng");

                // Passing this as the receiver makes Blazor re-render this component once the task
                // returned by SetShowMap completes, so the new ShowMap value shows up without a
                // manual refresh.
                __builder6
.AddAttribute(18, "onclick", (Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(() =>    SetShowMap(false))
                )));

                __builder6.AddMarkupContent(19, "<i class=\"icon-close\"></i>");

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(20, "\n\n                    ");

                __builder6.OpenElement(21, "div");

                __builder6
.AddAttribute(22, "class", "row no-margin meterchangemap");

                __builder6.OpenElement(23, "div");

                __builder6
.AddAttribute(24, "class", "map-container");
                // The map is drawn into a div with a fixed id. The wide layout uses the same id,
                // but the media query renders only one fragment at a time, so the page never holds
                // both.
                __builder6.AddMarkupContent(25, "<div id=\"geogoogle-map\" class=\"googlemap content-fullheight count-fullheight\"></div>\n                            ");

                __builder6.OpenElement(26, "div");

                __builder6
.AddAttribute(27, "class", "info-window explanations");

                __builder6.OpenElement(28, "div");

                __builder6
.AddAttribute(29, "class", "info-window-content");
                // The legend of the three status icons is static and does not depend on any state.
                __builder6.AddMarkupContent(30, "<div class=\"decorated-label\"><span class=\"decorated-label-icon icon-planned\"></span>\n                                        <div class=\"decorated-label-text\">Planerade</div></div>\n                                    ");

                __builder6.OpenElement(31, "div");

                __builder6
.AddAttribute(32, "class", "decorated-label");
                __builder6.AddMarkupContent(33, "<span class=\"decorated-label-icon icon-ongoing\"></span>\n                                        ");

                __builder6.OpenElement(34, "div");

                __builder6
.AddAttribute(35, "class", "decorated-label-text");
                __builder6.AddContent(36, "Pågående");

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(37, "\n                                    ");
                __builder6.AddMarkupContent(38, "<div class=\"decorated-label\"><span class=\"decorated-label-icon icon-complete\"></span>\n                                        <div class=\"decorated-label-text\">Avslutade</div></div>");

                __builder6.CloseElement();

                __builder6.CloseElement();

                // With a zone selected, a floating info window over the map shows its details.
                // Because this check ignores ShowMap, the panel is built here even while the map
                // wrapper is hidden, and it also appears in the list column further down.
                if (SelectedZone != null)
                {

                    __builder6.OpenElement(39, "div");

                    __builder6
.AddAttribute(40, "id", "infoWindow");

                    __builder6
.AddAttribute(41, "class", "info-window");

                    __builder6.OpenElement(42, "div");

                    __builder6
.AddAttribute(43, "class", "info-window-content");

                    __builder6.OpenElement(44, "i");

                    __builder6
.AddAttribute(45, "class", "icon-close");

                    __builder6
.AddAttribute(46, "role", "button");

                    __builder6
.AddAttribute(47, "tabindex", "0");

                    __builder6
.AddAttribute(48, "aria-label", "Stäng");

                    // Clicking the close icon passes null to SetSelectItem. The receiver this
                    // again triggers a re-render when the task finishes.
                    __builder6
.AddAttribute(49, "onclick", (Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(() =>    SetSelectItem(null))
                )));

                    __builder6.CloseElement();
                    __builder6.AddMarkupContent(50, "\n                                        ");

                    __builder6.OpenComponent<Galtenix.Web.Client.Components.MeterInfo.MeterInfoPanel>(51);

                    // MapMeterInfo runs on every render and turns SelectedZone into the panel's
                    // MeterInfo parameter. The layout builds this panel in several places and
                    // calls it for each one.
                    __builder6
.AddAttribute(52, "MeterInfo", MapMeterInfo(SelectedZone));

                    __builder6
.AddAttribute(53, "PreHeader", ViewModel.PreHeader);

                    __builder6.CloseComponent();

                    __builder6.CloseElement();

                    __builder6.CloseElement();
                }

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(54, "\n\n                ");

                __builder6.OpenElement(55, "div");

                __builder6
.AddAttribute(56, "class", "container-fluid");

                __builder6.OpenElement(57, "div");

                __builder6
.AddAttribute(58, "class", "row meterchangepage__content");

                __builder6.OpenElement(59, "div");

                __builder6
.AddAttribute(60, "class", "col-12 full-column");

                // When ShowMap is false, this column starts with the back link, the map toggle,
                // the title and the ingress. When ShowMap is true, only the search box and the
                // search status remain.
                if (!ShowMap)
                {
                    // The back arrow appears only when the view model carries a BackLink, and its
                    // href is that link's Url.
                    if (ViewModel.BackLink != null)
                    {

                        __builder6.OpenElement(61, "span");

                        __builder6
.AddAttribute(62, "class", "col mapview");

                        __builder6.OpenElement(63, "a");

                        __builder6
.AddAttribute(64, "class", "arrow-link");

                        __builder6
.AddAttribute(65, "href", ViewModel.BackLink.Url);
                        __builder6.AddMarkupContent(66, "<span class=\"icon-arrow-dash-left\"></span>");

                        __builder6.CloseElement();

                        __builder6.CloseElement();
                    }

                    __builder6.OpenElement(67, "span");

                    __builder6
.AddAttribute(68, "class", "col maplink");

                    __builder6.OpenElement(69, "a");

                    // The "Karta" anchor has no href and works only through onclick, which calls
                    // SetShowMap(true) to switch to the map view.
                    __builder6
.AddAttribute(70, "onclick", (Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(() =>    SetShowMap(true))
                )));
                    __builder6.AddMarkupContent(71, "<i class=\"icon-karta\"></i>Karta");

                    __builder6.CloseElement();

                    __builder6.CloseElement();
                    // Title gates both the heading and the ingress paragraph, so an ingress
                    // without a title is not shown.
                    if (ViewModel.Title != null)
                    {

                        __builder6.OpenElement(72, "h1");
                        __builder6.AddContent(73, ViewModel.Title);

                        __builder6.CloseElement();
                        __builder6.AddMarkupContent(74, "\n                                    ");

                        __builder6.OpenElement(75, "p");

                        __builder6
.AddAttribute(76, "class", "text-lg");
                        __builder6.AddContent(77, ViewModel.Ingress);

                        __builder6.CloseElement();
                    }
                }

                // The search input keeps the fixed id "pac-input" in both layouts, and its
                // placeholder comes from SearchPlaceHolder.
                __builder6.OpenElement(78, "div");

                __builder6
.AddAttribute(79, "class", "searchwrapper__container");

                __builder6.OpenElement(80, "div");

                __builder6
.AddAttribute(81, "class", "searchwrapper");

                __builder6.OpenElement(82, "input");

                __builder6
.AddAttribute(83, "id", "pac-input");

                __builder6
.AddAttribute(84, "class", "controls search");

                __builder6
.AddAttribute(85, "type", "text");

                __builder6
.AddAttribute(86, "placeholder", SearchPlaceHolder);

                __builder6.CloseElement();
                __builder6.AddMarkupContent(87, "\n                                    ");
                __builder6.AddMarkupContent(88, "<div class=\"icons\"><i class=\"icon-search\" aria-label=\"Sök\"></i></div>");

                __builder6.CloseElement();

                __builder6.CloseElement();

                // SearchStatusContent is a nullable value. The status line appears only when it
                // has a value, and that Value is rendered as escaped text.
                if (SearchStatusContent.HasValue)
                {

                    __builder6.OpenElement(89, "div");

                    __builder6
.AddAttribute(90, "class", "search-status");
                    __builder6.AddContent(91, SearchStatusContent.Value);

                    __builder6.CloseElement();
                }

                if (!ShowMap)
                {

                    __builder6.OpenElement(92, "div");

                    __builder6
.AddAttribute(93, "class", "totalstatus bg-primary");
                    __builder6.AddMarkupContent(94, "<span class=\"icon icon-checkbox-small\"></span>");

                    __builder6.OpenElement(95, "span");
                    // Casting to MarkupString inserts GetTotalInfo()'s string as raw HTML instead
                    // of escaped text, so any tags in it become real elements.
                    __builder6.AddContent(96, (Microsoft.AspNetCore.Components.MarkupString)GetTotalInfo());

                    __builder6.CloseElement();

                    __builder6.CloseElement();

                    // This is the list-column copy of the selected-zone panel, shown only in the
                    // list view and fed by the same MapMeterInfo call and PreHeader.
                    if (SelectedZone != null)
                    {

                        __builder6.OpenComponent<Galtenix.Web.Client.Components.MeterInfo.MeterInfoPanel>(97);

                        __builder6
.AddAttribute(98, "MeterInfo", MapMeterInfo(SelectedZone));

                        __builder6
.AddAttribute(99, "PreHeader", ViewModel.PreHeader);

                        __builder6.CloseComponent();
                    }

                    // ContentArea renders ViewModel.QuickLinkArea, giving each child a col-12
                    // class and passing an empty wrapper class.
                    __builder6.OpenElement(100, "div");

                    __builder6
.AddAttribute(101, "class", "list-wrap");

                    __builder6.OpenComponent<Galtenix.Web.Client.Components.ContentArea>(102);

                    __builder6
.AddAttribute(103, "ChildCssClass", "col-12");

                    __builder6
.AddAttribute(104, "WrapperCssClass", "");

                    __builder6
.AddAttribute(105, "Model", ViewModel.QuickLinkArea);

                    __builder6.CloseComponent();

                    __builder6.CloseElement();
                    __builder6.AddMarkupContent(106, "\n                                ");

                    // ShareModal is added without parameters, and only in the list view of the
                    // narrow layout.
                    __builder6.OpenComponent<Galtenix.Web.Client.Components.Shared.ShareModal>(107);

                    __builder6.CloseComponent();
                }

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();
            }
            ));
            // Wide layout: the list column and the map sit side by side, and ShowMap plays no
            // part. Only SelectedZone, the search status, the totals and the meter types change
            // the output.
            __builder.AddAttribute(108, nameof(BlazorPro.BlazorSize.MediaQuery.Unmatched), (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) =>
            {
                __builder6.AddMarkupContent(109, "<div class=\"top-border\"></div>\n                ");

                __builder6.OpenElement(110, "div");

                __builder6
.AddAttribute(111, "class", "unmatched-spinner");

                // A Loading component is emitted in its own wrapper on every render of this
                // layout, regardless of state.
                __builder6.OpenComponent<Loading>(112);

                __builder6.CloseComponent();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(113, "\n                ");

                __builder6.OpenElement(114, "div");

                __builder6
.AddAttribute(115, "class", "container-fluid unmatched");

                __builder6.OpenElement(116, "div");

                __builder6
.AddAttribute(117, "class", "row meterchangepage__content");

                __builder6.OpenElement(118, "div");

                __builder6
.AddAttribute(119, "class", "col-12 col-md-5 left-column content-fullheight count-fullheight");

                // The back-link row is rendered only when BackLink is set, with the same href
                // source as in the narrow layout.
                if (ViewModel?.BackLink != null)
                {

                    __builder6.OpenElement(120, "div");

                    __builder6
.AddAttribute(121, "class", "row");

                    __builder6.OpenElement(122, "span");

                    __builder6
.AddAttribute(123, "class", "col back-link");

                    __builder6.OpenElement(124, "a");

                    __builder6
.AddAttribute(125, "class", "arrow-link");

                    __builder6
.AddAttribute(126, "href", ViewModel.BackLink.Url);
                    __builder6.AddMarkupContent(127, "<span class=\"icon-arrow-dash-left\"></span>");

                    __builder6.CloseElement();

                    __builder6.CloseElement();

                    __builder6.CloseElement();
                }

                __builder6.OpenElement(128, "div");

                __builder6
.AddAttribute(129, "class", "row left-column__content");

                __builder6.OpenElement(130, "div");

                __builder6
.AddAttribute(131, "class", "col-12");

                // The same rule as the narrow layout applies: without a Title, both the heading
                // and the ingress are left out.
                if (ViewModel.Title != null)
                {

                    __builder6.OpenElement(132, "h1");
                    __builder6.AddContent(133, ViewModel.Title);

                    __builder6.CloseElement();
                    __builder6.AddMarkupContent(134, "\n                                        ");

                    __builder6.OpenElement(135, "p");

                    __builder6
.AddAttribute(136, "class", "text-lg");
                    __builder6.AddContent(137, ViewModel.Ingress);

                    __builder6.CloseElement();
                }

                __builder6.OpenElement(138, "div");

                __builder6
.AddAttribute(139, "class", "searchwrapper__container");

                __builder6.OpenElement(140, "div");

                __builder6
.AddAttribute(141, "class", "searchwrapper");

                __builder6.OpenElement(142, "input");

                __builder6
.AddAttribute(143, "id", "pac-input");

                __builder6
.AddAttribute(144, "class", "controls search");

                __builder6
.AddAttribute(145, "type", "text");

                __builder6
.AddAttribute(146, "placeholder", SearchPlaceHolder);

                __builder6.CloseElement();
                __builder6.AddMarkupContent(147, "\n                                            ");
                __builder6.AddMarkupContent(148, "<div class=\"icons\"><i class=\"icon-search\" aria-label=\"Sök\"></i></div>");

                __builder6.CloseElement();

                __builder6.CloseElement();



                if (SearchStatusContent.HasValue)
                {

                    __builder6.OpenElement(149, "div");

                    __builder6
.AddAttribute(150, "class", "search-status");
                    __builder6.AddContent(151, SearchStatusContent.Value);

                    __builder6.CloseElement();
                }

                // Unlike the narrow layout, the totals banner, quick links and share modal always
                // appear here, because there is no map toggle that could hide them.
                __builder6.OpenElement(152, "div");

                __builder6
.AddAttribute(153, "class", "totalstatus bg-primary");
                __builder6.AddMarkupContent(154, "<span class=\"icon icon-checkbox-small\"></span>");

                __builder6.OpenElement(155, "span");
                __builder6.AddContent(156, (Microsoft.AspNetCore.Components.MarkupString)GetTotalInfo());

                __builder6.CloseElement();

                __builder6.CloseElement();

                // The selected-zone panel sits in the left column. There is no separate floating
                // info window over the map in this layout.
                if (SelectedZone != null)
                {

                    __builder6.OpenComponent<Galtenix.Web.Client.Components.MeterInfo.MeterInfoPanel>(157);

                    __builder6
.AddAttribute(158, "MeterInfo", MapMeterInfo(SelectedZone));

                    __builder6
.AddAttribute(159, "PreHeader", ViewModel.PreHeader);

                    __builder6.CloseComponent();
                }

                __builder6.OpenElement(160, "div");

                __builder6
.AddAttribute(161, "class");

                __builder6.OpenElement(162, "div");

                __builder6
.AddAttribute(163, "class", "list-wrap");

                __builder6.OpenComponent<Galtenix.Web.Client.Components.ContentArea>(164);

                __builder6
.AddAttribute(165, "ChildCssClass", "col-12");

                __builder6
.AddAttribute(166, "WrapperCssClass", "");

                __builder6
.AddAttribute(167, "Model", ViewModel.QuickLinkArea);

                __builder6.CloseComponent();

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(168, "\n                                    ");

                __builder6.OpenComponent<Galtenix.Web.Client.Components.Shared.ShareModal>(169);

                __builder6.CloseComponent();

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(170, "\n                        ");

                __builder6.OpenElement(171, "div");

                __builder6
.AddAttribute(172, "class", "col-12 col-md-7 right-column meterchangemap content-fullheight");
                __builder6.AddMarkupContent(173, "<div class=\"box-shadow content-fullheight\"></div>\n\n                            ");

                __builder6.OpenElement(174, "div");

                __builder6
.AddAttribute(175, "class", "map-container tab-area-container");
                // The map div reuses the narrow layout's id. Only this fragment renders at wide
                // sizes, so the id stays unique in the page.
                __builder6.AddMarkupContent(176, "<div id=\"geogoogle-map\" class=\" count-fullheight googlemap content-fullheight\"></div>\n                                ");

                __builder6.OpenElement(177, "div");

                __builder6
.AddAttribute(178, "class", "info-window explanations");

                __builder6.OpenElement(179, "div");

                __builder6
.AddAttribute(180, "class", "info-window-content");

                __builder6.OpenElement(181, "div");

                __builder6
.AddAttribute(182, "class", "decorated-label");
                __builder6.AddMarkupContent(183, "<span class=\"decorated-label-icon icon-planned\"></span>\n                                            ");

                __builder6.OpenElement(184, "div");

                __builder6
.AddAttribute(185, "class", "decorated-label-text");
                __builder6.AddContent(186, "Planerade");

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(187, "\n                                        ");

                __builder6.OpenElement(188, "div");

                __builder6
.AddAttribute(189, "class", "decorated-label");
                __builder6.AddMarkupContent(190, "<span class=\"decorated-label-icon icon-ongoing\"></span>\n                                            ");

                __builder6.OpenElement(191, "div");

                __builder6
.AddAttribute(192, "class", "decorated-label-text");
                __builder6.AddContent(193, "Pågående");

                __builder6.CloseElement();

                __builder6.CloseElement();
                __builder6.AddMarkupContent(194, "\n                                        ");

                __builder6.OpenElement(195, "div");

                __builder6
.AddAttribute(196, "class", "decorated-label");
                __builder6.AddMarkupContent(197, "<span class=\"decorated-label-icon icon-complete\"></span>\n                                            ");

                __builder6.OpenElement(198, "div");

                __builder6
.AddAttribute(199, "class", "decorated-label-text");
                __builder6.AddContent(200, "Avslutade");

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();

                // A tab bar over the map appears only when MeterTypes holds more than one entry.
                // With zero or one entry there are no tabs.
                if (MeterTypes.Length > 1)
                {

                    __builder6.OpenComponent<Galtenix.Web.Client.Components.Shared.Tabs>(201);

                    __builder6
.AddAttribute(202, "CssClass", "");

                    // Choosing a tab raises OnTabChanged with the selected Tab, which is forwarded
                    // to TabChange. TypeCheck only pins the argument to EventCallback<Tab>.
                    __builder6
.AddAttribute<Client.Components.Shared.Tab>(203, "OnTabChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Galtenix.Web.Client.Components.Shared.Tab>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Client.Components.Shared.Tab>(this, t => TabChange(t))));

                    // The tabs are passed in as Tabs' ChildContent fragment, so they are built
                    // inside Tabs' own render rather than directly in this tree.
                    __builder6.AddAttribute(204, nameof(Galtenix.Web.Client.Components.Shared.Tabs.ChildContent), (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) =>
                    {
                        // Numbers 205 to 207 repeat on each pass, which is how Blazor handles loop
                        // content; without keys, the tabs are matched by position. Each int
                        // becomes a Tab with its text from MeterTypeLookup and its value as a
                        // string, so 2 gives Value "2".
                        foreach (int i in MeterTypes)
                        {

                            __builder7.OpenComponent<Galtenix.Web.Client.Components.Shared.Tab>(205);

                            __builder7
.AddAttribute(206, "Text", MeterTypeLookup[i]);

                            __builder7
.AddAttribute(207, "Value", i.ToString());

                            __builder7.CloseComponent();
                        }
                    }
                    ));

                    __builder6.CloseComponent();
                }
                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();

                __builder6.CloseElement();
            }
            ));

            // Closes the MediaQuery component and then the main element, pairing with the two
            // opens at the top of the ViewModel branch.
            __builder.CloseComponent();

            __builder.CloseElement();
        }
    }
}

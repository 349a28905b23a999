/*
 * Renders an outage section: the header and rich-text content from the view model, then a list of
 * outage reports with their dated status entries. After that come a colour legend, an empty map
 * container, one statistics table per OutageStats entry, and a reload button. OutageInfo and
 * OutageStats are read at render time. A null OutageInfo shows the Loading spinner in place of the
 * reports, while a null OutageStats just leaves the statistics out. Reload is the only action
 * wired up in this markup.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

/// <summary>
/// Only the render tree lives here; ViewModel, OutageInfo, OutageStats and Reload are inherited
/// through OutageMapBase.
/// </summary>
public class OutageBlock : OutageMapBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "outage__wrap");
        __builder.OpenElement(2, "h2");
        // Header and MapHeader are read with ?. so a null view model leaves those headings empty.
        __builder.AddContent(3, ViewModel?.Header);
        __builder.CloseElement();
        __builder.AddMarkupContent(4, "\n     ");
        __builder.OpenComponent<global::Galtenix.Web.Client.Components.Widgets.XHtmlStringComponent>(5);
        __builder.AddAttribute(6, "ViewModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Galtenix.Web.Shared.ViewModels.Properties.XHtmlString>(ViewModel.Content));
        __builder.CloseComponent();
        // Null means the reports are not loaded yet and shows the spinner. An empty collection
        // renders an empty info__wrap with no spinner.
        if (OutageInfo != null)
        {
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "info__wrap");
            foreach (global::Galtenix.Web.Shared.ViewModels.Api.OutageInfoModel d in OutageInfo)
            {
                __builder.OpenElement(9, "div");
                __builder.AddAttribute(10, "class", "infoitem");
                __builder.OpenElement(11, "h3");
                __builder.AddContent(12, d.Title);
                __builder.CloseElement();
                // Each report's Details are listed in the order given, each as a date, a status
                // heading and a text; a report with no details shows only its title.
                foreach (global::Galtenix.Web.Shared.ViewModels.Api.OutageInfoDetail i in d.Details)
                {
                    __builder.OpenElement(13, "span");
                    __builder.AddAttribute(14, "class", "text-sm text-light");
                    __builder.AddContent(15, i.Date.ToRealLocalDefaultString());
                    __builder.CloseElement();
                    __builder.AddMarkupContent(16, "\n                        ");
                    __builder.OpenElement(17, "h5");
                    __builder.AddContent(18, i.StatusText);
                    __builder.CloseElement();
                    __builder.OpenElement(19, "p");
                    __builder.AddContent(20, i.Text);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenComponent<global::Galtenix.Web.Client.Components.Shared.Loading>(21);
            __builder.CloseComponent();
        }
        __builder.OpenElement(22, "h3");
        __builder.AddContent(23, ViewModel?.MapHeader);
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\n    ");
        __builder.OpenElement(25, "div");
        __builder.AddAttribute(26, "class", "legend");
        // The legend pairs the swatch spans plannedYellow, activeRed and inactiveGreen with their
        // labels. The colours come from those classes, not from anything set here.
        __builder.AddMarkupContent(27, "<span class=\"plannedYellow\"></span> ");
        __builder.AddContent(28, "Planerade");
        __builder.AddMarkupContent(29, "\n        <span class=\"activeRed\"></span> ");
        __builder.AddContent(30, "Pågående");
        __builder.AddMarkupContent(31, "\n        <span class=\"inactiveGreen\"></span> ");
        __builder.AddContent(32, "Avslutade");
        __builder.CloseElement();
        __builder.AddMarkupContent(33, "\n    ");
        // The outagemap div is fixed markup and stays empty in this render tree; it serves only as
        // the target element for the map.
        __builder.AddMarkupContent(34, "<div class=\"map__container\"><div id=\"outagemap\" class=\"googlemap\"></div></div>");
        // Unlike the report list, a null OutageStats shows no spinner; the statistics section is
        // simply absent until the collection is set.
        if (OutageStats != null)
        {
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "row stats__wrap");
            foreach (global::Galtenix.Web.Shared.ViewModels.Api.OutageStatsModel p in OutageStats)
            {
                __builder.OpenElement(37, "div");
                __builder.AddAttribute(38, "class", "col-12 col-md-6");
                __builder.OpenElement(39, "div");
                __builder.AddAttribute(40, "class", "statstable");
                __builder.OpenElement(41, "h3");
                __builder.AddContent(42, p.Header);
                __builder.CloseElement();
                __builder.AddMarkupContent(43, "\n\n                        ");
                __builder.OpenElement(44, "div");
                __builder.AddAttribute(45, "class", "flex-table");
                __builder.AddAttribute(46, "role", "table");
                __builder.OpenElement(47, "div");
                __builder.AddAttribute(48, "class", "flex-row");
                __builder.AddAttribute(49, "role", "rowgroup");
                // The header row has a blank corner cell, the count column, and a customers column
                // whose heading is blank when HasAffectedCustomers is false. Every row keeps three
                // cells, so the flex table stays aligned.
                __builder.AddMarkupContent(50, "<div class=\"flex-cell\" role=\"cell\"></div>\n                                ");
                __builder.AddMarkupContent(51, "<div class=\"flex-cell\" role=\"cell\">Antal</div>\n                                ");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "flex-cell");
                __builder.AddAttribute(54, "role", "cell");
                __builder.AddContent(55, p.HasAffectedCustomers ? "Kunder" : "");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(56, "\n                            ");
                __builder.OpenElement(57, "div");
                __builder.AddAttribute(58, "class", "flex-row");
                __builder.AddAttribute(59, "role", "rowgroup");
                __builder.AddMarkupContent(60, "<div class=\"flex-cell\" role=\"cell\">Driftstörningar</div>\n                                ");
                __builder.OpenElement(61, "div");
                __builder.AddAttribute(62, "class", "flex-cell");
                __builder.AddAttribute(63, "role", "cell");
                __builder.AddContent(64, p.Disturbances);
                __builder.CloseElement();
                __builder.AddMarkupContent(65, "\n                                ");
                __builder.OpenElement(66, "div");
                __builder.AddAttribute(67, "class", "flex-cell");
                __builder.AddAttribute(68, "role", "cell");
                // The cast to object gives both branches of the conditional one type, number or
                // string; without it the expression would not compile. When HasAffectedCustomers
                // is false the cell is still emitted but stays blank.
                __builder.AddContent(69, p.HasAffectedCustomers ? (object)p.DisturbanceCurrentAffectedCustomers : "");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(70, "\n                            ");
                __builder.OpenElement(71, "div");
                __builder.AddAttribute(72, "class", "flex-row");
                __builder.AddAttribute(73, "role", "rowgroup");
                __builder.AddMarkupContent(74, "<div class=\"flex-cell\" role=\"cell\">Planerade avbrott</div>\n                                ");
                __builder.OpenElement(75, "div");
                __builder.AddAttribute(76, "class", "flex-cell");
                __builder.AddAttribute(77, "role", "cell");
                __builder.AddContent(78, p.Planned);
                __builder.CloseElement();
                __builder.AddMarkupContent(79, "\n                                ");
                __builder.OpenElement(80, "div");
                __builder.AddAttribute(81, "class", "flex-cell");
                __builder.AddAttribute(82, "role", "cell");
                __builder.AddContent(83, p.HasAffectedCustomers ? (object)p.PlannedCurrentAffectedCustomers : "");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(84, "\n                            ");
                __builder.OpenElement(85, "div");
                __builder.AddAttribute(86, "class", "flex-row");
                __builder.AddAttribute(87, "role", "rowgroup");
                __builder.AddMarkupContent(88, "<div class=\"flex-cell text-bold\" role=\"cell\">Totalt</div>\n                                ");
                __builder.OpenElement(89, "div");
                __builder.AddAttribute(90, "class", "flex-cell text-bold");
                __builder.AddAttribute(91, "role", "cell");
                // The total count is summed at render time; for example, Planned 3 and
                // Disturbances 2 show 5.
                __builder.AddContent(92, p.Planned + p.Disturbances);
                __builder.CloseElement();
                __builder.AddMarkupContent(93, "\n                                ");
                __builder.OpenElement(94, "div");
                __builder.AddAttribute(95, "class", "flex-cell text-bold");
                __builder.AddAttribute(96, "role", "cell");
                // The customer total works the same way: PlannedCurrentAffectedCustomers 120 plus
                // DisturbanceCurrentAffectedCustomers 40 shows 160. It is blank when
                // HasAffectedCustomers is false.
                __builder.AddContent(97, p.HasAffectedCustomers ? (object)(p.PlannedCurrentAffectedCustomers + p.DisturbanceCurrentAffectedCustomers) : "");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        __builder.OpenElement(98, "div");
        __builder.AddAttribute(99, "class", "reset");
        __builder.OpenElement(100, "button");
        __builder.AddAttribute(101, "class", "btn btn--outline");
        // Reload is passed as a method returning Task, so the callback awaits it and the component
        // rerenders after it completes, showing whatever OutageInfo and OutageStats hold then.
        __builder.AddAttribute<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(102, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new global::System.Func<global::System.Threading.Tasks.Task>(Reload)));
        __builder.AddContent(103, "Ladda om");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}

/*
 * Renders one recycling guide result as a list item that expands and collapses through Bootstrap's
 * data-bs-toggle. The link's href and aria-controls point at a content div that carries a
 * per-instance id. Nothing is rendered until both ViewModel and ResultItem are set. The content
 * shows optional info text, the sort type, the sort places with icons and a symbol image for the
 * sort type. It also shows MySortingSmall when IsSortable finds a place whose text lacks
 * "hemsortering". Expanded only sets the starting collapsed or shown classes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public class RecyclingGuideResultItem: ComponentBase
    {
        [Parameter]
        public RecycleItem ResultItem { get; set; }
        [Parameter]
        public RecyclingGuideResultPageViewModel ViewModel { get; set; }
        [Parameter]
        public bool Expanded { get; set; }
        /// <summary>
        /// Evaluated once per instance, so the id stays the same across rerenders. The "N" format
        /// gives "result-" plus 32 hex digits with no hyphens, which works as an href fragment.
        /// </summary>
        protected string id = GetId();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Both parameters are dereferenced below, so while either is missing the component
            // renders nothing instead of throwing.
            if (ViewModel == null || ResultItem == null)
            {
                return;
            }

            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", "recyclingguide-result-item");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "expandable-list resultitemtoggle");

            builder.OpenElement(4, "a");
            // When not expanded, the link gets "collapsed" and the content div gets "collapse"
            // instead of "show", so both start closed together.
            builder.AddAttribute(5, "class", "large  " + (Expanded ? string.Empty : "collapsed"));
            builder.AddAttribute(6, "href", "#" + id);
            builder.AddAttribute(7, "data-bs-toggle", "collapse");
            builder.AddAttribute(8, "role", "button");
            builder.AddAttribute(9, "aria-expanded", Expanded ? "true" : "false");
            builder.AddAttribute(10, "aria-controls", id);
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", ResultItem.Info != null ? "info" : "TT");
            builder.AddContent(13, ResultItem.Name);
            builder.CloseElement();
            builder.AddMarkupContent(14, "\n\n                <i class=\"icon-arrow-down\"></i>");
            builder.CloseElement();
            builder.AddMarkupContent(15, "\n            ");

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "expandable-list__content row " + (Expanded ? "show" : "collapse"));
            builder.AddAttribute(18, "id", id);

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-12 col-md-9");
            if (ResultItem.Info != null)
            {
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "infotext text-sm text-light collapsedhided");
                // The cast makes Blazor insert Info as HTML markup rather than as encoded text.
                builder.AddContent(23, (MarkupString)ResultItem.Info);
                builder.CloseElement();
            }
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "text-sm collapsedhided text-light text-bold");
            builder.AddContent(26, ViewModel.SortAsText);
            builder.CloseElement();
            builder.AddMarkupContent(27, "\n\n                    ");
            builder.OpenElement(28, "span");
            builder.AddAttribute(29, "class", "sortas-text");
            builder.AddContent(30, ResultItem.SortAs?.SortTypeName);
            builder.CloseElement();
            // SortPlaces is checked for null here, as in IsSortable, so a null list renders no
            // places.
            if (ResultItem.SortPlaces != null && ResultItem.SortPlaces.Any())
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "collapsedhided");
                builder.OpenElement(33, "span");
                builder.AddAttribute(34, "class", "text-sm text-light text-bold");
                builder.AddContent(35, ViewModel.SortPlacesText);
                builder.CloseElement();
                // Each place reuses sequences 36 to 43 on every pass; Blazor keeps sequence
                // numbers fixed per source position and matches repeated elements by order.
                foreach (var sortPlace in ResultItem.SortPlaces)
                {
                    builder.OpenElement(36, "span");
                    builder.AddAttribute(37, "class", "sortplacetype");
                    builder.OpenElement(38, "span");
                    builder.AddAttribute(39, "class", "result-icon icon-" + sortPlace.Icon);
                    builder.CloseElement();
                    builder.AddMarkupContent(40, "\n                                    ");
                    builder.OpenElement(41, "span");
                    builder.AddAttribute(42, "class", "result-text");
                    builder.AddContent(43, sortPlace.PlaceText);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(44, "\n                ");

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "action-holder");
            if (ResultItem.SortAs?.SortTypeValue != null)
            {
                // The lowercased value is used both as data-symbol and as the SVG file name; for
                // example, "ABC" yields background-image:
                // url('/images/recyclingguide/fraktionssymboler/abc.svg').
                var symbol = ResultItem.SortAs.SortTypeValue.ToLower();
                builder.OpenElement(47, "span");
                // "incentral" is added only when MySortingSmall is also rendered in this holder.
                builder.AddAttribute(48, "class", "fraktionssymbol collapsedhided " + (IsSortable ? "incentral" : ""));
                builder.AddAttribute(49, "data-symbol", symbol);
                builder.AddAttribute(50, "style", GetFraktionssymbol(symbol));
                builder.CloseElement();
            }
            if (IsSortable)
            {
                builder.OpenComponent<MySortingSmall>(51);
                builder.AddAttribute(52, "ResultItem", ResultItem);
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private bool IsSortable
        {
            get
            {
                // A missing list means no sortable place, which matches the null check around the
                // place list in BuildRenderTree.
                if (ResultItem?.SortPlaces == null)
                {
                    return false;
                }

                // True when at least one place has lowercased text that does not contain
                // "hemsortering". Null text counts as not sortable, because the ?? true is negated
                // to false. For example, places "Hemsortering" and null give false, adding
                // "Station" gives true, and an empty list gives false.
                return ResultItem.SortPlaces.Any(x => !(x.PlaceText?.ToLowerInvariant().Contains("hemsortering") ?? true));
            }
        }

        private string GetFraktionssymbol(string fraktion)
        {
            return $"background-image: url('/images/recyclingguide/fraktionssymboler/{fraktion}.svg')";
        }

        protected static string GetId()
        {
            return $"result-{Guid.NewGuid():N}";
        }
    }
}

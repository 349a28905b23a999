/*
 * Renders a collapsible section whose toggle link and content panel are tied together through
 * Bootstrap's collapse attributes, using the Id parameter as the shared target. Every output is
 * built in BuildRenderTree from the parameters, with no other state. The Expanded parameter only
 * sets the initial classes and aria value. RenderAsSingleItem picks between a standalone div and a
 * list item that also shows HeadContent inside the link.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Widgets;

namespace Galtenix.Web.Client.Components.Widgets;

public class ExpandableList : ComponentBase
    {
        [Parameter]
        public string BtnText { get; set; }
        [Parameter]
        public bool Expanded { get; set; }
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public bool Centered { get; set; }
        [Parameter]
        public bool RenderAsSingleItem { get; set; }
        [Parameter]
        public string IconText { get; set; }
        [Parameter]
        public RenderFragment HeadContent { get; set; }
        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public string TextClass { get; set; }
        [Parameter]
        public string ContentClass { get; set; }

        /// <summary>
        /// Each branch uses its own range of sequence numbers (0–18 for the div form, 19–40 for the
        /// list item) so that Blazor's diffing keeps the two element trees apart.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When Centered is false this leaves a trailing space in the class string.
            var listClass = "expandable-list " + (Centered ? "expandable-list--centered" : string.Empty);
            // Computed once so that both branches render the same initial aria-expanded value and
            // "show" class.
            var ariaExpanded = Expanded ? "true" : "false";
            var showClass = Expanded ? "show" : string.Empty;
            var hasIcon = !string.IsNullOrEmpty(IconText);

            // The div form has no HeadContent and never adds the "collapsed" class to the link.
            if (RenderAsSingleItem)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", listClass);

                builder.OpenElement(2, "a");
                builder.AddAttribute(3, "class", "large");
                // The href target and aria-controls must match the id set on the content div
                // below, or the link toggles nothing.
                builder.AddAttribute(4, "href", "#" + Id);
                builder.AddAttribute(5, "data-bs-toggle", "collapse");
                builder.AddAttribute(6, "role", "button");
                builder.AddAttribute(7, "aria-expanded", ariaExpanded);
                builder.AddAttribute(8, "aria-controls", Id);
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", TextClass);
                // The MarkupString cast makes BtnText render as raw HTML rather than encoded text.
                builder.AddContent(11, (MarkupString)BtnText);
                builder.CloseElement();
                if (hasIcon)
                {
                    builder.OpenElement(12, "i");
                    builder.AddAttribute(13, "class", IconText);
                    builder.CloseElement();
                }
                builder.CloseElement();

                // Inserts a whitespace text node between the link and the content panel.
                builder.AddMarkupContent(14, "\n        ");
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "collapse expandable-list__content  " + showClass + " " + ContentClass);
                builder.AddAttribute(17, "id", Id);
                builder.AddContent(18, ChildContent);
                builder.CloseElement();

                builder.CloseElement();
                return;
            }

            builder.OpenElement(19, "li");
            builder.AddAttribute(20, "class", listClass);

            builder.OpenElement(21, "a");
            // For example, Expanded false gives "large collapsed" and true gives "large ".
            builder.AddAttribute(22, "class", "large " + (Expanded ? string.Empty : "collapsed"));
            builder.AddAttribute(23, "href", "#" + Id);
            builder.AddAttribute(24, "data-bs-toggle", "collapse");
            builder.AddAttribute(25, "role", "button");
            builder.AddAttribute(26, "aria-expanded", ariaExpanded);
            builder.AddAttribute(27, "aria-controls", Id);
            builder.OpenElement(28, "span");
            builder.AddAttribute(29, "class", TextClass);
            builder.AddContent(30, (MarkupString)BtnText);
            builder.CloseElement();
            if (hasIcon)
            {
                builder.OpenElement(31, "i");
                builder.AddAttribute(32, "class", IconText);
                builder.CloseElement();
            }
            // HeadContent sits inside the anchor, so clicking it also toggles the panel.
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "headcontent");
            builder.AddContent(35, HeadContent);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(36, "\n        ");
            builder.OpenElement(37, "div");
            // With Expanded true and ContentClass "x", the class becomes "collapse
            // expandable-list__content show x".
            builder.AddAttribute(38, "class", "collapse expandable-list__content " + showClass + " " + ContentClass);
            builder.AddAttribute(39, "id", Id);
            builder.AddContent(40, ChildContent);
            builder.CloseElement();

            builder.CloseElement();
        }
    }

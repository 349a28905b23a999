/*
 * Renders a list block: one wrapper div that holds a ListItem component for each entry in the view
 * model's ListItems, each in its own div whose background class comes from GetBgColor. A null
 * ListItems leaves the wrapper empty.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class ListBlock : ListBlockBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "listblock");
            if (ViewModel.ListItems != null)
            {
                // Every item reuses sequence numbers 2 to 5 and has no key, so items are matched
                // by position when the list re-renders.
                foreach (var item in ViewModel.ListItems)
                {
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "listblock__item " + GetBgColor());
                    builder.OpenComponent<ListItem>(4);
                    builder.AddAttribute(5, "Item", item);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Every item gets the same class: "bg-gray", or "nobgcolor" when _noBgColor is set.
        /// </summary>
        public string GetBgColor()
        {
            var _class = "bg-gray";
            if (ViewModel._noBgColor)
            {
                _class = "nobgcolor";
            }

            return _class;
        }
    }
}

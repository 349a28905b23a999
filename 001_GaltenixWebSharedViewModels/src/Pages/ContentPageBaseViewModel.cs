/*
 * Abstract base for content pages holding a title, a raw-HTML MarkupString ingress, headers,
 * rich-text content and a left column of blocks, layered over the lower contents base. SortOrder
 * turns a nullable flag into CSS class strings for the two columns.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public abstract class ContentPageBaseViewModel : LowerContentsPageBaseViewModel
    {
        public string Title { get; set; }
        public MarkupString Ingress { get; set; }
        public string Header { get; set; }
        public string LeftHeader { get; set; }
        public XHtmlString Content { get; set; }
        public IEnumerable<BlockBaseViewModel> LeftColumnContentArea { get; set; }

        public string _rightColumnClass;

        public string _leftColumnClass;

        private bool _sortOrder;
        /// <summary>
        /// Every assignment resets both class fields. The left class is always "column-left", and
        /// the right class is "order-first order-md-last" only for true, otherwise empty; null is
        /// stored as false. Until SortOrder is first assigned, both fields stay null.
        /// </summary>
        public bool? SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _rightColumnClass = "";
                _leftColumnClass = "column-left";
                if (value != null)
                {
                    _sortOrder = (bool)value;
                    if (_sortOrder)
                    {
                        _rightColumnClass = "order-first order-md-last";
                    }
                }
                else
                {
                    _sortOrder = false;
                }
            }
        }

    }
}

/*
 * Describes a content block with a title, a rich body and a background-colour flag.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ContentBlockViewModel : BlockBaseViewModel
    {

        public string Title { get; set; }

        public XHtmlString MainBody { get; set; }
        /// <summary>
        /// Backs BgColor, where setting null stores false, so the getter only gives true or false.
        /// </summary>
        public bool _BgColor;
        public bool? BgColor
        {
            get => _BgColor;
            set
            {
                if (value != null) _BgColor = value.Value;
                else
                    _BgColor = false;
            }
        }
    }
}

/*
 * Describes a button block with ghost styling, a title, a target page and a new-tab flag.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ButtonBlockViewModel : BlockBaseViewModel
    {
        public bool Ghost { get; set; }

        public string Title { get; set; }

        public string Page { get; set; }
        /// <summary>
        /// Backs OpenInNewTab, where assigning null stores false, so the getter only returns true
        /// or false.
        /// </summary>
        public bool _openInNewTab;
        public bool? OpenInNewTab
        {
            get => _openInNewTab;
            set
            {
                if (value != null) _openInNewTab = value.Value;
                else
                    _openInNewTab = false;
            }
        }
    }
}

/*
 * Holds two icon quick link shapes sharing a title, icon and link. The block form derives from the
 * block base, and the plain form adds a display option.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class IconQuickLinkBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Link { get; set; }
    }

    public class IconQuickLinkViewModel
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Link { get; set; }
        public string DisplayOption { get; set; }
    }
}

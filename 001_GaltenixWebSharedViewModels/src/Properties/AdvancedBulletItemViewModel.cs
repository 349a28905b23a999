/*
 * Bullet item with plain-string title, content and icon.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class AdvancedBulletItemViewModel
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Icon { get; set; }
    }
}

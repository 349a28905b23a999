/*
 * Base class for block models, adding an optional DisplayOption string to the inherited content
 * fields.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class BlockBaseViewModel : ContentBaseViewModel
    {
        public string? DisplayOption { get; set; }
    }
}

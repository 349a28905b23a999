/*
 * Describes a neighborhood map block that refers to a parent content item.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class NeighborhoodMapBlockViewModel : BlockBaseViewModel
    {
        public ContentReferenceViewModel NeighborhoodParent { get; set; }
    }
}

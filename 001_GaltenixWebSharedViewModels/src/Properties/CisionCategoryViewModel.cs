/*
 * Pairs a CisionCategory string with a friendly display name.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class CisionCategoryViewModel
    {
        public string CisionCategory { get; set; }

        public string FriendlyName { get; set; }
    }
}

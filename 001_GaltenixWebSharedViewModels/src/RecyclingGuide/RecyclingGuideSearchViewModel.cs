/*
 * Declares a search view model class with no members.
 */
namespace Galtenix.Web.Shared.ViewModels.RecyclingGuide
{
    public class RecyclingGuideSearchViewModel
    {
    }
}

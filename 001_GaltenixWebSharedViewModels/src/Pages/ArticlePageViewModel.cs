/*
 * Article page model that adds no members of its own to the inherited content page base.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class ArticlePageViewModel : ContentPageBaseViewModel
    {
    }
}

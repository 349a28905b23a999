/*
 * Describes a block registered as LinkBlock, with a title and a target page.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "LinkBlock")]
    public class LinkBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public string Page { get; set; }
    }
}

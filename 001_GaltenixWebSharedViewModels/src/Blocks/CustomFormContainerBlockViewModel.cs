/*
 * Describes a form container block tagged by content type, holding a block id and a CDN string.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "CustomFormContainerBlock")]
    public class CustomFormContainerBlockViewModel : BlockBaseViewModel
    {
        public int BlockId { get; set; }
        public string EpiCdn { get; set; }
    }
}

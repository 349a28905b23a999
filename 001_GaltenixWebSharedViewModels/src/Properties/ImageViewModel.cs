/*
 * Holds four nullable strings describing an image, with no validation or other behavior.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class ImageViewModel
    {
        public string? Url { get; set; }
        public string? Alt { get; set; }
        public string? Type { get; set; }
        public string? EmbedCode { get; set; }
    }
}

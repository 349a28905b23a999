/*
 * Teaser half of the partial BlogPostItem: the nullable link, header, ingress, image and tag shown
 * when the post is teased.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public partial class BlogPostItem
    {
        public string? BlogPostUrl { get; set; }
        public string? BlogPostHeader { get; set; }
        public string? BlogPostIngress { get; set; }
        public ImageViewModel? BlogPostImage { get; set; }
        public string? BlogPostTag { get; set; }

    }
}

/*
 * Describes a newspaper article teaser in two field-identical shapes, a block registered as
 * NewspaperArticleBlock and a plain view model. Both carry a chapter, title, rich content, an
 * article page link, small and big images, and an image background colour.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "NewspaperArticleBlock")]
    public class NewspaperArticleBlockViewModel : BlockBaseViewModel
    {
        public string Chapter { get; set; }
        public string Title { get; set; }
        public XHtmlString Content { get; set; }
        public SimpleLinkItemViewModel ArticlePage { get; set; }
        public ImageViewModel SmallImage { get; set; }
        public ImageViewModel BigImage { get; set; }
        public string ImageBackgroundColor { get; set; }

    }
    /// <summary>
    /// Mirrors the block's fields without the block base class, so values map across member by
    /// member.
    /// </summary>
    public class NewspaperArticleViewModel
    {
        public string Chapter { get; set; }
        public string Title { get; set; }
        public XHtmlString Content { get; set; }
        public SimpleLinkItemViewModel ArticlePage { get; set; }
        public ImageViewModel SmallImage { get; set; }
        public ImageViewModel BigImage { get; set; }
        public string ImageBackgroundColor { get; set; }
    }
}

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Newspaper;

/// <summary>
/// The article puffs of one column of the magazine cover, each a NewspaperArticleBlock with the
/// column's flags: the left column with small images, the upper right with big images and the
/// lower right with the articles' text.
/// </summary>
public class NewspaperArticleBlocks : ComponentBase
{
    [Parameter] public IEnumerable<NewspaperArticleViewModel> ArticleBlocks { get; set; }
    [Parameter] public bool LeftColumn { get; set; }
    [Parameter] public bool RightColumn { get; set; }
    [Parameter] public bool RightColumn2 { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (ArticleBlocks == null)
        {
            return;
        }

        foreach (var article in ArticleBlocks)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", RightColumn ? "col-12 col-md-6" : "col-12");
            builder.OpenComponent<NewspaperArticleBlock>(2);
            builder.AddAttribute(3, "ViewModel", new NewspaperArticleBlockViewModel
            {
                Chapter = article.Chapter, Title = article.Title, Content = article.Content, ArticlePage = article.ArticlePage,
                SmallImage = article.SmallImage, BigImage = article.BigImage, ImageBackgroundColor = article.ImageBackgroundColor
            });
            builder.AddAttribute(4, "LeftColumn", LeftColumn);
            builder.AddAttribute(5, "RightColumn", RightColumn);
            builder.AddAttribute(6, "RightColumn2", RightColumn2);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}

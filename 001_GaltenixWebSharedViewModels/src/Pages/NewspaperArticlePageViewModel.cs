/*
 * Newspaper article page model. It holds a chapter and title, rich-text content, a puff list with
 * its chapters header, landscape, portrait and puff images plus an image background color, a
 * desktop byline, two mobile byline strings, pager text and a tab link.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Newspaper;

namespace Galtenix.Web.Shared.ViewModels.Pages;

public class NewspaperArticlePageViewModel: PageBaseViewModel
{
    public string Chapter { get; set; }
    public string Title { get; set; }
    public XHtmlString Content { get; set; }
    public List<NewspaperPuff> NewspaperArticles { get; set; }
    public string ChaptersHeader { get; set; }
    public ImageViewModel LandscapeImage { get; set; }
    public ImageViewModel PortraitImage { get; set; }
    public ImageViewModel PuffImage { get; set; }
    public string Byline { get; set; }
    public string BylineMobile1 { get; set; }
    public string BylineMobile2 { get; set; }
    public string ChapterPagerText { get; set; }
    public SimpleLinkItemViewModel TabLink { get; set; }
    public string ImageBackgroundColor { get; set; }
}

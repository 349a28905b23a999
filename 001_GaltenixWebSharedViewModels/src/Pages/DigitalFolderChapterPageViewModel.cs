/*
 * Chapter page model for a digital folder. It holds a title, header, rich-text content and a block
 * area, the chapter list with its header and background color, pager and header texts, an icon, a
 * color, a puff image, a tab link and the start page name.
 */
using Galtenix.Web.Shared.ViewModels.DigitalFolder;
using Galtenix.Web.Shared.ViewModels.Blocks;

using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages;

public class DigitalFolderChapterPageViewModel: PageBaseViewModel
{
    public string Title { get; set; }
    public string Header { get; set; }
    public XHtmlString Content { get; set; }
    public IEnumerable<BlockBaseViewModel> ContentArea { get; set; }
    public string ChaptersHeader { get; set; }
    public string ChaptersBackgroundColor { get; set; }
    public string Icon { get; set; }
    public string Color { get; set; }
    public ImageViewModel PuffImage { get; set; }
    public List<DigitalFolderChapter> DigitalFolderChapterPages { get; set; }
    public string ChapterHeaderText { get; set; }
    public string ChapterPagerText { get; set; }
    public string DigitalFolderStartPageName { get; set; }
    public SimpleLinkItemViewModel TabLink { get; set; }
    /// <summary>
    /// PrevChapter and NextChapter are plain strings, not links or chapter objects.
    /// </summary>
    public string PrevChapter { get; set; }
    public string NextChapter { get; set; }
}

/*
 * Start page model for a digital folder, holding a title, a raw-HTML ingress, rich-text content
 * with its header, and the list of chapters.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.DigitalFolder;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages;

public class DigitalFolderStartPageViewModel: PageBaseViewModel
{
    public string Title { get; set; }
    public MarkupString Ingress { get; set; }
    public XHtmlString Content { get; set; }
    public string ContentHeader { get; set; }
    public List<DigitalFolderChapter> DigitalFolderChapterPages { get; set; }
    
}

/*
 * Describes a news list block with a header, a list type string, a company-area category, links to
 * the news and press release pages, and a separate press release page id string.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "NewsListBlock")]
    public class NewsListBlockViewModel : BlockBaseViewModel
    {
        public string Header { get; set; }

        public string NewsListType { get; set; }

        public EpiCategory CompanyArea { get; set; }

        public SimpleLinkItemViewModel NewsPage { get; set; }
        public SimpleLinkItemViewModel PressReleasePage { get; set; }

        public string PressReleasePageId { get; set; }

    }
}

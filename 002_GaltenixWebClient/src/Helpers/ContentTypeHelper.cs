/*
 * Maps content type names that arrive with view models to the Blazor page and block component
 * types that render them. Both ResolveContentType overloads look names up in one static table. An
 * unmapped name yields null rather than an error, so callers must handle a null type. A new
 * renderable content type is only resolved once it has an entry in this table.
 */
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Components.Blocks.AdvancedBulletBlock;
using Galtenix.Web.Client.Components.Blocks.AdvancedLinkListBlock;
using Galtenix.Web.Client.Components.Blocks.Charts;
using Galtenix.Web.Client.Components.Blocks.EpiForms;
using Galtenix.Web.Client.Components.Blocks.Forms;
using Galtenix.Web.Client.Components.Blocks.JobListBlock;
using Galtenix.Web.Client.Pages;

namespace Galtenix.Web.Client.Helpers
{
    public static class ContentTypeHelper
    {
        /// <summary>
        /// Keys are matched case-sensitively with the default string comparer, and pages and blocks
        /// share one set of keys. The collection initializer calls Add, so a repeated key throws
        /// while the class is initialised, and every member of the helper then fails with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, Type> _componentTypeMap = new Dictionary<string, Type>()
        {
            { "ArticlePage", typeof(ArticlePage)},
            { "StartPage", typeof(StartPage)},
            { "ContentBlock", typeof(ContentBlock)},
            { "IconQuickLinkBlock", typeof(IconQuickLinkBlock)},
            { "ImagePuffBlock", typeof(ImagePuffBlock) },
            { "ImageBlock", typeof(ImageBlock) },
            { "CollectionPage", typeof(CollectionPage) },
            { "TabPage", typeof(TabPage) },
            { "SubPage", typeof(SubPage) },
            { "OverviewPage", typeof(OverviewPage) },
            { "SearchPage", typeof(SearchPage) },
            { "NewsListPage", typeof(NewsListPage) },
            { "NewsPage", typeof(NewsPage) },
            { "RecyclingGuidePage", typeof(RecyclingGuidePage) },
            { "RecyclingGuideResultPage", typeof(RecyclingGuideResultPage) },
            { "AdvancedBulletBlock", typeof(AdvancedBulletBlock) },
            { "AdvancedLinkListBlock", typeof(AdvancedLinkListBlock) },
            { "IframeBlock", typeof(IframeBlock) },
            { "JobListBlock", typeof(JobListBlock) },
            { "SmallJobListBlock", typeof(SmallJobListBlock) },
            { "QuoteBlock", typeof(QuoteBlock) },
            { "JobPage", typeof(JobPage) },
            { "MediaBlock", typeof(MediaBlock) },
            { "ListBlock", typeof(ListBlock) },
            { "ContactBlock", typeof(ContactBlock) },
            { "OverviewBlock", typeof(OverviewBlock) },
            { "NeighborhoodMapBlock", typeof(NeighborhoodMapBlock) },
            { "NeighborhoodSearchBlock", typeof(NeighborhoodSearchBlock) },
            { "NeighborhoodPage", typeof(NeighborhoodPage) },
            { "BlogPage" , typeof(BlogPage) },
            { "CampaignPage" , typeof(CampaignPage) },
            { "DigitalFolderChapterPage" , typeof(DigitalFolderChapterPage) },
            { "DigitalFolderStartPage" , typeof(DigitalFolderStartPage) },
            { "NewspaperArticlePage", typeof(NewspaperArticlePage) },
            { "NewspaperCoverPage", typeof(NewspaperCoverPage) },
            { "NewspaperLandingPage", typeof(NewspaperLandingPage) },
            { "NewspaperArticleBlock", typeof(NewspaperArticleBlock) },
            { "KundoBlock", typeof(KundoBlock) },
            { "KundoBlockSmall", typeof(KundoBlockSmall) },
            { "GarbageCollectionSearchBlock", typeof(GarbageCollectionSearchBlock) },
            { "LinkBlock", typeof(LinkBlock) },
            { "FolderDocumentListBlock", typeof(FolderDocumentListBlock) },
            { "RecyclingStationPage", typeof(RecyclingStationPage) },
            { "ApartmentListBlock", typeof(ApartmentListBlock) },
            { "RecycleOpeningHoursBlock", typeof(RecycleOpeningHoursBlock) },
            { "PressReleasePage", typeof(PressReleasePage) },
            { "ExpandableBlock", typeof(ExpandableBlock) },
            { "ButtonBlock", typeof(ButtonBlock) },
            { "ContainerBlock", typeof(ContainerBlock) },
            { "SlideshowBlock", typeof(SlideshowBlock) },
            { "NewsListBlock", typeof(NewsListBlock) },
            { "CustomerServiceInfoBlock" , typeof(CustomerServiceInfoBlock) },
            { "PageNotFound" , typeof(PageNotFound) },
            { "CustomFormContainerBlock", typeof(CustomFormContainerBlock) },
            { "DynamicFormBlock" , typeof(DynamicFormBlock) },
            { "DynamicFormCheckboxBlock" , typeof(DynamicFormCheckboxBlock) },
            { "DynamicFormChoiceListBlock" , typeof(DynamicFormChoiceListBlock) },
            { "DynamicFormFileUploadBlock" , typeof(DynamicFormFileUploadBlock) },
            { "DynamicFormHeadingAndTextBlock" , typeof(DynamicFormHeadingAndTextBlock) },
            { "DynamicFormHiddenFieldBlock" , typeof(DynamicFormHiddenFieldBlock) },
            { "DynamicFormSelectBoxBlock" , typeof(DynamicFormSelectBoxBlock) },
            { "DynamicFormReStationSelectBoxBlock" , typeof(DynamicFormReStationSelectBoxBlock) },
            { "DynamicFormTextAreaBlock" , typeof(DynamicFormTextAreaBlock) },
            { "DynamicFormTextFieldBlock" , typeof(DynamicFormTextFieldBlock) },
            { "DynamicFormButtonBlock" , typeof(DynamicFormButtonBlock) },
            { "ErrorBlock" , typeof(ErrorBlock) },
            { "ErrorPage" , typeof(ErrorPage) },
            { "ObjektvisionBlock", typeof(ObjektvisionBlock) },
            { "RecycleOpenTimesBlock", typeof(RecycleOpenTimesBlock) },
            { "RecycleCentralAreaMapsBlock", typeof(RecycleCentralAreaMapsBlock) },
            { "RecycleMapsBlock", typeof(RecycleMapsBlock) },
            { "RecyclingStationMapsBlock", typeof(RecyclingStationMapBlock) },
            { "PieChartBlock", typeof(PieChartBlock) },
            { "LineChartBlock", typeof(LineChartBlock)},
            { "OutageBlock", typeof(OutageBlock)},
            { "MeterChangeBlock", typeof(MeterChangeBlock)},
            { "MeterChangePage", typeof(MeterChangePage)},
            { "BlogBlock", typeof(BlogBlock) },
            { "OfflineInfoBlock", typeof(OfflineInfoBlock) },
        };

        /// <summary>
        /// Walks the names from last to first and returns the first mapped one, so the last
        /// mappable name in the array wins. Example: for names A, B, C where A and B are mapped and
        /// C is not, C is skipped and B's type is returned. An empty array, or one with no mapped
        /// name, gives null.
        /// </summary>
        public static Type? ResolveContentType(string[] contentTypes)
        {
            foreach (string contentType in contentTypes.Reverse())
            {
                // ContainsKey is checked first because the indexer throws KeyNotFoundException for
                // a missing name.
                if (_componentTypeMap.ContainsKey(contentType))
                {
                    return _componentTypeMap[contentType];
                }
            }

            return null;
        }

        /// <summary>
        /// Single-name lookup with no fallback: an unknown name gives null, while a null name
        /// throws from ContainsKey.
        /// </summary>
        public static Type? ResolveContentType(string contentType)
        {
            if (_componentTypeMap.ContainsKey(contentType))
            {
                return _componentTypeMap[contentType];
            }

            return null;
        }
    }
}

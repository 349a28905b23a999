/*
 * Holds display texts for recycling guide search results. These are a hits text, rich no-results
 * text, sorting labels, a stations label, and labels for the kinds named Returen, Tveta, Matfett,
 * Rullande, Tree and Textil.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks.RecyclingGuide
{
    public class RecyclingGuideSearchResultViewModel : BlockBaseViewModel
    {
        public string HitsText { get; set; }
        public XHtmlString NoResultsText { get; set; }
        public string SortAsText { get; set; }
        public string SortPlacesText { get; set; }
        public string HomeSortText { get; set; }
        public string StationsText { get; set; }
        public string ReturenText { get; set; }
        public string TvetaText { get; set; }
        public string MatfettText { get; set; }
        public string RullandeText { get; set; }
        public string TreeText { get; set; }
        public string TextilText { get; set; }
    }
}

/*
 * Describes a recycle opening hours block with a content reference, an opening hours heading with
 * current and tomorrow texts, Returen and Tveta headings, a specific-time text, a link, and a rich
 * visit-time description.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class RecycleOpeningHoursBlockViewModel : BlockBaseViewModel
    {
        public ContentReferenceViewModel ContentLink { get; set; }
        public string OpeningHoursHeading { get; set; }
        public string OpeningHoursCurrentTimeText { get; set; }
        public string OpeningHoursTomorrowText { get; set; }
        public string ReturenHeading { get; set; }
        public string TvetaHeading { get; set; }
        public string SpecificTimeText { get; set; }
        public string Page { get; set; }
        public string LinkText { get; set; }
        public XHtmlString TimeToVisitDescription { get; set; }
        /// <summary>
        /// This is nullable, so null stays distinct from false.
        /// </summary>
        public bool? ShowFullVersion { get; set; }
    }
}

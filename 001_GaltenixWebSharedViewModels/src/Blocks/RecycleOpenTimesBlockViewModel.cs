/*
 * Describes a recycle opening times block with headings for Returen, Tveta and Cirkeln, and texts
 * for current visitors, abnormal times, statistics, today and tomorrow. It also holds a link page
 * and text, an image, and a full-version flag.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "RecycleOpenTimesBlock")]
    public class RecycleOpenTimesBlockViewModel : BlockBaseViewModel
    {
        public string Heading { get; set; }
        public string HeadingSecondLine { get; set; }
        public string ReturenHeading { get; set; }
        public string TvetaHeading { get; set; }
        public string CirkelnHeading { get; set; }
        public string CurrentVisitorsText { get; set; }
        public string AbnormalTimesHeading { get; set; }
        public string StatisitcsHeading { get; set; }
        public string StatisitcsDescription { get; set; }
        public string ToDayText { get; set; }
        public string TomorrowText { get; set; }
        public string Page { get; set; }
        public string LinkText { get; set; }
        /// <summary>
        /// This is a plain bool, so it defaults to false, unlike the nullable flag on the opening
        /// hours block.
        /// </summary>
        public bool ShowFullVersion { get; set; }
        public ImageViewModel Image { get; set; }
    }
}

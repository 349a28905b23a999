/*
 * Today's and tomorrow's opening hours as text, each stored next to its original value, kept for
 * two named places.
 */
namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class RecycleOpenHoursItemViewModel
    {
        public string TodaysOpeningHours { get; set; }
        public string TodaysOriginalOpeningHours { get; set; }
        public string TomorrowOpeningHours { get; set; }
        public string TomorrowOriginalOpeningHours { get; set; }
    }
    public class RecycleOpenHoursViewModel
    {
        public RecycleOpenHoursItemViewModel ReturenOpeningHours { get; set; }
        public RecycleOpenHoursItemViewModel TvetaOpeningHours { get; set; }
    }
}

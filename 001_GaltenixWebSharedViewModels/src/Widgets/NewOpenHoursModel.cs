/*
 * Opening hours per site: each model has days, each day has regular and special-day hours, and
 * each hours record can hold visit status levels per hour. OverrideHours compares a day's two
 * hours records to decide whether the special hours differ from the regular ones.
 */
using System;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class NewOpenHoursModel
    {
        public string Header { get; set; }

        public string VisitorStatusHeader { get; set; }

        /// <summary>
        /// Nullable, so a missing count stays distinct from zero.
        /// </summary>
        public int? LiveVisitorCount { get; set; }

        public bool OpenToday { get; set; }

        public bool OpenDays { get; set; }

        public IList<NewOpenHoursDayModel> Days { get; set; }
    }

    public class NewOpenHoursResponse
    {
        public IList<NewOpenHoursModel> Centrals { get; set; }

        public string LiveVisitorCountText { get; set; }

        public string VisitingStatusDescription { get; set; }
    }

    public class NewOpenHoursDayModel
    {
        public bool Active { get; set; }

        public string DayName { get; set; }

        public NewOpenHoursDayDetailsModel OpenHours { get; set; }

        public NewOpenHoursDayDetailsModel SpecialDayOpenHours { get; set; }

        /// <summary>
        /// True only when a special-day record exists and changes the day: with regular hours
        /// 08:00–16:00 and special hours 10:00–16:00 it is true, and identical times give false.
        /// </summary>
        public bool OverrideHours
        {
            get
            {
                if (SpecialDayOpenHours == null)
                {
                    return false;
                }

                // Without regular hours, special hours count as an override unless open equals
                // close, as with 00:00–00:00.
                if(OpenHours == null)
                {
                    return SpecialDayOpenHours.Open != SpecialDayOpenHours.Close;
                }

                return SpecialDayOpenHours.Open != OpenHours.Open || SpecialDayOpenHours.Close != OpenHours.Close;
            }
        }

        public string SpecialDayName { get; set; }
    }

    public class NewOpenHoursDayDetailsModel
    {
        public TimeSpan Open { get; set; }

        public TimeSpan Close { get; set; }

        public IList<NewVisitStatusModel> VisitStatus { get; set; }
    }

    public class NewVisitStatusModel
    {
        public int Hour { get; set; }

        public IList<NewVisitStatusLevelModel> Levels { get; set; }
    }

    public class NewVisitStatusLevelModel
    {
        public int Level { get; set; }

        public string Label { get; set; }
    }
}

/*
 * Models calendar data as a dated, titled item tied to a container id, and as a titled list of day
 * and date pairs.
 */
using System;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class CalendarSchedule
    {
        public string ContainerId { get; set; }
        /// <summary>
        /// Date is a DateTime here, while DayDate keeps both values as preformatted strings.
        /// </summary>
        public DateTime Date { get; set; }
        public string Title { get; set; }
    }

    public class CalendarScheduleList
    {
        public string Title { get; set; }
        public List<DayDate> CalendarSchedules { get; set; }
    }

    public class DayDate
    {
        public string Day { get; set; }
        public string Date { get; set; }
    }
}

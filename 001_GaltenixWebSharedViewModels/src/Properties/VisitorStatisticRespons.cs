/*
 * Response with a current visitor count and a table of VisitTimeDto rows, each holding a Time
 * string and one string per weekday.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class VisitorStatisticRespons
    {
        public int CurrentVistors { get; set; }
        public List<VisitTimeDto> Data { get; set; }
    }

    /// <summary>
    /// Every cell is a string, so any numeric use requires parsing by the reader.
    /// </summary>
    public class VisitTimeDto
    {
        public string Time { get; set; }
        public string Monday { get; set; }
        public string Tuesday { get; set; }
        public string Wednesday { get; set; }
        public string Thursday { get; set; }
        public string Friday { get; set; }
        public string Saturday { get; set; }
        public string Sunday { get; set; }
    }

}

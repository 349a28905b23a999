/*
 * Response with opening-time data for three groups named by prefix. Each group has a
 * Dictionary<int, string> of open times and a list of AbnDay entries, and the first two groups
 * also carry a visitor count.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class OpenTimesResponse
    {
        /// <summary>
        /// Keyed by int with one string per key, so each key appears at most once.
        /// </summary>
        public Dictionary<int, string> TvetaOpenTimes { get; set; }
        public int TvetaCurrVisitors { get; set; }
        public List<AbnDay> TvetaAbnDays { get; set; }

        public Dictionary<int, string> ReturenOpenTimes { get; set; }
        public int ReturenCurrVistors { get; set; }
        public List<AbnDay> ReturenAbnDays { get; set; }

        public Dictionary<int, string> CirkelnOpenTimes { get; set; }
        public List<AbnDay> CirkelnAbnDays { get; set; }
    }

    /// <summary>
    /// Date, Open and Descr are all strings; no parsing happens here.
    /// </summary>
    public class AbnDay
    {
        public string Date { get; set; }
        public string Open { get; set; }
        public string Descr { get; set; }
    }

   
}

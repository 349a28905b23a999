/*
 * Shapes outage data for display. OutageModel bundles statistics rows, titled info groups of dated
 * detail entries, and a list of KML URL strings. Each detail carries its date both as a DateTime
 * and as a string, and its status both as text and as InfoStatus.
 */
using System;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class OutageModel
    {
        public List<OutageStatsModel> Stats { get; set; }
        public List<OutageInfoModel> Info { get; set; }
        public List<string> KmlUrls { get; set; }
    }

    public class OutageStatsModel
    {
        public string Header { get; set; }
        public int Disturbances { get; set; }
        public int Planned { get; set; }
        public int PlannedCurrentAffectedCustomers { get; set; }
        public int DisturbanceCurrentAffectedCustomers { get; set; }
        /// <summary>
        /// HasAffectedCustomers is set on its own; nothing in this class derives it from the two
        /// customer counts.
        /// </summary>
        public bool HasAffectedCustomers { get; set; }
    }

    public class OutageInfoModel
    {
        public string Title { get; set; }
        public List<OutageInfoDetail> Details { get; set; }
    }

    public class OutageInfoDetail
    {
        public string Text { get; set; }
        public DateTime Date { get; set; }
        public string StatusText { get; set; }
        public InfoStatus Status { get; set; }
        public string DateString { get; set; }
    }
}

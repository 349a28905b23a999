/*
 * Describes a line chart block with a title, markup text, a unit, a horizontal axis label, x-axis
 * labels, datasets of named value series, a block id, and optional settings for chart type, data
 * labels, highlight and colour.
 */
using Microsoft.AspNetCore.Components;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "LineChartBlock")]
    public class LineChartBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public MarkupString Text { get; set; }
        public string Unit { get; set; }
        public string HorizontalAxisLabel { get; set; }
        public IEnumerable<string> XAxisLabels { get; set; }
        public IEnumerable<ChartDataset> Datasets { get; set; }
        public int BlockId { get; set; }
        public AxisChartType? AxisChartType { get; set; }
        public bool? DataLabels { get; set; }
        /// <summary>
        /// This is nullable, so the highlight index may be absent while HiliteLabelText is set.
        /// </summary>
        public int? HiliteLabelIndex { get; set; }
        public string HiliteLabelText { get; set; }
        public string FirstColor { get; set; }
    }

    public class ChartDataset
    {
        public string SeriesLabel { get; set; }
        public IEnumerable<double> Values { get; set; }
    }
}

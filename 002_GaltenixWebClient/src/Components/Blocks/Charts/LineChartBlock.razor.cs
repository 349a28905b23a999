using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks.Charts;

/// <summary>
/// A line chart, or a bar chart when the block's axis chart type says so, of the block's series
/// over its x-axis labels; bars take the light palette, lines the default one, both starting with
/// the block's first colour.
/// </summary>
public class LineChartBlock : ComponentBase
{
    [Parameter]
    public LineChartBlockViewModel ViewModel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (ViewModel?.Datasets == null)
        {
            return;
        }

        var bar = ViewModel.AxisChartType == AxisChartType.Bar;
        var colors = Chart.ChartColors.GetColors(ViewModel.FirstColor, bar);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "chart-block linechart-block");
        builder.OpenComponent<Chart>(2);
        builder.AddAttribute(3, "Config", new Chart.ChartConfigModel
        {
            Id = "chart" + ViewModel.BlockId,
            Title = ViewModel.Title,
            Text = ViewModel.Text,
            Unit = ViewModel.Unit,
            HorizontalAxisLabel = ViewModel.HorizontalAxisLabel,
            Type = bar ? Chart.ChartType.Bar : Chart.ChartType.Line,
            Labels = ViewModel.XAxisLabels?.ToArray() ?? Array.Empty<string>(),
            SeriesNames = ViewModel.Datasets.Select(x => x.SeriesLabel).ToArray(),
            Data = ViewModel.Datasets.Select(x => (x.Values ?? Enumerable.Empty<double>()).Select(v => (object)v).ToArray()).ToArray(),
            Colors = colors.Select(x => x.Color).ToArray(),
            ComplementColors = colors.Select(x => x.ComplimentColor).ToArray(),
            DataLabels = ViewModel.DataLabels == true,
            HiliteLabelIndex = ViewModel.HiliteLabelIndex,
            HiliteLabelText = ViewModel.HiliteLabelText,
        });
        builder.CloseComponent();
        builder.CloseElement();
    }
}

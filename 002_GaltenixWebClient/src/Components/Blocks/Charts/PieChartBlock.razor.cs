/*
 * Renders a pie chart block by handing the shared Chart component one config. It builds one label
 * and one value per dataset entry, inside a wrapper div.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks.Charts;

/// <summary>
/// A pie chart of the block's data set: one slice per value, labelled and coloured from the light
/// palette.
/// </summary>
public class PieChartBlock : ComponentBase
{
    [Parameter]
    public PieChartBlockViewModel ViewModel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no dataset, neither the wrapper nor the chart renders.
        if (ViewModel?.Dataset == null)
        {
            return;
        }

        // No first colour is given, and true asks for the same palette a bar chart gets.
        var colors = Chart.ChartColors.GetColors(null, true);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "chart-block piechart-block");
        builder.OpenComponent<Chart>(2);
        builder.AddAttribute(3, "Config", new Chart.ChartConfigModel
        {
            Id = "chart" + ViewModel.BlockId,
            Title = ViewModel.Title,
            Text = ViewModel.Text,
            Type = Chart.ChartType.Pie,
            Labels = ViewModel.Dataset.Select(x => x.DataLabel).ToArray(),
            Data = new[] { ViewModel.Dataset.Select(x => (object)x.Value).ToArray() },
            Colors = colors.Select(x => x.Color).ToArray(),
            ComplementColors = colors.Select(x => x.ComplimentColor).ToArray(),
        });
        builder.CloseComponent();
        builder.CloseElement();
    }
}

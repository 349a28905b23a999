/*
 * Enums for a chart's axis type and a block's company code.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public enum AxisChartType
    {
        Line,
        Bar
    }

    public enum CompanyCode
    {
        None,
        TwinStaden
    }
}

/*
 * Implements the chart-creator interface by returning a newly constructed OpenFlashChart instance
 * to which no elements or settings are added.
 */
using OpenFlashChart;
namespace ContractMgrService.LayoutCtr
{
    public class CreatChartWithHandConfig : IFlashChartCreator
    {
        public OpenFlashChart.OpenFlashChart CreatChart()
        {
            OpenFlashChart.OpenFlashChart ofc = new OpenFlashChart.OpenFlashChart();

            return ofc;
        }
    }
}

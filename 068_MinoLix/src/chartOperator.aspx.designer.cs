public partial class AlviNo_OtherModule_ChartUnfurl_DisplayChar_chartOperator
{
    protected global::DevExpress.XtraCharts.Web.WebChartControl WebChartControl1;
}

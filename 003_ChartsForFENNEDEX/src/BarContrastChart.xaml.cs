/*
 * Shows a side-by-side bar chart and a data grid that compare two years of figures fetched from
 * the charts web service. The constructor and every later query create a client through
 * ServiceUtil and start an asynchronous request. The request's completion handler may rescale the
 * values, then rebuilds the chart and fills the grid. The unit checkbox and the search button both
 * re-run the query, and the host's full-screen event keeps the button caption in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ChartsForFENNEDEX.ChartsSer;
using DevExpress.Xpf.Charts;
using System.Windows.Interop;
using MinoLix.DynamicEntity.EMDataSetClient;

namespace ChartsForFENNEDEX
{
    public partial class BarContrastChart : UserControl
    {
        /// <summary>
        /// Defaults the statistic year to the current year and the comparison year to the previous
        /// one, then requests data for those same two years so the control fills itself on load.
        /// </summary>
        public BarContrastChart()
        {
            InitializeComponent();
            txtStatYear.Value = DateTime.Now.Year;
            txtContYear.Value = DateTime.Now.Year - 1;
            ChartsForFENNEDEXServiceClient client = ServiceUtil.GetServiceClient();
            Application.Current.Host.Content.FullScreenChanged += Content_FullScreenChanged;
            client.GetBarContrastDataCompleted += new EventHandler<GetBarContrastDataCompletedEventArgs>(client_GetBarContrastDataCompleted);
            client.GetBarContrastDataAsync(DateTime.Now.Year, DateTime.Now.Year - 1);
        }

        /// <summary>
        /// Runs when the service call finishes. On an error or on empty chart data it shows a
        /// message and returns, leaving the chart and grid from before untouched.
        /// </summary>
        void client_GetBarContrastDataCompleted(object sender, GetBarContrastDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Result.ChartData == null || e.Result.ChartData.Count == 0)
            {
                MessageBox.Show("没有获取到相关数据！");
                return;
            }

            // Scaling has to happen before InitChart binds the points, because it rewrites their
            // Value strings in place.
            if (cbUnitWan.IsChecked == true)
            {
                TransWan(e.Result.ChartData);
            }

            InitChart(e.Result.ChartData);

            EMDataSetResolution res = new EMDataSetResolution();
            datagrid.ItemsSource = res.EMDataSetToList(e.Result.GridData);
        }

        /// <summary>
        /// Divides each parseable Value by 10000 and stores it back as a two-decimal string, so
        /// "123456" becomes "12.35". Values that fail decimal.TryParse are left as they are.
        /// </summary>
        private void TransWan(IEnumerable<EMChartPoint> collection)
        {
            if (collection == null)
            {
                return;
            }

            foreach (EMChartPoint point in collection)
            {
                decimal val = 0;
                if (!decimal.TryParse(point.Value, out val))
                {
                    continue;
                }
                point.Value = ((decimal)val / (decimal)10000).ToString("F2");
            }
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        /// <summary>
        /// Each query builds a fresh client with its own completion handler and sends the two years
        /// currently entered.
        /// </summary>
        private void DoQuery()
        {
            ChartsForFENNEDEXServiceClient client = ServiceUtil.GetServiceClient();
            client.GetBarContrastDataCompleted += new EventHandler<GetBarContrastDataCompletedEventArgs>(client_GetBarContrastDataCompleted);
            client.GetBarContrastDataAsync(Convert.ToInt32(txtStatYear.Value), Convert.ToInt32(txtContYear.Value));
        }

        /// <summary>
        /// Clears the data source, then builds a diagram whose series are generated from the data.
        /// Each distinct Name becomes its own bar series, with Argument on the axis and Value as
        /// the bar height, and the points are bound last.
        /// </summary>
        private void InitChart(IEnumerable<EMChartPoint> points)
        {
            chart.DataSource = null;

            XYDiagram2D diagram = new XYDiagram2D();
            diagram.SeriesDataMember = "Name";

            BarSideBySideSeries2D seriesTemplate = new BarSideBySideSeries2D();
            seriesTemplate.ArgumentDataMember = "Argument";
            seriesTemplate.ValueDataMember = "Value";

            diagram.SeriesTemplate = seriesTemplate;
            chart.Diagram = diagram;
            chart.Legend = new Legend();
            chart.Legend.Orientation = Orientation.Horizontal;
            chart.Legend.HorizontalPosition = HorizontalPosition.Right;
            chart.Legend.VerticalPosition = VerticalPosition.Top;

            chart.DataSource = points;
            
        }

        private Series GetSeries(IEnumerable<EMChartPoint> points)
        {
            Series series = new BarSideBySideSeries2D();

            // Specify point options for the series. 
            series.PointOptions = new PointOptions();
            series.PointOptions.PointView = PointView.ArgumentAndValues;
            series.PointOptions.ValueNumericOptions = new NumericOptions();
            series.PointOptions.ValueNumericOptions.Precision = 0;
            series.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;

            series.Label = new SeriesLabel();
            series.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;

            if (points.Count() > 0)
            {
                foreach (EMChartPoint point in points)
                {
                    series.Points.Add(new SeriesPoint
                    {
                        Argument = point.Argument,
                        Value = double.Parse(point.Value)
                    });
                }
            }

            return series;
        }

        /// <summary>
        /// Toggling the unit re-queries instead of rescaling the shown points, because TransWan
        /// overwrites values and no unscaled copy is kept. The completion handler then scales or
        /// not according to the new checkbox state.
        /// </summary>
        private void cbUnitWan_Checked(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        private void cbUnitWan_Unchecked(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        private void btn_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Interop.Content content = Application.Current.Host.Content;
            content.IsFullScreen = !content.IsFullScreen;
        }

        /// <summary>
        /// Setting the caption here rather than in the click handler keeps it correct whichever way
        /// full-screen mode is entered or left.
        /// </summary>
        private void Content_FullScreenChanged(object sender, EventArgs e)
        {
            System.Windows.Interop.Content content = Application.Current.Host.Content;
            if (content.IsFullScreen)
            {
                btnFullScreen.Content = "退出全屏";
            }
            else
            {
                btnFullScreen.Content = "全屏显示";
            }
        }


    }
}

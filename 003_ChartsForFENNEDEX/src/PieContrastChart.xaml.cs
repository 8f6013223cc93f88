/*
 * Shows one year's figures as three pie series, one per category, with options for label
 * visibility and label position. An asynchronous service call delivers the data, and its
 * completion handler sorts the points into the series by Name. The ShowLabel and pieLabelPos
 * fields keep the user's label choices between calls. Every refill and every option change ends in
 * ChangeChartDisplay, which reapplies those choices to all three series.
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

namespace ChartsForFENNEDEX
{
    public partial class PieContrastChart : UserControl
    {
        /// <summary>
        /// The mode sent to the service is the combo box index plus one, so the first entry
        /// requests mode 1. The initial request uses the current year and that first mode.
        /// </summary>
        public PieContrastChart()
        {
            InitializeComponent();
            txtStatYear.Value = DateTime.Now.Year;
            cboMode.SelectedIndex = 0;
            Application.Current.Host.Content.FullScreenChanged += Content_FullScreenChanged;
            ChartsForFENNEDEXServiceClient client = ServiceUtil.GetServiceClient();
            client.GetPieChartDataCompleted += new EventHandler<GetPieChartDataCompletedEventArgs>(client_GetPieChartDataCompleted);
            client.GetPieChartDataAsync(DateTime.Now.Year, cboMode.SelectedIndex + 1);
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        private void DoQuery()
        {
            ChartsForFENNEDEXServiceClient client = ServiceUtil.GetServiceClient();
            client.GetPieChartDataCompleted += new EventHandler<GetPieChartDataCompletedEventArgs>(client_GetPieChartDataCompleted);
            client.GetPieChartDataAsync(Convert.ToInt32(txtStatYear.Value), cboMode.SelectedIndex + 1);
        }

        /// <summary>
        /// Shows the error message or a no-data notice and stops, so the previous pie contents stay
        /// on screen in those cases.
        /// </summary>
        void client_GetPieChartDataCompleted(object sender, GetPieChartDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            if (e.Result == null || e.Result.Count == 0)
            {
                MessageBox.Show("没有获取到相关数据！");
                return;
            }

            InitChart(e.Result);
        }

        /// <summary>
        /// Empties all three series before refilling, so points from an earlier query never mix
        /// with new ones. Each point goes to the series whose fixed category name equals its Name,
        /// and points with any other Name are dropped. Values go through double.Parse, so a
        /// non-numeric Value throws.
        /// </summary>
        private void InitChart(IEnumerable<EMChartPoint> points)
        {
            htSeries.Points.Clear();
            dkSeries.Points.Clear();
            srSeries.Points.Clear();

            foreach (EMChartPoint point in points.Where(p => p.Name == "合同"))
            {
                htSeries.Points.Add(new SeriesPoint
                {
                    Argument = point.Argument,
                    Value = double.Parse(point.Value)
                });
            }
            foreach (EMChartPoint point in points.Where(p => p.Name == "到款"))
            {
                dkSeries.Points.Add(new SeriesPoint
                {
                    Argument = point.Argument,
                    Value = double.Parse(point.Value)
                });
            }
            foreach (EMChartPoint point in points.Where(p => p.Name == "收入"))
            {
                srSeries.Points.Add(new SeriesPoint
                {
                    Argument = point.Argument,
                    Value = double.Parse(point.Value)
                });
            }

            ChangeChartDisplay();
        }

        //重置样式
        private void ChangeChartDisplay()
        {
            // The label handlers can fire while InitializeComponent is still loading the XAML,
            // before the named series are set, so the method returns early in that case.
            if (htSeries == null)
            {
                return;
            }

            // A series without a label gets a new one, so that visibility, overlap handling and
            // position can be set on it below.
            if (htSeries.Label == null)
            {
                htSeries.Label = new SeriesLabel();
            }
            if (dkSeries.Label == null)
            {
                dkSeries.Label = new SeriesLabel();
            }
            if (srSeries.Label == null)
            {
                srSeries.Label = new SeriesLabel();
            }

            SeriesLabel htLabel = htSeries.Label;
            SeriesLabel dkLabel = dkSeries.Label;
            SeriesLabel srLabel = srSeries.Label;

            htLabel.Visible = dkLabel.Visible = srLabel.Visible = ShowLabel;
            htSeries.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;
            dkSeries.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;
            srSeries.Label.ResolveOverlappingMode = ResolveOverlappingMode.JustifyAllAroundPoint;

            // Pie label position is an attached property, so it is set through
            // PieSeries.SetLabelPosition on each label instead of as a property of the label.
            PieSeries.SetLabelPosition(htSeries.Label, pieLabelPos);
            PieSeries.SetLabelPosition(dkSeries.Label, pieLabelPos);
            PieSeries.SetLabelPosition(srSeries.Label, pieLabelPos);
        }

        /// <summary>
        /// Remembers whether labels are shown; ChangeChartDisplay applies it to all three series
        /// each time it runs.
        /// </summary>
        private bool ShowLabel = true;
        //是否显示标签
        private void cbShowLabel_Checked(object sender, RoutedEventArgs e)
        {
            // cbPosition is enabled only while labels are visible. The null check covers the call
            // made while the XAML is still loading.
            ShowLabel = true;
            if (cbPosition != null)
            {
                cbPosition.IsEnabled = true;
            }            
            ChangeChartDisplay();
        }

        private void cbShowLabel_Unchecked(object sender, RoutedEventArgs e)
        {
            ShowLabel = false;
            if (cbPosition != null)
            {
                cbPosition.IsEnabled = false;
            }
            ChangeChartDisplay();
        }

        private PieLabelPosition pieLabelPos = PieLabelPosition.Inside;
        //标签位置
        private void cbPosition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbPosition == null)
            {
                return;
            }
            // Index 0 selects Inside and index 1 Outside. Any other index, including -1 when
            // nothing is selected, keeps the previous position.
            if (cbPosition.SelectedIndex == 0)
            {
                pieLabelPos = PieLabelPosition.Inside;
            }
            if (cbPosition.SelectedIndex == 1)
            {
                pieLabelPos = PieLabelPosition.Outside;
            }
            ChangeChartDisplay();
        }

        private void btn_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Interop.Content content = Application.Current.Host.Content;
            content.IsFullScreen = !content.IsFullScreen;
        }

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

    /// <summary>
    /// Turns a ComboBoxItem whose text is one of the two known position captions into the matching
    /// PieLabelPosition. It returns null for any other item and for a value that is not a
    /// ComboBoxItem.
    /// </summary>
    public class LabelPositionConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ComboBoxItem cbItem = value as ComboBoxItem;
            if (cbItem != null)
            {
                if (cbItem.Content.ToString() == "内部")
                {
                    return PieLabelPosition.Inside;
                }
                else if (cbItem.Content.ToString() == "外部")
                {
                    return PieLabelPosition.Outside;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            
        }

        // No need to implement converting back on a one-way binding
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Hosts a year-range line chart whose data comes from an asynchronous chart service. The
 * constructor starts loading the list of schemas, and the completion handler fills navList and
 * requests the first chart. Every later trigger (search button, mode combo, schema list, unit
 * checkbox) reads the selected schema's tag and calls LoadChartData, whose completion handler
 * rebuilds the diagram and rebinds the points. The ShowLabel field is shared between the series
 * template used on each rebuild and SwitchLabel, which toggles labels on series already drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using EMYearSegmentChartLib.YearSegmentChartService;
using System.Collections.ObjectModel;
using DateSegmentChartSL;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Charts;

namespace EMYearSegmentChartLib
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Parsed from the constructor's string argument and sent with both service requests.
        /// </summary>
        private int funid = 0;
        /// <summary>
        /// Holds the schema entities from the last schema-list response.
        /// </summary>
        private ObservableCollection<EMYearSegmentChartEntity> objlist = null;
        /// <summary>
        /// Tag of the selected schema, replaced with -100 whenever strShowDataType is "1".
        /// </summary>
        private int SchemaID;
        /// <summary>
        /// Read by GetSeriesTemplate on each rebuild, so the label choice survives a reload.
        /// </summary>
        private Boolean ShowLabel = false;
        private string strShowDataType = "";
        private string strShowType = "";
        private String strUserCompanyCode = "";

        public MainPage(String paramFunId, String showDataType, String showType, String userCompanyCode)
        {
            strShowDataType = showDataType;
            strShowType = showType;
            strUserCompanyCode = userCompanyCode;
            // int.Parse throws FormatException for a non-numeric id, before any control is built.
            funid = int.Parse(paramFunId);
            InitializeComponent();

            // The schema request only starts here, so navList is still empty when
            // cboMode.SelectedIndex is set below, and its handler returns early on SelectedIndex
            // -1.
            LoadNavData();
            // Defaults to a four-year span: if the current year is Y, the range is Y-3 to Y.
            txtBegindate.Value = DateTime.Now.AddYears(-3).Year;
            txtenddate.Value = DateTime.Now.Year;
            cboMode.SelectedIndex = 0;
            // In widget mode, the search and schema panels are hidden both in the main layout
            // group and in the first left auto-hide group.
            if (strShowType == "Widget")
            {
                DevExpress.Xpf.Docking.BaseLayoutItemCollection collection = ((DevExpress.Xpf.Docking.LayoutGroup)(dockManager.LayoutRoot.Items[0])).Items;
                foreach (DevExpress.Xpf.Docking.BaseLayoutItem item in collection)
                {
                    if (item.Name == "searchPanel" || item.Name == "schemePanel")
                    {
                        item.Visibility = Visibility.Collapsed;
                    }
                }
                collection = ((DevExpress.Xpf.Docking.LayoutGroup)(dockManager.AutoHideGroups.LeftItems[0])).Items;
                foreach (DevExpress.Xpf.Docking.BaseLayoutItem item in collection)
                {
                    if (item.Name == "searchPanel" || item.Name == "schemePanel")
                    {
                        item.Visibility = Visibility.Collapsed;
                    }
                }
                // For this one company code, the begin year is moved to the current year, so the
                // chart covers one year.
                if (strUserCompanyCode == "RALNEMEX")
                {
                    txtBegindate.Value = DateTime.Now.Year;
                }
            }
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);
        }

        /// <summary>
        /// Keeps the button caption in step with full-screen changes, whether they come from the
        /// button or from elsewhere.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            var ct = Application.Current.Host.Content;
            if (ct.IsFullScreen)
            {
                //当前是全屏
                btnFullScreen.Content = "退出全屏";
            }
            else
            {
                //非最大化
                btnFullScreen.Content = "全屏显示";
            }
        }

        private void LoadNavData()
        {
            // A new client and a new handler subscription are made on each call.
            EMYearSegmentChartServiceClient service = DateSegmentChartSL.ServiceUtil.GetServiceClient();
            service.GetShemaDataListCompleted += new EventHandler<GetShemaDataListCompletedEventArgs>(client_GetShemaDataListCompleted);
            service.GetShemaDataListAsync(funid);
        }
        private void client_GetShemaDataListCompleted(object sender, GetShemaDataListCompletedEventArgs e)
        {
            // An error ends the load with a message box, and the list stays empty.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
            }
            else
            {
                if (e.Result == null)
                    return;
                // Each schema becomes one list item, with its caption shown and its SchemaID kept
                // in Tag for the query methods.
                objlist = e.Result;
                foreach (EMYearSegmentChartEntity entity in objlist)
                {
                    ListBoxItem item = new ListBoxItem();
                    item.Content = entity.SchemaCaption;
                    item.Tag = entity.SchemaID;
                    navList.Items.Add(item);
                }
                if (navList.Items.Count > 0)
                {
                    // Setting the index raises navList_SelectionChanged, which also calls
                    // LoadChartData with the selected tag.
                    this.navList.SelectedIndex = 0;
                    SchemaID = (int)(this.navList.SelectedItem as ListBoxItem).Tag;

                    BaseLayoutItem chartItem = null;
                    // Finds the panel named chartPanel in the first group of the layout root, so
                    // its caption can be changed.
                    BaseLayoutItemCollection collection = ((DevExpress.Xpf.Docking.LayoutGroup)(dockManager.LayoutRoot.Items[0])).Items;
                    foreach (BaseLayoutItem item in collection)
                    {
                        if (item.Name == "chartPanel")
                        {
                            chartItem = item;
                        }
                    }
                    if (strShowDataType == "1")
                    {
                        chartItem.Caption = "本年度合同额、到款、收入增加统计图表";
                        SchemaID = -100;
                    }

                    // The first list item whose tag matches the configured data type is selected;
                    // if none matches, the selection stays at index 0.
                    var query = navList.Items.Where(i => (i as ListBoxItem).Tag.ToString() == strShowDataType);
                    var match = query.FirstOrDefault();
                    if (match != null)
                        this.navList.SelectedItem = match;
                    LoadChartData(SchemaID);
                }
            }
        }

        /// <summary>
        /// A range where begin equals end is allowed; only begin greater than end is rejected.
        /// </summary>
        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            if (this.txtBegindate.Value > this.txtenddate.Value)
            {
                MessageBox.Show("开始年不能大于结束年！");
                return;
            }
            DoQuery();
        }

        private void DoQuery()
        {
            // Does nothing while no schema is selected.
            if (this.navList.SelectedIndex == -1)
                return;
            SchemaID = (int)(this.navList.SelectedItem as ListBoxItem).Tag;
            if (strShowDataType == "1")
            {
                SchemaID = -100;
            }
            LoadChartData(SchemaID);
        }

        /// <summary>
        /// Each call makes its own client and subscription; the mode is sent as the combo's index
        /// text, for example "0".
        /// </summary>
        private void LoadChartData(int schemaID)
        {
            EMYearSegmentChartServiceClient service = DateSegmentChartSL.ServiceUtil.GetServiceClient();
            service.GetYearSegmentChartCompleted += new EventHandler<GetYearSegmentChartCompletedEventArgs>(client_GetYearSegmentChartCompleted);
            // Convert.ToInt16 throws OverflowException for values outside the Int16 range.
            int beginYear = Convert.ToInt16(this.txtBegindate.Value);
            int endYear = Convert.ToInt16(this.txtenddate.Value);
            service.GetYearSegmentChartAsync(schemaID, beginYear, endYear, this.cboMode.SelectedIndex.ToString(), funid);
        }

        private void client_GetYearSegmentChartCompleted(object sender, GetYearSegmentChartCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
                return;
            }
            if (e.Result == null)
            {
                MessageBox.Show("获取数据出错！");
                return;
            }
            // The old data source is cleared before the diagram is replaced, then the new points
            // are bound last.
            this.chart.DataSource = null;
            // The diagram is created here first, because SetTitles and SetDiagramProperties cast
            // chart.Diagram to XYDiagram2D.
            this.SetDiagramSeriesTemplate("线");
            this.SetTitles(e.Result);
            this.SetLegend();
            this.SetDiagramProperties();

            // The points are scaled before binding, so the chart only ever shows the converted
            // values.
            if (cbUnitWan.IsChecked == true)
            {
                TransWan(e.Result.PointsData);
            }
            this.chart.DataSource = e.Result.PointsData;
        }

        private void SetDiagramProperties()
        {
            XYDiagram2D diagram = this.chart.Diagram as XYDiagram2D;
            diagram.EnableAxisXNavigation = true;
        }

        private void SetTitles(EMChartEntity dataEntity)
        {
            XYDiagram2D diagram = this.chart.Diagram as XYDiagram2D;
            // New axis objects are made on each load, because the diagram they belong to was just
            // replaced.
            diagram.AxisX = new AxisX2D();
            diagram.AxisX.Title = new AxisTitle();
            diagram.AxisX.Title.Content = dataEntity.XAxisTitle;

            diagram.AxisY = new AxisY2D();
            diagram.AxisY.Title = new AxisTitle();
            diagram.AxisY.Title.Content = dataEntity.YAxisTitle;
        }

        private void SetDiagramSeriesTemplate(String seriesType)
        {
            this.chart.Diagram = new XYDiagram2D();
            // Points are grouped into series by their Name property, and each generated series is
            // built from the template.
            this.chart.Diagram.SeriesDataMember = "Name";
            this.chart.Diagram.SeriesTemplate = this.GetSeriesTemplate(seriesType);
        }

        private void SetLegend()
        {
            DevExpress.Xpf.Charts.Legend legend = new DevExpress.Xpf.Charts.Legend();
            legend.HorizontalPosition = HorizontalPosition.Left;
            legend.Orientation = System.Windows.Controls.Orientation.Horizontal;
            legend.VerticalPosition = VerticalPosition.Top;
            this.chart.Legend = legend;
        }

        /// <summary>
        /// Both the matched case and the default return a LineSeries2D bound to Argument and Value.
        /// </summary>
        private Series GetSeriesTemplate(String seriesType)
        {
            String argumentName = "Argument";
            String valueName = "Value";
            Series seriesTemplate;
            // ToLower has no effect on the CJK case label, so it only matters for Latin input.
            switch (seriesType.ToLower())
            {
                case "线":
                    seriesTemplate = new LineSeries2D();
                    seriesTemplate.ArgumentDataMember = argumentName;
                    seriesTemplate.ValueDataMember = valueName;
                    break;
                default:
                    seriesTemplate = new LineSeries2D();
                    seriesTemplate.ArgumentDataMember = argumentName;
                    seriesTemplate.ValueDataMember = valueName;
                    break;
            }
            // A label is created if the template has none, so the visibility assignment below can
            // be made on it.
            if (seriesTemplate.Label == null)
            {
                seriesTemplate.Label = new SeriesLabel();
            }
            seriesTemplate.Label.Visible = ShowLabel;
            return seriesTemplate;
        }

        /// <summary>
        /// Same steps as DoQuery: re-read the selected tag, apply the -100 override, and reload.
        /// </summary>
        private void cboMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.navList.SelectedIndex == -1)
                return;
            SchemaID = (int)(this.navList.SelectedItem as ListBoxItem).Tag;
            if (strShowDataType == "1")
            {
                SchemaID = -100;
            }
            LoadChartData(SchemaID);
        }

        /// <summary>
        /// Also runs when the schema-list handler sets the selection.
        /// </summary>
        private void navList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.navList.SelectedIndex == -1)
                return;
            SchemaID = (int)(this.navList.SelectedItem as ListBoxItem).Tag;
            if (strShowDataType == "1")
            {
                SchemaID = -100;
            }
            LoadChartData(SchemaID);
        }

        /// <summary>
        /// Divides each numeric value by 10000 in place and formats it with two decimals: "123456"
        /// becomes "12.35". Values that don't parse stay unchanged.
        /// </summary>
        private void TransWan(IEnumerable<EMChartPoint> collection)
        {
            if (collection != null)
            {
                decimal tmp;
                foreach (EMChartPoint point in collection)
                {
                    if (!decimal.TryParse(point.Value, out tmp))
                    {
                        continue;
                    }
                    point.Value = (tmp / 10000).ToString("F2");
                }
            }
        }

        /// <summary>
        /// The checkbox re-queries instead of converting the bound points, because the conversion
        /// overwrites the values.
        /// </summary>
        private void cbUnitWan_Checked(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        /// <summary>
        /// Reloading is the only way back to the original values, since the bound points already
        /// hold scaled strings.
        /// </summary>
        private void cbUnitWan_Unchecked(object sender, RoutedEventArgs e)
        {
            DoQuery();
        }

        private void btn_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.GetPosition(this.chart);
            // A hit on a series point shows its non-animated value in a tooltip placed 10 pixels
            // right of and below the cursor.
            var hit = this.chart.CalcHitInfo(pos);
            if (hit != null && hit.SeriesPoint != null)
            {
                this.ttContent.Text = hit.SeriesPoint.NonAnimatedValue.ToString();

                pointTooltip.HorizontalOffset = pos.X + 10;
                pointTooltip.VerticalOffset = pos.Y + 10;
                pointTooltip.IsOpen = true;
                this.Cursor = System.Windows.Input.Cursors.Hand;
            }
            else
            {
                pointTooltip.IsOpen = false;
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Closes the tooltip if the pointer leaves without a move off the point.
        /// </summary>
        private void chart_MouseLeave(object sender, MouseEventArgs e)
        {
            pointTooltip.IsOpen = false;
        }

        private void cbShowLabel_Checked(object sender, RoutedEventArgs e)
        {
            ShowLabel = true;
            SwitchLabel();
        }

        private void cbShowLabel_Unchecked(object sender, RoutedEventArgs e)
        {
            ShowLabel = false;
            SwitchLabel();
        }

        /// <summary>
        /// Changes label visibility on the series already in the diagram, without reloading any
        /// data.
        /// </summary>
        private void SwitchLabel()
        {
            if (null != this.chart.Diagram)
            {
                foreach (Series series in this.chart.Diagram.Series)
                {
                    series.Label.Visible = ShowLabel;
                }
            }
        }
    }
}

/*
 * A Silverlight page that loads the chart schemas for the menu id held in application resources,
 * lists them, and asks a chart service for chart data each time a schema or a query option
 * changes. Selecting a schema, changing the combo boxes, toggling the checkboxes or clicking
 * search all go through QueryData, which sends the current field values. The reply rebuilds the
 * DevExpress diagram, titles and legend, binds the points to the chart, and binds a DataSet parsed
 * from XML to the grid. Both can be divided by ten thousand first. IsFirstTimeLoad stops the combo
 * boxes from querying while InitData sets their starting selections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Charts;
using DateSegmentChartSL.DateSegService;
using C1.Silverlight.Data;
using System.Windows.Browser;

namespace DateSegmentChartSL
{
    public partial class DateSegmentChartPage : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DateSegmentChartPage()
        {
            // The component must be initialized before the constructor and InitData touch named
            // controls such as the combo boxes and date pickers.
            InitializeComponent();

            SearchGUID = Application.Current.Resources["SearchGUID"].ToString();
            // The default range is the current month: day 1, then one month ahead minus one day
            // gives the month's last day, e.g. day 31 for a 31-day month.
            DateTime defaultDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.StartDate = defaultDate;
            this.EndDate = defaultDate.AddMonths(1).AddDays(-1);

            //注册浏览器全屏切换通知
            Application.Current.Host.Content.FullScreenChanged += new EventHandler(Content_FullScreenChanged);

            //初始化数据
            InitData();
            
        }

        /// <summary>
        /// Taken from the Tag of the selected schema list item; it keeps its last value if the
        /// selection becomes empty.
        /// </summary>
        private int SchemaID;
        /// <summary>
        /// Display text of the selected chart type item, matched against the labels in
        /// GetSeriesTemplate.
        /// </summary>
        private string ChartType;
        private string ViewType;
        /// <summary>
        /// Sent to the service as the contrast flag; it follows the year contrast checkbox.
        /// </summary>
        private bool IsContrast;
        /// <summary>
        /// Read when a series template is built and by SwitchLabel, so labels keep their visibility
        /// across reloads.
        /// </summary>
        private bool ShowLabel = false;
        /// <summary>
        /// Updated only by the date picker handlers and only for non-null selections, so clearing a
        /// picker leaves the previous date in use.
        /// </summary>
        private DateTime StartDate;
        private DateTime EndDate;
        /// <summary>
        /// 数据搜索GUID
        /// </summary>
        private string SearchGUID;
        /// <summary>
        /// 菜单ID
        /// </summary>
        private int GNID;
        /// <summary>
        /// 是否初次加载数据
        /// </summary>
        private bool IsFirstTimeLoad=false;

        #region Data
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //参数
            GNID = Convert.ToInt32(Application.Current.Resources["GNID"]);

            //方案列表接口
            DateSegmentChartServiceClient chartServiceClient = ServiceUtil.GetServiceClient();
            chartServiceClient.GetSegChartSchemasCompleted += new EventHandler<GetSegChartSchemasCompletedEventArgs>(client_GetSegChartSchemasCompleted);
            chartServiceClient.GetSegChartSchemasAsync(GNID);

            // The flag is raised only around these two assignments. If the combo box change
            // handlers run during them, they store ChartType and ViewType but do not query. The
            // first query comes from the schema list selection in the schema callback instead.
            IsFirstTimeLoad = true;
            this.cboChartType.SelectedIndex = 0;
            this.cboViewType.SelectedIndex = 1;
            IsFirstTimeLoad = false;
            // The date pickers are set after the flag is cleared; their handlers only copy the
            // dates into fields and never query.
            this.dpStartDate.SelectedDate = StartDate;
            this.dpEndDate.SelectedDate = EndDate;
            
        }

        /// <summary>
        /// 方案列表接口结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void client_GetSegChartSchemasCompleted(object sender, GetSegChartSchemasCompletedEventArgs e)
        {
            // On a service error the method stops without closing the page and without filling the
            // list.
            if (e.Error != null)
            {
                MessageBox.Show("获取数据出错！");
                return;
            }
            // A null or empty schema set shows a message and then closes the host window through
            // script.
            if (e.Result == null || e.Result.Count == 0)
            {
                MessageBox.Show("没有找到配置方案！");
                ClosePage();
            }
            else
            {
                foreach (KeyValuePair<int, string> item in e.Result)
                {
                    ListBoxItem itemSchema = new ListBoxItem();
                    itemSchema.Content = item.Value;
                    itemSchema.Tag = item.Key;
                    this.SchemaList.Items.Add(itemSchema);
                }
                if (this.SchemaList.Items.Count > 0)
                {
                    // Selecting the first schema raises SchemaList_SelectionChanged, which issues
                    // the first data query.
                    this.SchemaList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        private void ClosePage()
        {
            // Looks up a script function named CloseWin on the browser window and invokes it.
            var obj = HtmlPage.Window.GetProperty("CloseWin") as ScriptObject;
            obj.InvokeSelf();
        }

        /// <summary>
        /// 数据获取接口结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void client_GetChartDataCompleted(object sender, GetChartDataCompletedEventArgs e)
        {
            // Any error, or a reply without a chart entity, shows a message and leaves the current
            // chart and grid unchanged.
            if (e.Error != null || e.Result.ChartEntity == null)
            {
                MessageBox.Show("获取数据出错！");
                return;
            }

            //设定series
            SetDiagramSeriesTemplate(ChartType);

            //设定标题显示
            SetTitles(e.Result.ChartEntity);

            //设定图注标示
            SetLegend();

            //设定diagram属性
            SetDiagramProperties();

            //单位换算
            if (cbUnitWan.IsChecked==true)
            {
                // Conversion happens before the points are bound, so the chart shows the converted
                // values.
                this.TransWan(e.Result.ChartEntity.PointsData);
            }

            //设定chart数据源
            chart.DataSource = e.Result.ChartEntity.PointsData;

            DataSet datas = new DataSet();
            try
            {
                // The grid data comes as XML; a parse failure, or a DataSet with no tables at
                // index 0, lands in the catch and shows the exception message while the chart
                // keeps its new data.
                datas.ReadXmlFromString(e.Result.DataSetXml);

                //单位换算
                if (cbUnitWan.IsChecked == true)
                {
                    this.TransWan(datas);
                }

                datagrid.ItemsSource = datas.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 设定diagram属性
        /// </summary>
        private void SetDiagramProperties()
        {
            XYDiagram2D diagram = chart.Diagram as XYDiagram2D;

            diagram.EnableAxisXNavigation = true;
        }

        /// <summary>
        /// 设定图表标题及X,Y轴标题
        /// </summary>
        /// <param name="dataEntity"></param>
        private void SetTitles(EMChartEntity dataEntity)
        {
            // Old titles are cleared first because this runs on every reply and would otherwise
            // stack duplicate titles.
            chart.Titles.Clear();
            TitleCollection titles = chart.Titles;
            //标题部分
            Title title = new Title
            {
                Content = dataEntity.ChartTitle,
                Dock = DevExpress.Xpf.Core.Dock.Top,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };
            titles.Add(title);
            //X,Y轴设置
            XYDiagram2D diagram = chart.Diagram as XYDiagram2D;
            // New axes are created each time because the diagram itself was just replaced.
            diagram.AxisX = new AxisX2D();
            diagram.AxisX.Title = new AxisTitle { Content = dataEntity.XAxisTitle };
            diagram.AxisY = new AxisY2D();
            diagram.AxisY.Title = new AxisTitle { Content = dataEntity.YAxisTitle};
        }

        private void SetDiagramSeriesTemplate(string seriesType)
        {
            chart.Diagram = new XYDiagram2D();
            // The diagram builds one series per distinct Name value in the bound points, each
            // copied from the template.
            chart.Diagram.SeriesDataMember = "Name";
            chart.Diagram.SeriesTemplate =
               GetSeriesTemplate(seriesType);
        }

        private void SetLegend()
        {
            Legend legend = new Legend();
            legend.HorizontalPosition = HorizontalPosition.Center;
            legend.Orientation = System.Windows.Controls.Orientation.Vertical;
            legend.VerticalPosition = VerticalPosition.BottomOutside;
            chart.Legend = legend;
        }

        Series GetSeriesTemplate(string seriesType)
        {
            string ArgumentDataMember = "Argument";
            string ValueDataMember = "Value";

            Series series;
            // The first label yields side-by-side bars and the second a line series; any other
            // text falls back to bars.
            switch (seriesType.ToLower())
            {
                case "柱状图":
                    series = new BarSideBySideSeries2D()
                    {
                        ArgumentDataMember = ArgumentDataMember,
                        ValueDataMember = ValueDataMember
                    };
                    break;
                case "折线图":
                    series = new LineSeries2D()
                    {
                        ArgumentDataMember = ArgumentDataMember,
                        ValueDataMember = ValueDataMember
                    };
                    break;
                default:
                    series = new BarSideBySideSeries2D()
                    {
                        ArgumentDataMember = ArgumentDataMember,
                        ValueDataMember = ValueDataMember
                    };
                    break;
            }

            
            //显示label
            if (series.Label == null)
            {
                series.Label = new SeriesLabel();
                series.Label.Visible = ShowLabel;
            }
            return series;
        }

        #endregion

        #region 事件处理区
        /// <summary>
        /// 方案列表选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SchemaList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem itemSchema = (sender as ListBox).SelectedItem as ListBoxItem;
            if (itemSchema != null)
            {
                // The Tag holds the schema key stored when the list was filled.
                SchemaID = Convert.ToInt32(itemSchema.Tag);
            }
            // The query is sent even when nothing is selected, using the previous SchemaID.
            QueryData();
        }

        private void QueryData()
        {
            DateSegmentChartServiceClient chartServiceClient = ServiceUtil.GetServiceClient();
            //获取chart数据
            chartServiceClient.GetChartDataAsync(SchemaID, SearchGUID, ViewType, IsContrast, StartDate.ToString(), EndDate.ToString());
            chartServiceClient.GetChartDataCompleted += new EventHandler<GetChartDataCompletedEventArgs>(client_GetChartDataCompleted);
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            DateTime? start= this.dpStartDate.SelectedDate;
            DateTime? end=  this.dpEndDate.SelectedDate;
            // Comparing nullable dates gives false when either picker is empty, so the query then
            // goes ahead with the last stored dates.
            if (start > end)
            {
                MessageBox.Show("开始日期应小于结束日期！");
                return;
            }
            else
            {
                // The query reads StartDate and EndDate, which the picker handlers already
                // updated; this click only adds the order check.
                QueryData();
            }
        }

        private void cbUnitWan_Checked(object sender, RoutedEventArgs e)
        {
            // Both checkbox states re-query, because the division by ten thousand is applied only
            // to freshly returned data.
            QueryData();
        }

        private void cbUnitWan_Unchecked(object sender, RoutedEventArgs e)
        {
            QueryData();
        }

        private void cboChartType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem itemSchema = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (itemSchema != null)
            {
                ChartType = itemSchema.Content.ToString();
            }

            // Outside the initial setup, each chart type change re-queries, so the diagram is
            // rebuilt with the new series template.
            if (!IsFirstTimeLoad)
            {
                QueryData();
            }
        }

        private void cboViewType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem itemSchema = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (itemSchema != null)
            {
                ViewType = itemSchema.Content.ToString();
            }
            if (!IsFirstTimeLoad)
            {
                QueryData();
            }
        }

        private void cbYearContrast_Checked(object sender, RoutedEventArgs e)
        {
            // The flag is set before querying so the request carries the new contrast value.
            IsContrast = true;
            QueryData();
        }

        private void cbYearContrast_Unchecked(object sender, RoutedEventArgs e)
        {
            IsContrast = false;
            QueryData();
        }

        private void dpStartDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime? date = (sender as DatePicker).SelectedDate;
            if (date != null)
            {
                this.StartDate = date.Value;
            }
        }

        private void dpEndDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime? date = (sender as DatePicker).SelectedDate;
            if (date != null)
            {
                this.EndDate = date.Value;
            }
        }
        #endregion

        /// <summary>
        /// 将数据按万元转换
        /// </summary>
        /// <param name="collection"></param>
        private void TransWan(ObservableCollection<EMChartPoint> collection)
        {
            if (collection != null)
            {
                // Values that fail decimal parsing are left as they are. For example "123456"
                // becomes 12.3456 and is stored as "12.35".
                foreach (EMChartPoint ep in collection)
                {
                    decimal value;
                    if (!decimal.TryParse(ep.Value, out value))
                    {
                        continue;
                    }

                    ep.Value = (value / 10000).ToString("F2");
                }
            }
        }

        /// <summary>
        /// 将数据按万元转换
        /// </summary>
        /// <param name="ds"></param>
        private void TransWan(DataSet ds)
        {
            // Only the second column of the first table is converted; null, DBNull and unparsable
            // cells are skipped.
            if (ds != null && ds.Tables.Count>0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr[1]==null || dr[1]==DBNull.Value)
                    {
                        continue;
                    }

                    decimal value;
                    if (!decimal.TryParse(dr[1].ToString(), out value))
                    {
                        continue;
                    }

                    // The cell receives a two-decimal string, e.g. 25000 becomes "2.50".
                    dr[1] = (value / 10000).ToString("F2");
                }
            }
        }

        /// <summary>
        /// 点击进入全屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_FullScreen_Click(object sender, RoutedEventArgs e)
        {
            var content = Application.Current.Host.Content;
            // Toggling the host's full screen state raises FullScreenChanged, where the button
            // text is updated.
            content.IsFullScreen = !content.IsFullScreen;
        }

        /// <summary>
        /// This runs on every full screen change, including when full screen ends some other way,
        /// so the button text always follows the host state.
        /// </summary>
        void Content_FullScreenChanged(object sender, EventArgs e)
        {
            var content = Application.Current.Host.Content;

            //判断是否要退出全屏
            if (content.IsFullScreen)
            {
                this.btnFullScreen.Content = "退出全屏";
            }
            else
            {
                this.btnFullScreen.Content = "全屏显示";
            }
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = e.GetPosition(chart);
            // Hit testing finds which series point, if any, lies under the pointer.
            ChartHitInfo chInfo = chart.CalcHitInfo(pt);

            if (chInfo != null&& chInfo.SeriesPoint!=null)
            {
                // The tooltip shows the point's non-animated value and sits 10 pixels right of and
                // below the pointer.
                this.ttContent.Text = chInfo.SeriesPoint.NonAnimatedValue.ToString();
                pointTooltip.HorizontalOffset = pt.X + 10;
                pointTooltip.VerticalOffset = pt.Y + 10;
                pointTooltip.IsOpen = true;
                this.Cursor = Cursors.Hand;
            }
            else
            {
                // Away from any point the tooltip hides and the cursor returns to an arrow.
                pointTooltip.IsOpen = false;
                this.Cursor = Cursors.Arrow;
            }
        }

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
        /// 控制label显示隐藏
        /// </summary>
        private void SwitchLabel()
        {
            // Before the first reply there may be no diagram, so the loop is skipped; labels on
            // existing series are switched without re-querying.
            if (null != chart.Diagram)
            {
                foreach (Series series in chart.Diagram.Series)
                {
                    series.Label.Visible = ShowLabel;
                }
            }
        }
 
    }
}

/*
 * Lets the user pick the X column, numeric Y column and chart type for charting the current grid
 * data. On the first request it loads the data the same way as the chart page, from the session
 * DataXml node or else the grid-data service. It then fills the X list with every column and the Y
 * list with numeric ones, captioned from the cached view-field configuration, and adds the chart
 * type choices. When a SchemaID is passed, a saved preset preselects the lists, and Button1 writes
 * the chosen items back to that schema. Text fields are translated on every request.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;


public partial class MinoLix_displayChart : EMSessionPage
{
    /// <summary>
    /// 链接Server端
    /// </summary>
    AccessROServer link = new AccessROServer();

    #region 变量定义[多语言]
    /// <summary>
    /// 多语言变量定义[标题]
    /// </summary>
    public string StrTitle = "显示图表";
    /// <summary>
    /// 多语言变量定义[横坐标]
    /// </summary>
    public string XCoor = "横坐标";
    /// <summary>
    /// 多语言变量定义[纵坐标]
    /// </summary>
    public string YCoor = "纵坐标";
    /// <summary>
    /// 多语言变量定义[统计方式]
    /// </summary>
    public string StaWay = "统计方式";
    /// <summary>
    /// 多语言变量定义[无]
    /// </summary>
    public string StaWayValue1 = "无";
    /// <summary>
    /// 多语言变量定义[统计方式数目值]
    /// </summary>
    public string StaWayValue2 = "统计数目";
    /// <summary>
    /// 多语言变量定义[统计方式求和值]
    /// </summary>
    public string StaWayValue3 = "求和统计";
    /// <summary>
    /// 多语言变量定义[统计方式最小值]
    /// </summary>
    public string StaWayValue4 = "最小值";
    /// <summary>
    /// 多语言变量定义[统计方式最大值]
    /// </summary>
    public string StaWayValue5 = "最大值";
    /// <summary>
    /// 多语言变量定义[统计方式平均值]
    /// </summary>
    public string StaWayValue6 = "平均值";
    /// <summary>
    /// 多语言变量定义[图表类型]
    /// </summary>
    public string s_ChartType = "图表类型";
    /// <summary>
    /// 多语言变量定义[图表类型纵向直方图]
    /// </summary>
    public string chartTypeValue1 = "纵向直方图";
    /// <summary>
    /// 多语言变量定义[图表类型横向直方图]
    /// </summary>
    public string chartTypeValue2 = "横向直方图";
    /// <summary>
    /// 多语言变量定义[图表类型折线图]
    /// </summary>
    public string chartTypeValue3 = "折线图";
    /// <summary>
    /// 多语言变量定义[图表类型区域图]
    /// </summary>
    public string chartTypeValue4 = "区域图";
    /// <summary>
    /// 多语言变量定义[图表类型饼状图]
    /// </summary>
    public string chartTypeValue5 = "饼状图";
    /// <summary>
    /// 多语言变量定义[导出网页]
    /// </summary>
    public string exportPictureText = "导出网页";
    /// <summary>
    /// 多语言变量定义[正在加载数据，请稍等]
    /// </summary>
    public string StrWaitFor = "正在加载数据,请稍等...";
    /// <summary>
    /// 多语言变量定义[没有数值型字段，图表不能正常显示]
    /// </summary>
    public string prompt1 = "没有数值型字段,图表不能正常显示";

    #endregion

    /// <summary>
    /// 显示图表高度
    /// </summary>
    public int Height = 500;
    /// <summary>
    /// 执行操作类型
    /// </summary>
    public string OperatorFlag;

    /// <summary>
    /// 页面传递过来的SchemaID
    /// </summary>
    private string schemaID;

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The page GUID is copied into a hidden field, making it available in the rendered page.
        this.GUIDHidd.Value = this.GUID;

        schemaID = this.XmlParam.GetParamValue("SchemaID");//连接自定义统计分析视图过来的

        // The save button is hidden only when NoSaveBtn is exactly the lowercase string true.
        if (this.XmlParam.GetParamValue("NoSaveBtn") == "true")
        {
            this.Button1.Visible = false;
        }

        // Example: a page height of 700 gives a chart height of 650, replacing the default of 500.
        Height = this.PageHeight - 50;
        #region 初始化数据及加工
        DataSet ds = new DataSet();
        //如果直接读取GridData,
        System.Xml.XmlDocument _sessionXml = base.SessionXml;
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(_sessionXml, "DataXml").Count > 0)
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MinoLix.Util.Xml.XmlOperator.GetNodeList(_sessionXml, "DataXml").Item(0).InnerXml);
        }
        else
        {
            string gridData;
            string returnMsg;
            link.CreateGUID().GetGridData(GUID,"", out gridData, out returnMsg);
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(gridData);
        }

        string _classColumnsName;
        string temStr;
        link.GetGroupSummaryService().GetGroupMethodForCode(GUID, out _classColumnsName, out temStr);//取得分组设置的列
        DataSet dt_classColumnsName = OperateDataSet.ToDataSet(_classColumnsName);
        #endregion

        #region 实例化缓存服务
        EMDataCache.EMClientDataCache md = new EMDataCache.EMClientDataCache();
        md.DataCacheContainer = Application;
        #endregion

        #region 赋值
        //取得列的多语言设置
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> es = md.SysBaseViewFindConfig;//缓存名
        // The cached SysBaseViewFindConfig entities become a DataSet so captions can be looked up
        // with DataTable.Select.
        DataSet dsouce = es.ToDataSet();
        // Lists are filled only on the first request, so a postback from Button1 does not add the
        // items a second time.
        if (!IsPostBack)
        {

            //显示列名
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                ListItem item = new ListItem();
                // The row for this view and column supplies the caption from the column named by
                // the current Language; with no such row the raw column name is shown.
                DataRow[] dtRow = dsouce.Tables[0].Select("视图名称='" + EMModuleInfo.ViewName + "' and 字段名称='" + ds.Tables[0].Columns[i].ColumnName + "'");
                if (dtRow.Length > 0)
                {
                    item.Text = dtRow[0][Language].ToString();
                }
                else
                {
                    item.Text = ds.Tables[0].Columns[i].ColumnName;
                }
                // Value keeps the real column name while Text may be a translated caption.
                item.Value = ds.Tables[0].Columns[i].ColumnName;
                ((System.Web.UI.HtmlControls.HtmlSelect)form1.FindControl("XAxis"))
                    .Items.Add(item);

                // Only these type names qualify for the Y axis: a Decimal column Amount appears in
                // both lists, a String column Name only in the X list.
                if (ds.Tables[0].Columns[i].DataType.Name == "Int32"
                    || ds.Tables[0].Columns[i].DataType.Name == "Int64"
                    || ds.Tables[0].Columns[i].DataType.Name == "Int16"
                    || ds.Tables[0].Columns[i].DataType.Name == "Double"
                    || ds.Tables[0].Columns[i].DataType.Name == "Float"
                    || ds.Tables[0].Columns[i].DataType.Name == "Decimal")
                {
                    ListItem _tItem = new ListItem();
                    _tItem.Text = item.Text;
                    _tItem.Value = item.Value;
                    ((System.Web.UI.HtmlControls.HtmlSelect)form1.FindControl("YAxis"))
                        .Items.Add(_tItem);
                }
            }//end for
            // With no numeric column the page alerts and calls closePage when it starts.
            if (this.YAxis.Items.Count <= 0)
            {
                ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "alert('没有数值型字段，不能输出');closePage();", true);
            }

            // Types 1, 3, 4 and 5 are offered; the chart page treats 5 as pie and all others as XY
            // charts.
            ListItem item0;
            item0 = new ListItem();
            // These texts are read before InitializationLanguage runs at the end of Page_Load, so
            // the items carry the field values as they stand at this point.
            item0.Text = this.chartTypeValue1;
            item0.Value = "1";
            this.chartType.Items.Add(item0);

            item0 = new ListItem();
            item0.Text = this.chartTypeValue3;
            item0.Value = "3";
            this.chartType.Items.Add(item0);

            item0 = new ListItem();
            item0.Text = this.chartTypeValue4;
            item0.Value = "4";
            this.chartType.Items.Add(item0);

            item0 = new ListItem();
            item0.Text = this.chartTypeValue5;
            item0.Value = "5";
            this.chartType.Items.Add(item0);

            // A non-empty SchemaID loads the saved preset into the lists.
            if (schemaID != "")//连接统计分析自定义视图
            {
                InitSelects();
            }
        }
        #endregion
        // Runs on every request, after the lists are filled, so the public text fields are
        // translated on postbacks as well.
        this.InitializationLanguage();

    }

    /// <summary>
    /// 页面多语言
    /// </summary>
    protected void InitializationLanguage()
    {
        // Each call passes the same field as both ref arguments, so it carries whatever
        // GetEMLanguageRef leaves there and keeps the default text if nothing is assigned.
        this.GetEMLanguageRef(1021, ref this.StrTitle, ref StrTitle);//标题
        this.GetEMLanguageRef(1135, ref this.XCoor, ref XCoor);
        this.GetEMLanguageRef(1137, ref this.YCoor, ref YCoor);
        this.GetEMLanguageRef(1138, ref this.StaWay, ref StaWay);
        this.GetEMLanguageRef(1140, ref this.StaWayValue1, ref StaWayValue1);
        this.GetEMLanguageRef(1141, ref this.StaWayValue2, ref StaWayValue2);
        this.GetEMLanguageRef(1149, ref this.StaWayValue3, ref StaWayValue3);
        this.GetEMLanguageRef(299, ref this.StaWayValue4, ref StaWayValue4);
        this.GetEMLanguageRef(298, ref this.StaWayValue5, ref StaWayValue5);
        this.GetEMLanguageRef(300, ref this.StaWayValue6, ref StaWayValue6);
        this.GetEMLanguageRef(1142, ref this.s_ChartType, ref s_ChartType);
        this.GetEMLanguageRef(1144, ref this.chartTypeValue1, ref chartTypeValue1);
        this.GetEMLanguageRef(1145, ref this.chartTypeValue2, ref chartTypeValue2);
        this.GetEMLanguageRef(1146, ref this.chartTypeValue3, ref chartTypeValue3);
        this.GetEMLanguageRef(1147, ref this.chartTypeValue4, ref chartTypeValue4);
        this.GetEMLanguageRef(1148, ref this.chartTypeValue5, ref chartTypeValue5);
        this.GetEMLanguageRef(1001, ref this.exportPictureText, ref exportPictureText);
        this.GetEMLanguageRef(101002, ref this.StrWaitFor, ref StrWaitFor);
        this.GetEMLanguageRef(104501, ref this.prompt1, ref prompt1);
    }

    /// <summary>
    /// 统计数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The display texts of the selected items, not their column names or type codes, are saved
        // under schemaID.
        string XColumn = XAxis.Items[XAxis.SelectedIndex].Text;
        string YColumn = YAxis.Items[YAxis.SelectedIndex].Text;
        string chart = chartType.Items[chartType.SelectedIndex].Text;
        string returnMsg;
        link.GetGroupSummaryService().UpdateGroupSummaryChart(schemaID, XColumn,YColumn,chart, out returnMsg);
    }

    /// <summary>
    /// 从数据库中检索数据显示在XY轴和图表类型Select框中
    /// </summary>
    protected void InitSelects()
    {
        string getGroupMethodForCodeRe;//返回值
        string returnMsg;

        // The preset is looked up by schemaID, unlike Page_Load, which queries grouping by GUID.
        link.GetGroupSummaryService().GetGroupMethodForCode(schemaID, out getGroupMethodForCodeRe, out returnMsg);

        DataSet dt_GroupMethodForCode = new DataSet();
        dt_GroupMethodForCode.LoadFromXML(getGroupMethodForCodeRe);//加载视图数据

        // A preset with no rows leaves the lists as filled.
        if (dt_GroupMethodForCode.IsEmptyRows())
        {
            return;
        }

        // Only the first preset row is used; X and Y are matched by item value, that is by column
        // name.
        this.XAxis.Value = dt_GroupMethodForCode.Tables[0].Rows[0]["X轴数据字段"].ToString();
        this.YAxis.Value = dt_GroupMethodForCode.Tables[0].Rows[0]["Y轴数据字段"].ToString();
        string _chartType = dt_GroupMethodForCode.Tables[0].Rows[0]["图形类型"].ToString();
        // The stored chart type name maps to its code, e.g. 折线图 becomes 3; an unmatched name
        // leaves the type list unchanged.
        if (_chartType == "纵向直方图")
        {
            this.chartType.Value = "1";
        }
        if (_chartType == "横向直方图")
        {
            this.chartType.Value = "2";
        }
        if (_chartType == "折线图")
        {
            this.chartType.Value = "3";
        }
        if (_chartType == "区域图")
        {
            this.chartType.Value = "4";
        }
        if (_chartType == "饼状图")
        {
            this.chartType.Value = "5";
        }

    }
}

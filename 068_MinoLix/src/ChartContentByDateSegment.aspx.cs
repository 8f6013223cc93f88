/*
 * Builds a date-segment statistics grid from a saved chart scheme. On the first load it reads the
 * page size and scheme ID from the request parameters, sets the date range to the whole current
 * year, and loads the scheme into hidden fields. If the scheme or its detail rows are missing, it
 * alerts the user and closes the window. On postback it relies on those hidden fields. It copies
 * the search condition under a new GUID, fetches the grid data and runs a DataSetDateStatistic
 * with one StatisticItem per detail row. The result is bound to GridData, and any exception is
 * only logged.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Xml;
using DevExpress.XtraCharts;
using MilaVan;
using MinoLix.Util.Xml;

/// <summary>
/// 这里写的是时间段统计报表
/// </summary>
public partial class WebPage_DataStatisticor_ChartContentByDateSegment : EMSessionPage
{
    /// <summary>
    /// Set only on the first load from the Height and Width parameters; on a postback they keep
    /// their default of zero.
    /// </summary>
    public int Height;
    public int Width;
    //在这里操作统计相关的类，需要统计报表相关的各种Dao操作。
    private DateSegmentChartDAO chartDao;
    /// <summary>
    /// Detail rows of the scheme, one per statistic column; re-read on every request because a new
    /// page instance serves each request.
    /// </summary>
    private DataSet configDetail;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        try
        {
            if (!Page.IsPostBack)
            {
                #region 整合参数列表

                this.txtGUID.Value = GUID;
                this.txtFunId.Value = EMModuleInfo.FunCode.ToString();
                this.txtSchemaID.Value = XmlParam.GetParamValue("SchemaID");
                this.Height = int.Parse(XmlParam.GetParamValue("Height"));
                this.Width = int.Parse(XmlParam.GetParamValue("Width"));
                // The grid's scroll height is the page height minus fixed chrome. For example,
                // Height 600 gives 600 - 10 - 31 - 144 = 415.
                this.GridData.Settings.VerticalScrollableHeight = this.Height - 10 - 31 - 144;//网格高度
                this.GridData.Width = (Unit)(this.Width - 10);//网格宽度

                // The default range covers the whole current year, from its first to its last day,
                // as year-MM-dd text; DateTime.Parse reads it back on postback.
                this.txtbegindate.Value = DateTime.Now.Year + "-01-" + "01";
                this.txtenddate.Value = DateTime.Now.Year + "-12-" + "31";

                #endregion

                #region 加载配置方案

                chartDao = new DateSegmentChartDAO();
                // int.Parse throws on a non-numeric SchemaID; the outer catch then logs the error
                // and the page renders without data.
                var dsSchema = chartDao.GetDateSegmentChartConfig(int.Parse(txtSchemaID.Value));
                configDetail = chartDao.GetDateSegmentChartDetail(int.Parse(txtSchemaID.Value));
                //删除了配置方案，弹出窗口返回主页面。
                if(dsSchema.IsEmptyRows() || configDetail.IsEmptyRows())
                {
                    Response.Write(string.Format("<script>alert('未找到{0}的配置方案或方案未配置明细！');CloseWin();</script>", txtSchemaID.Value));
                    return;
                }
 
                var dr = dsSchema.Tables[0].Rows[0];
                // Overwrites the FunCode value set above with the scheme's GNID.
                txtFunId.Value = dr.EMGet<string>("GNID");
                txtSchemaTitle.Value = dr.EMGet<string>("SchemaTitle");
                txtSearchField.Value = dr.EMGet<string>("SearchField");
                txtXAxisName.Value = dr.EMGet<string>("XAxisName");
                txtYAxisName.Value = dr.EMGet<string>("YAxisName");

                #endregion
            }
            else
            {
                // The postback path depends on the hidden fields filled on the first load:
                // txtSchemaID, txtSearchField, txtbegindate and txtenddate.
                chartDao = new DateSegmentChartDAO();
                configDetail = chartDao.GetDateSegmentChartDetail(int.Parse(txtSchemaID.Value));
                var clientService= new MinoLix.EMDBDControl.EMDBOperateDController();
                var xmlConditionDoc = new XmlDocument();
                #region 处理 过滤条件

                //获取过滤条件的 Guid
                string xmlConditionGuid = txtGUID.Value;
                string xmlConditionBizGuid;
                string xmlConditionDesc;
                //根据Guid生成新的过虑条件Guid
                new MinoLix.CommonService.CalnoTro().GetSearchCondition(xmlConditionGuid, out xmlConditionBizGuid, out xmlConditionDesc);
                // With no business condition GUID, the original txtGUID value is used unchanged
                // for the query.
                if (!string.IsNullOrEmpty(xmlConditionBizGuid))
                {

                    //获取查询条件。
                    xmlConditionDoc = MinoLix.Util.Xml.XmlOperator.Load(xmlConditionBizGuid);
                    //用于统计方案行级控制时的过滤语法
                    MinoLix.Util.Xml.XmlOperator.ModifyNodeText(xmlConditionDoc, "SearchFieldItem",
                        "*");
                    // Saves the modified condition XML under a fresh GUID and stores it in
                    // txtGUID, so later postbacks start from the copy.
                    var dbInsert = new MinoLix.EMGeneral.DBInsert();
                    var XMLConditionVID = Guid.NewGuid();
                    xmlConditionGuid = XMLConditionVID.ToString();
                    dbInsert.SaveSearchConditionXml(xmlConditionGuid, xmlConditionDoc.InnerXml);
                    txtGUID.Value = xmlConditionGuid;
                }

                #endregion

                int n;
                string dsXml;
                string EMSearch;
                string fieldDesc;

                // When getGridData reports failure, nothing is bound and the grid stays as
                // rendered.
                var passed = clientService.getGridData(xmlConditionGuid, -100, out n, out EMSearch, out dsXml,
                            out fieldDesc);
                //查询到数据后，构造出时间段统计类
                if(passed)
                {
                    var dsSource = DSXmlConvertor.GetDSFromXml(dsXml);
                    // The period comes from sel_Mode through GetDsTimeType, and the grouping
                    // column from the scheme's SearchField.
                    var dateStatistic = new DataSetDateStatistic(dsSource, GetDsTimeType(), this.txtSearchField.Value, DateTime.Parse(txtbegindate.Value), DateTime.Parse(txtenddate.Value));
                    foreach (DataRow dataRow in configDetail.Tables[0].Rows)
                    {
                        var item = new StatisticItem();
                        item.ColumnName = dataRow.EMGet<string>("StatFieldName");
                        // Enum.Parse is case-sensitive and throws if StatOperation is not a
                        // StatisticOperation member name; that exception is caught and logged.
                        item.Operator =
                            (StatisticOperation) Enum.Parse(typeof (StatisticOperation),
                                                            dataRow.EMGet<string>("StatOperation"));
                        item.OutputColName = dataRow.EMGet<string>("StatOutputFieldName");
                        dateStatistic.StatisticItems.Add(item);
                    }
                    dateStatistic.Execute();
                    //绑定数据到DevExpress的网格控件。
                    var dataView = new DataView(dateStatistic.OutputDataSet.Tables[0]);
                    // An int.MaxValue page size puts every result row on a single page.
                    GridData.SettingsPager.PageSize = int.MaxValue;
                    GridData.DataSource = dataView;
                    GridData.DataBind();
                }
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }

    }

    /// <summary>
    /// 根据查询下拉框返回一个图表枚举
    /// </summary>
    /// <returns></returns>
    private ViewType GetChartType()
    {
        // Maps the chart selector's text to a chart type; any other value falls back to Line.
        switch(this.sel_ChartType.Value)
        {
            case "线":
                return ViewType.Line;
            case "柱":
                return ViewType.Bar;
            case "饼":
                return ViewType.Pie;
        }
        return ViewType.Line;
    }

    private DateStasticType GetDsTimeType()
    {
        // Maps the mode selector's text to a period; any unmatched value falls back to Month.
        switch (this.sel_Mode.Value)
        {
            case "月":
                return DateStasticType.Month;
            case "年":
                return DateStasticType.Year;
            case "季":
                return DateStasticType.Quarter;
        }
        return DateStasticType.Month;
    }

  
}

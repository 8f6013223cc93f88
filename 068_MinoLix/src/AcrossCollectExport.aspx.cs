/*
 * Builds a cross-summary pivot table from collected data on the server and sends it straight back
 * as a downloadable file. Page_Load reads the X and Y field lists, the calculated field, the
 * export format and the summary type from XmlParam, and loads the caption table. SetPiovtStyle
 * then fetches the data for this page's GUID, binds it and adds the pivot fields, and Export
 * writes the pivot grid through ASPxPivotGridExporter1. The caption table must be loaded before
 * SetPiovtStyle runs, because every field caption is looked up in it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.Web.ASPxPivotGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using System.IO;
using EMOperateDataSet=MinoLix.OperateDataSet.OperateDataSet;
public partial class WebPage_AcrossCollect_AcrossCollectExport : EMSessionNotCheckUserPage
{
    //交叉统计计算的字段状态
    public static string[] countFieldStateArray = new string[]{"", "Count","Sum","Average","Max","Min","Stdev","Stdevp","Var","Varp"};

    /// <summary>
    /// Caption rows filtered by view name and field name. The column named by Language holds the
    /// text for the current UI language; GetCaption reads it.
    /// </summary>
    private DataSet LanguageDS;  //多语言资源
    public int Width;
    public int Height;

    /// <summary>
    /// Comma-separated field names; each entry becomes one column-area field, in list order.
    /// </summary>
    private string x_axisFieldList;         //x轴字段列表
    /// <summary>
    /// Comma-separated field names; each entry becomes one row-area field.
    /// </summary>
    private string y_axisFieldList;         //y轴字段列表
    private string countFieldName;          //统计字段
    /// <summary>
    /// 0 gives xls, 1 rtf, 2 text and 3 html; any other value matches no case in Export, so the
    /// response has an empty content type and no bytes.
    /// </summary>
    private int ExportFormatType;           //获取汇总结果制表格式 
    /// <summary>
    /// Read from the "CollentType" parameter and matched against the case labels in AddCountField.
    /// </summary>
    private string CollectType;             //获取按什么方式进行汇总
    /// <summary>
    /// 在数据绑定之前进行运算
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        x_axisFieldList = XmlParam.GetParamValue("X");
        y_axisFieldList = XmlParam.GetParamValue("Y");
        countFieldName = XmlParam.GetParamValue("countField");
        // int.Parse throws if the parameter value is not an integer, so the page stops before any
        // data is fetched.
        ExportFormatType = int.Parse(XmlParam.GetParamValue("ExportFormatType"));
        CollectType = XmlParam.GetParamValue("CollentType");
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = this.Application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewFindConfig = dataCache.SysBaseViewFindConfig;   //多语言的查询条件
        // Must be filled before SetPiovtStyle, since GetCaption queries this DataSet for every
        // field it adds.
        LanguageDS = baseViewFindConfig.ToDataSet();
        SetPiovtStyle();//设置交叉表的样式
        Export();
    }
    #region 获取交叉统计相关数据并生成交叉表
    /// <summary>
    /// 设置交叉表的样式
    /// </summary>
    private void SetPiovtStyle()
    { 
        AccessROServer link =new AccessROServer();
        DataSet historyData = new DataSet();
        string getData, warnMsg;
        //从服务端获取汇总信息
        bool isSucceed = link.GetGridAndRelation().GetCollectData(GUID, out getData, out warnMsg);
        // On failure no fields are added, but Page_Load still calls Export on the unconfigured
        // grid.
        if (isSucceed)
        {
            historyData = EMOperateDataSet.ToDataSet(getData);
            ASPxPivotGrid1.DataSource = historyData;
            ASPxPivotGrid1.DataBind();
            // The configured fields replace any fields the grid already had after binding.
            this.ASPxPivotGrid1.Fields.Clear();

            // X fields head the columns and Y fields head the rows, so each cell crosses one X
            // value with one Y value.
            AddField(x_axisFieldList, PivotArea.ColumnArea);//增加横字段
            AddField(y_axisFieldList, PivotArea.RowArea);//增加纵字段
            AddCountField();//增加统计字段
        }
    }
    /// <summary>
    /// 增加统计字段到交叉表的数据区域
    /// </summary>
    private void AddCountField()
    {
        PivotGridField field = new PivotGridField();
        field.Area = PivotArea.DataArea;
        field.FieldName = countFieldName;
        string capName = GetCaption(countFieldName);
        // For example, "Sum" on a field captioned Amount gives SummaryType Sum and caption
        // "Amount(sum)". A value that matches no case leaves SummaryType and Caption at the
        // control's defaults.
        switch (CollectType)
        {
            case "Average":
                field.SummaryType = PivotSummaryType.Average;
                field.Caption = capName + "(avg)";
                break;
            case "Count":
                field.SummaryType = PivotSummaryType.Count;
                field.Caption = capName + "(count)";
                break;
            case "Max":
                field.SummaryType = PivotSummaryType.Max;
                field.Caption = capName + "(max)";
                break;
            case "Min":
                field.SummaryType = PivotSummaryType.Min;
                field.Caption = capName + "(min)";
                break;
            case "Stdev":
                field.SummaryType = PivotSummaryType.StdDev;
                field.Caption = capName + "(stdev)";
                break;
            case "Stdevp":
                field.SummaryType = PivotSummaryType.StdDevp;
                field.Caption = capName + "(stdevp)";
                break;
            case "Sum":
                field.SummaryType = PivotSummaryType.Sum;
                field.Caption = capName + "(sum)";
                break;
            case "Var":
                field.SummaryType = PivotSummaryType.Var;
                field.Caption = capName + "(var)";
                break;
            case "Varp":
                field.SummaryType = PivotSummaryType.Varp;
                field.Caption = capName + "(varp)";
                break;
        }
        field.CellFormat.FormatType = FormatType.Numeric;
        ASPxPivotGrid1.Fields.AddField(field);
    }

    /// <summary>
    /// 获取字段描述
    /// </summary>
    /// <param name="fieldName">字段名称</param>
    /// <returns>返回字段描述</returns>
    private string GetCaption(string fieldName)
    {
        // Both values are escaped by doubling single quotes, so a name like O'Neil becomes
        // 'O''Neil' and stays one string literal in the filter.
        DataRow[] languageDR = LanguageDS.Tables[0].Select("视图名称='" + EscapeFilterValue(EMModuleInfo.ViewName) + "' AND 字段名称='" + EscapeFilterValue(fieldName) + "'");
        if (languageDR.Length > 0)
        {
            // Only the first matching row is used when several match.
            return languageDR[0][Language].ToString();
        }
        else
        {
            // Without a caption row, the raw field name is shown as the caption.
            return fieldName;
        }
    }

    /// <summary>
    /// 转义筛选表达式中的字符串常量
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        // A null value passes through as null.
        return value == null ? null : value.Replace("'", "''");
    }
    /// <summary>
    /// 添加相关的字段
    /// </summary>
    /// <param name="fieldList">字段列表</param>
    /// <param name="are">要添加的行列</param>
    private void AddField(string fieldList, PivotArea are)
    {
        // "A,B" yields two fields. Entries are not trimmed, and an empty list yields one field
        // with an empty name.
        string[] x_axisFields = fieldList.Split(',');
        foreach (string axisField in x_axisFields)
        {
            PivotGridField xField = new PivotGridField();
            xField.Area = are;
            xField.FieldName = axisField;
            xField.Caption = GetCaption(axisField);
            xField.CellFormat.FormatType = FormatType.Numeric;
            ASPxPivotGrid1.Fields.AddField(xField);
        }
    }
    #endregion
    #region 把结果导出为EXCEL格式、RTF格式、TEXT格式、HTML格式
    /// <summary>
    /// 导出文件
    /// </summary>
    private void Export()
    {
        // The export is built in memory first so the full byte array can be written in one call
        // after the headers.
        using (MemoryStream stream = new MemoryStream())
        {
            string contentType = "";
            string filepath = "";
           
            switch (ExportFormatType)
            {
                case 0:
                    contentType = "application/ms-excel";//导出的Excel表格
                    filepath = "PivotGrid.xls";
                    ASPxPivotGridExporter1.ExportToXls(stream);
                    break;
                case 1:
                    contentType = "text/enriched";//导出的Rtf表格
                    filepath = "PivotGrid.rtf";
                    ASPxPivotGridExporter1.ExportToRtf(stream);
                    break;
                case 2:
                    contentType = "text/plain";//导出的Text表格
                    filepath = "PivotGrid.txt";
                    ASPxPivotGridExporter1.ExportToText(stream);
                    break;
                case 3:
                    contentType = "text/html";//导出的Html表格
                    filepath = "PivotGrid.htm";
                    ASPxPivotGridExporter1.ExportToHtml(stream, "utf-8", "ASPxPivotGrid Printing Sample", true);
                    break;
            }
            // ToArray copies the whole buffer whatever the stream position is, so nothing needs
            // rewinding after the export.
            byte[] bt = stream.ToArray();
            Response.Clear();
            Response.Buffer = false;
            Response.AppendHeader("Content-Type", contentType);
            Response.AppendHeader("Content-Transfer-Encoding", "binary");
            // The file name is fixed for each format; only its extension changes.
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + filepath);
            Response.BinaryWrite(bt);
            // Ends the response so no page markup follows the file bytes.
            Response.End();
        }
    }
    #endregion
}

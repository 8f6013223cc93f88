/*
 * Binds a DataSet to a FastReport WebReport and loads the matching .frx template from the site's
 * WebPage\FastReportTemp folder, chosen by a function-code prefix.
 */
using System;
using System.Data;
using FastReport.Data;
using FastReport.Web;
using FastReport;
using System.IO;
using System.Web;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

public class FastReportCommon
{
    /// <summary>
    /// 根据是报表设计所需的数据表来配置报表
    /// </summary>
    /// <param name="webReport">报表前台界面控件</param>
    /// <param name="ds">数据集</param>
    /// <param name="keyHead">(功能编码) 报表模版文件的关键词</param>
    public static void SetWebReport(WebReport webReport, DataSet ds,string keyHead)
    {
        FastReport.Report report = new FastReport.Report();
        // Only the first table is used: it is renamed MasterDataSet and its column captions are
        // set to the column names, so ds must hold at least one table.
        ds.Tables[0].TableName = "MasterDataSet";
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            dc.Caption = dc.ColumnName;
        }
            report.RegisterData(ds, "EMContract"); 
        webReport.Report = report;
        string frxNmae = GetFastReportUrl(keyHead);
        // By this point webReport.Report already holds the new report, even when the template
        // lookup fails.
        if (frxNmae == null) { throw new Exception("未能找到报表模版,请合适功能编号或者是否存在该报表模版！"); }
        webReport.ReportFile = frxNmae;
        webReport.Prepare();
    }
    /// <summary>
    /// 得到报表模版路径
    /// </summary>
    /// <param name="funCode">报表模版文件的关键词</param>
    /// <returns></returns>
    public static string GetFastReportUrl(string funCode)
    {
        string pathStr = HttpRuntime.AppDomainAppPath + @"WebPage\FastReportTemp\";
        // Matches names like A01_x.frx for funCode A01. With several matches, the first array
        // element wins, in the order Directory.GetFiles returns them.
        string[] FrxNames = Directory.GetFiles(pathStr, funCode + "_*.frx");
        if (FrxNames.Length == 0)
        {
            return null;
        }
        return FrxNames[0];
    }
}

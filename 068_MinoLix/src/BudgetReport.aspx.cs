/*
 * Renders a FastReport budget report from data and choices that the condition page left in
 * Session. On the first load Page_Load calls rpt.Prepare. rpt_StartReport loads the rptBudget.frx
 * template, calls PrepareReportData and binds the result to the band "Data1" as source "D", then
 * sets year, month, team and next-month parameters. PrepareReportData takes the session table,
 * adds the report's computed columns and passes the table through a fixed series of
 * EMBudgetReportBLL Init calls. The three Session keys "BudgeReportData", "BudgeReportDate" and
 * "BudgeReportDepart" are shared with the condition page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using FastReport;
using FastReport.Web;

public partial class BudgetReport : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            rpt.Prepare();
        }
    }

    /// <summary>
    /// The date is stored as a DateTime and read back by parsing its ToString; with no session
    /// value, year and month are 0.
    /// </summary>
    private int CurrentYear
    {
        get
        {
            if (Session["BudgeReportDate"] != null)
            {
                return DateTime.Parse(Session["BudgeReportDate"].ToString()).Year;
            }
            return 0;
        }
    }

    private int CurrentMonth
    {
        get
        {
            if (Session["BudgeReportDate"] != null)
            {
                return DateTime.Parse(Session["BudgeReportDate"].ToString()).Month;
            }
            return 0;
        }
    }

    /// <summary>
    /// A null session value gives an empty string; an empty value (the condition page's choice at
    /// index 0) gives "公司"; otherwise the department name is followed by "项目组".
    /// </summary>
    private string CurretnTeam
    {
        get
        {
            if (Session["BudgeReportDepart"] == null)
            {
                return string.Empty;
            }
            if (Session["BudgeReportDepart"].ToString().Length <= 0)
            {
                return "公司";
            }
            return Session["BudgeReportDepart"] + "项目组";
        }
    }

    /// <summary>
    /// Returns null when the session has no table or holds another type; rpt_StartReport then stops
    /// before registering data.
    /// </summary>
    private DataTable PrepareReportData()
    {
        if (Session["BudgeReportData"] == null)
        {
            return null;
        }
        EMBudgetReportBLL bll = new EMBudgetReportBLL();
        DataTable dtData = Session["BudgeReportData"] as DataTable;
        if (dtData == null)
        {
            return null;
        }
        // Contract and agency id lists are comma-joined strings built from the table's rows, and
        // the contract list is passed to the paid and plan Init calls.
        string contractNos = GetContractNos(dtData);
        // The computed columns are added before the Init calls receive the table, and AddColumns
        // skips any column name already present.
        SetDataSetColumns(dtData);
        string agencyIds = GetAgencyIds(dtData);
        bll.InitAgencyNames(dtData, agencyIds);
        bll.InitContractTotalAmount(dtData);
        bll.InitTotalPaidData(dtData, contractNos);
        bll.InitCurrentMonthPaidData(dtData, contractNos, CurrentYear, CurrentMonth);
        bll.InitCurrentMonthPlanData(dtData, contractNos, CurrentYear, CurrentMonth);
        bll.InitNextThreeMonthPlanData(dtData, contractNos, CurrentYear, CurrentMonth);
        bll.InitNextThreeMontPlanTotalData(dtData);
        bll.InitNotPaidData(dtData);
        bll.InitNotPlanData(dtData);
        return dtData;
    }

    private void SetDataSetColumns(DataTable dtData)
    {
        DataColumn colAgencyName = new DataColumn("供应商名称");
        DataColumn colContractTotalRMB = new DataColumn("CContractTotalAmountRMB", typeof(decimal));
        DataColumn colContractTotalFC = new DataColumn("CContractTotalAmountFC", typeof(decimal));
        DataColumn colTotalPaidRMB = new DataColumn("CTotalPaidRMB", typeof(decimal));
        DataColumn colTotalPaidFC = new DataColumn("CTotalPaidFC", typeof(decimal));
        DataColumn colNotPaidRMB = new DataColumn("CNotPaidRMBAmount", typeof(decimal));
        DataColumn colNotPaidFC = new DataColumn("CNotPaidFCAmount", typeof(decimal));
        DataColumn colCurrentPaidRMB = new DataColumn("CCurrentPaidRMB", typeof(decimal));
        DataColumn colCurrentPaidFC = new DataColumn("CCurrentPaidFC", typeof(decimal));
        DataColumn colCurrentPlanRMB = new DataColumn("CCurrentPlanRMB", typeof(decimal));
        DataColumn colCurrentPlanFC = new DataColumn("CCurrentPlanFC", typeof(decimal));
        DataColumn colNext1PlanRMB = new DataColumn("CNext1MonthPlanRMB", typeof(decimal));
        DataColumn colNext1PlanFC = new DataColumn("CNext1MonthPlanFC", typeof(decimal));
        DataColumn colNext2PlanRMB = new DataColumn("CNext2MonthPlanRMB", typeof(decimal));
        DataColumn colNext2PlanFC = new DataColumn("CNext2MonthPlanFC", typeof(decimal));
        DataColumn colNext3PlanRMB = new DataColumn("CNext3MonthPlanRMB", typeof(decimal));
        DataColumn colNext3PlanFC = new DataColumn("CNext3MonthPlanFC", typeof(decimal));
        DataColumn colTotalPlanRMB = new DataColumn("CTotalPlanRMB", typeof(decimal));
        DataColumn colTotalPlanFC = new DataColumn("CTotalPlanFC", typeof(decimal));
        DataColumn colNotPlanRMB = new DataColumn("CNotPlanRMB", typeof(decimal));
        DataColumn colNotPlanFC = new DataColumn("CNotPlanFC", typeof(decimal));
        AddColumns(dtData, colAgencyName);
        AddColumns(dtData, colContractTotalRMB);
        AddColumns(dtData, colContractTotalFC);
        AddColumns(dtData, colTotalPaidRMB);
        AddColumns(dtData, colTotalPaidFC);
        AddColumns(dtData, colNotPaidRMB);
        AddColumns(dtData, colNotPaidFC);
        AddColumns(dtData, colCurrentPaidRMB);
        AddColumns(dtData, colCurrentPaidFC);
        AddColumns(dtData, colCurrentPlanRMB);
        AddColumns(dtData, colCurrentPlanFC);
        AddColumns(dtData, colNext1PlanRMB);
        AddColumns(dtData, colNext2PlanRMB);
        AddColumns(dtData, colNext1PlanFC);
        AddColumns(dtData, colNext2PlanFC);
        AddColumns(dtData, colNext3PlanRMB);
        AddColumns(dtData, colNext3PlanFC);
        AddColumns(dtData, colTotalPlanRMB);
        AddColumns(dtData, colTotalPlanFC);
        AddColumns(dtData, colNotPlanRMB);
        AddColumns(dtData, colNotPlanFC);
    }

    private string GetContractNos(DataTable data)
    {
        // Each row appends its value and a comma, and the last comma is cut off: rows "A1" and
        // "A2" give "A1,A2,", then "A1,A2". An empty table stays "".
        string result = data.AsEnumerable().Aggregate(string.Empty, (current, row) => current + row["合同编号"] + ",");
        if (result.Length > 0)
        {
            result = result.Substring(0, result.Length - 1);
        }
        return result;
    }

    private string GetAgencyIds(DataTable data)
    {
        string result = data.AsEnumerable().Aggregate(string.Empty, (current, row) => current + row["供应商编号"] + ",");
        if (result.Length > 0)
        {
            result = result.Substring(0, result.Length - 1);
        }
        return result;
    }

    protected void rpt_StartReport(object sender, EventArgs e)
    {
        FastReport.Report report = (sender as WebReport).Report;
        // The template path is fixed under ~/WebPage/FastReportTemp/ and is loaded before any data
        // is checked, so a missing session table still leaves the template loaded.
        string filepath = System.Web.HttpContext.Current.Server.MapPath("~/WebPage/FastReportTemp/") + "rptBudget.frx";
        report.Load(filepath);
        DataTable dtData = PrepareReportData();
        if (dtData == null)
        {
            return;
        }
        // The table is registered under the name "D", and the "Data1" band is pointed at that
        // source if the template has such a band.
        report.RegisterData(dtData, "D");
        DataBand dataBand = report.FindObject("Data1") as DataBand;
        if (dataBand != null)
        {
            dataBand.DataSource = report.GetDataSource("D");
        }
        report.SetParameterValue("Year", CurrentYear);
        report.SetParameterValue("Month", CurrentMonth);
        report.SetParameterValue("Team", CurretnTeam);
        report.SetParameterValue("Leader", "");
        report.SetParameterValue("Operator", "");
        // The year and month are rebuilt as the first of the month, e.g. "2024-11" gives 1 Nov
        // 2024, so the next three months are "12", "1" and "2"; AddMonths carries across the year
        // end.
        DateTime reportDate = DateTime.Parse(CurrentYear + "-" + CurrentMonth);
        report.SetParameterValue("NextOneMonth", reportDate.AddMonths(1).Month.ToString());
        report.SetParameterValue("NextTwoMonth", reportDate.AddMonths(2).Month.ToString());
        report.SetParameterValue("NextThreeMonth", reportDate.AddMonths(3).Month.ToString());
    }

    private static void AddColumns(DataTable dt, DataColumn Column)
    {
        // A column is added only when the table has rows, so an empty table is returned without
        // the computed columns.
        if (dt != null && dt.Rows.Count > 0 && !dt.Columns.Contains(Column.ColumnName))
        {
            dt.Columns.Add(Column);
        }
    }
}

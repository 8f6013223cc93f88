/*
 * Lets the user pick a year, month and department for the budget report, then passes the matching
 * contract rows to BudgetReport.aspx through Session. On the first load the dropdowns are filled,
 * and the department list is built from the source data. On the button click the rows are filtered
 * by signing date and department and copied into a table with the same schema.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NLog;

public partial class FastReport_BudgetReportCondition : EMSessionPage
{
    private string keyFieldName = string.Empty;
    private int pageCount;
    private EMBudgetReportBLL bll = new EMBudgetReportBLL();
    private DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            try
            {
                InitYears();
                InitMonth();
                InitTeams();
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
                throw new Exception("数据异常，请查看错误日志");
            }
        }
    }

    /// <summary>
    /// Each read calls bll.GetSourceData again with the page GUID and a fixed column list;
    /// FilterReportData reads it twice.
    /// </summary>
    public DataTable MasterDetailData
    {
        get
        {
            dt = bll.GetSourceData(GUID, out keyFieldName, out pageCount, "合同编号,合同名称,合同金额,签订日期,经手部门编号,经手部门,供应商编号,货币类别,货币汇率");
            return dt;
        }
    }

    private void InitYears()
    {
        // Years 2010 to 2025 inclusive are offered, and month values 1 to 12 come from InitMonth.
        for (int year = 2010; year <= 2025; year++)
        {
            ListItem item = new ListItem(year.ToString(), year.ToString());
            ddlYear.Items.Add(item);
        }
    }

    private void InitMonth()
    {
        for (int month = 1; month <= 12; month++)
        {
            ListItem item = new ListItem(month.ToString(), month.ToString());
            ddlMonth.Items.Add(item);
        }
    }

    private void InitTeams()
    {
        // Distinct on the anonymous type removes duplicate id/name pairs, so each department
        // appears once.
        var teams = MasterDetailData.AsEnumerable()
            .Where(row => row["经手部门编号"] != null && row["经手部门"] != null)
            .Select(row => new { departId = row["经手部门编号"], departName = row["经手部门"] })
            .Distinct()
            .ToList();
        teams.ForEach(team =>
        {
            ListItem item = new ListItem();
            item.Text = team.departName.ToString();
            item.Value = team.departId.ToString();
            ddlTeams.Items.Add(item);
        });
    }

    private DataTable FilterReportData()
    {
        // Row values are copied into a clone of the source schema, so the result keeps the source
        // columns.
        List<DataRow> rows = MasterDetailData.AsEnumerable().Where(row => IsReportRow(row)).ToList();
        DataTable result = MasterDetailData.Clone();
        foreach (DataRow row in rows)
        {
            result.Rows.Add(row.ItemArray);
        }
        return result;
    }

    private bool IsReportRow(DataRow row)
    {
        DateTime signDate = row.EMGet<DateTime>("签订日期");
        if (signDate.Year == int.Parse(ddlYear.SelectedValue))
        {
            if (row.EMGet<DateTime>("签订日期").Month == int.Parse(ddlMonth.SelectedValue))
            {
                // A row matches when its signing year and month equal the chosen ones; the
                // department at index 0 matches every row.
                return ddlTeams.SelectedIndex == 0 || row.EMGet<string>("经手部门编号") == ddlTeams.SelectedValue;
            }
        }
        return false;
    }

    protected void btnCreateReport_Click(object sender, EventArgs e)
    {
        DataTable reportData = FilterReportData();
        Session["BudgeReportData"] = reportData;
        // Year and month are parsed as the first day of that month, e.g. "2024/3" becomes 1 Mar
        // 2024.
        Session["BudgeReportDate"] = DateTime.Parse(ddlYear.SelectedValue + "/" + ddlMonth.SelectedValue);
        // Index 0 stores an empty string, which BudgetReport shows as "公司".
        Session["BudgeReportDepart"] = ddlTeams.SelectedIndex == 0 ? string.Empty : ddlTeams.SelectedItem.Text;
        Response.Redirect("BudgetReport.aspx?GUID=" + GUID);
    }
}

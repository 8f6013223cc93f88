/*
 * Builds a per-department plan-completion report. Each technical department gets one row with its
 * open project balances, its yearly plan for receipts, contracts and income, this month's actual
 * sums and the same month's sums from last year, and the completion and year-over-year
 * percentages. GetReportDataSet drives the work, and PrepareData must run before the Set methods
 * because they read the six datasets it stores in fields. When GenerateTQ is set, the same Set
 * methods also fill a contrast row per department through zhDr. All data comes from
 * PlanCompleteReportDAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.Common.EmException;

public class PlanCompleteReport
{
    /// <summary>
    /// One DAO instance, shared by every query in a report build.
    /// </summary>
    private PlanCompleteReportDAO dao = null;
    /// <summary>
    /// These six sets hold this month's rows (Sum) and the same month last year (TqSum). Each row
    /// has a center name and an amount, and the Set methods total them per department.
    /// </summary>
    private DataSet ReceiptSumDS;
    private DataSet ReceiptTqSumDS;
    private DataSet ContractSumDS;
    private DataSet ContractTqSumDS;
    private DataSet IncomeSumDS;
    private DataSet IncomeTqSumDS;
    /// <summary>
    /// Set once by the constructor. When true, the contrast table is built and filled alongside the
    /// main table.
    /// </summary>
    private bool GenerateTQ;

    private DataSet _generalContrastDS;
    /// <summary>
    /// Holds the contrast table only after GetReportDataSet has run with GenerateTQ true. Until
    /// then it keeps its initial null or whatever was assigned.
    /// </summary>
    public DataSet GeneralContrastDS
    {
        get { return _generalContrastDS; }
        set { _generalContrastDS = value; }
    }


    public PlanCompleteReport(bool generateTQ)
    {
        dao = new PlanCompleteReportDAO();
        GenerateTQ = generateTQ;
    }

    /// <summary>
    /// Returns one table with one row per department, in the order GetDeptCenters gave them. Any
    /// exception is logged and rethrown with its original stack, so callers never get a partial
    /// result.
    /// </summary>
    public DataSet GetReportDataSet()
    {
        DataSet ds = new DataSet();
        try
        {
            DataTable dt = this.InitTableColumns();
            List<string> depts = dao.GetDeptCenters();
            DataSet dsPlan = dao.GetPlanData();
            // Null when there are no open project rows, which is why the loop checks it before
            // filtering.
            var subjectLeftTable = this.GetDeptSubjectLeft();

            // Must come before the loop because SetReceipt, SetContract and SetIncome read the
            // fields it fills.
            PrepareData();

            // Row numbers start at 1 and advance once per department.
            int num = 1;

            if (GenerateTQ)
            {
                // Creates the contrast table before the loop so each department can add its row to
                // it.
                InitGeneralContrastDT();
            }

            foreach (var dept in depts)
            {
                DataRow dr = dt.NewRow();

                dr.EMSetField("序号", num);
                dr.EMSetField("部门", dept);


                //设置课题余额
                if (subjectLeftTable != null)
                {
                    // GroupBy yields at most one entry per center name, so FirstOrDefault takes
                    // that single entry.
                    var itemSubject = subjectLeftTable.Where(d => d.DeptName == dept);
                    if (itemSubject.Count() > 0)
                    {
                        dr.EMSetField("课题余额-期初", itemSubject.FirstOrDefault().PeriodStart);
                        dr.EMSetField("课题余额-期末", itemSubject.FirstOrDefault().PeriodEnd);
                    }
                }

                //计划数

                if (!dsPlan.IsEmptyRows())
                {
                    // Plan rows are matched on 部门名称; if several match, only the first row's totals
                    // are used. A department with no plan row leaves its three plan cells unset.
                    var itemDsPlan = dsPlan.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("部门名称") == dept);
                    if (itemDsPlan.Count() > 0)
                    {
                        DataRow drPlan = itemDsPlan.FirstOrDefault();
                        dr.EMSetField("到款-计划", drPlan.EMGet<decimal>("新增到款总计"));
                        dr.EMSetField("合同-计划", drPlan.EMGet<decimal>("新增合同额总计"));
                        dr.EMSetField("收入-计划", drPlan.EMGet<decimal>("主营收入总计"));
                    }
                }
                //实际发生数
                //到款

                if (GenerateTQ)
                {
                    // Contrast row for the same department; each Set method writes its ratio into
                    // it.
                    DataRow zhDr = this.GeneralContrastDS.Tables[0].NewRow();
                    zhDr.EMSetField("部门", dept);

                    SetReceipt(dr, dept, zhDr);

                    SetContract(dr, dept, zhDr);

                    SetIncome(dr, dept, zhDr);

                    this.GeneralContrastDS.Tables[0].Rows.Add(zhDr);
                }
                else
                {
                    // The null contrast row is never used, because each Set method writes to zhDr
                    // only when GenerateTQ is true.
                    SetReceipt(dr, dept, null);

                    SetContract(dr, dept, null);

                    SetIncome(dr, dept, null);
                }


                dt.Rows.Add(dr);

                num++;
            }

            ds.Tables.Add(dt);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }

        return ds;
    }

    /// <summary>
    /// Sums 金额 over rows whose center name equals deptName, for this month and for last year. Each
    /// sum stays 0 when nothing matches, and its cell is then left unset.
    /// </summary>
    private void SetReceipt(DataRow dr, string deptName, DataRow zhDr)
    {
        decimal receiptActual = 0;
        decimal receiptContact = 0;

        //到款实际
        if (!ReceiptSumDS.IsEmptyRows())
        {
            var itemRset = ReceiptSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);
            if (itemRset.Count() > 0)
            {
                receiptActual = itemRset.Sum(r => r.EMGet<decimal>("金额"));
                dr.EMSetField("到款-实际", receiptActual);
            }

        }
        //到款同期
        if (!ReceiptTqSumDS.IsEmptyRows())
        {
            var itemRset = ReceiptTqSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);

            if (itemRset.Count() > 0)
            {
                receiptContact = itemRset.Sum(r => r.EMGet<decimal>("金额"));
                dr.EMSetField("到款-同期", receiptContact);
            }

        }

        // Checking for a nonzero plan avoids dividing by zero. Example: actual 150 against plan
        // 200 gives 0.75, which format P1 writes as 75.0 percent in the current culture's style.
        if (dr.EMGet<decimal>("到款-计划") != 0)
        {
            decimal receiptPlanPercent = receiptActual / dr.EMGet<decimal>("到款-计划");
            dr.EMSetField("到款-完成%", receiptPlanPercent.ToString("P1"));
        }

        // The change from last year is actual divided by last year's sum, minus one. Example: 120
        // against 100 gives 0.2, shown as 20.0 percent. A zero sum for last year leaves the cell
        // empty.
        if (0 != receiptContact)
        {
            decimal receitpTbPercent = (receiptActual / receiptContact) - 1;
            dr.EMSetField("到款-同比%", receitpTbPercent.ToString("P1"));
        }


        // The contrast table keeps the plain ratio without subtracting one, so 120 against 100
        // shows as 120.0 percent.
        if (GenerateTQ && 0 != receiptContact)
        {
            decimal receitpTbPercent = (receiptActual / receiptContact);
            zhDr.EMSetField("到款", receitpTbPercent.ToString("P1"));
        }

    }

    /// <summary>
    /// Same steps as SetReceipt, but it sums the 合同金额 column of the contract sets and writes the 合同
    /// columns.
    /// </summary>
    private void SetContract(DataRow dr, string deptName, DataRow zhDr)
    {
        decimal contractActual = 0;
        decimal contractContact = 0;
        //合同实际
        if (!ContractSumDS.IsEmptyRows())
        {
            var itemConsSet = ContractSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);
            if (itemConsSet.Count() > 0)
            {
                contractActual = itemConsSet.Sum(r => r.EMGet<decimal>("合同金额"));
                dr.EMSetField("合同-实际", contractActual);
            }
        }
        //合同同期
        if (!ContractTqSumDS.IsEmptyRows())
        {
            var itemConsSet = ContractTqSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);

            if (itemConsSet.Count() > 0)
            {
                contractContact = itemConsSet.Sum(r => r.EMGet<decimal>("合同金额"));
                dr.EMSetField("合同-同期", contractContact);
            }
        }

        // If no actual rows match, contractActual stays 0, so a nonzero plan still gives a
        // completion of 0.0 percent.
        if (dr.EMGet<decimal>("合同-计划") != 0)
        {
            decimal contractPlanPercent = contractActual / dr.EMGet<decimal>("合同-计划");

            dr.EMSetField("合同-完成%", contractPlanPercent.ToString("P1"));
        }

        if (0 != contractContact)
        {
            decimal contractTbPercent = (contractActual / contractContact) - 1;
            dr.EMSetField("合同-同比%", contractTbPercent.ToString("P1"));
        }

        if (GenerateTQ && 0 != contractContact)
        {
            decimal receitpTbPercent = (contractActual / contractContact);
            zhDr.EMSetField("合同", receitpTbPercent.ToString("P1"));
        }

    }

    /// <summary>
    /// Same steps as SetReceipt over the income sets, writing the 收入 columns.
    /// </summary>
    private void SetIncome(DataRow dr, string deptName, DataRow zhDr)
    {
        decimal incomeActual = 0;
        decimal incomeContact = 0;

        //收入实际

        if (!IncomeSumDS.IsEmptyRows())
        {
            var itemRset = IncomeSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);
            if (itemRset.Count() > 0)
            {
                incomeActual = itemRset.Sum(r => r.EMGet<decimal>("金额"));
                dr.EMSetField("收入-实际", incomeActual);
            }

        }
        //收入同期
        if (!IncomeTqSumDS.IsEmptyRows())
        {
            var itemRset = IncomeTqSumDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("所属中心名称") == deptName);

            if (itemRset.Count() > 0)
            {
                incomeContact = itemRset.Sum(r => r.EMGet<decimal>("金额"));
                dr.EMSetField("收入-同期", incomeContact);
            }

        }

        if (dr.EMGet<decimal>("收入-计划") != 0)
        {
            decimal incomePlanPercent = incomeActual / dr.EMGet<decimal>("收入-计划");
            dr.EMSetField("收入-完成%", incomePlanPercent.ToString("P1"));
        }

        if (0 != incomeContact)
        {
            decimal incomeTbPercent = (incomeActual / incomeContact) - 1;
            dr.EMSetField("收入-同比%", incomeTbPercent.ToString("P1"));
        }


        if (GenerateTQ && 0 != incomeContact)
        {
            decimal receitpTbPercent = (incomeActual / incomeContact);
            zhDr.EMSetField("收入", receitpTbPercent.ToString("P1"));
        }

    }

    /// <summary>
    /// Loads this month (false) and the same month last year (true) for each of the three measures,
    /// one query per call.
    /// </summary>
    private void PrepareData()
    {
        ReceiptSumDS = dao.GetMonthReceiptSum(false);
        ReceiptTqSumDS = dao.GetMonthReceiptSum(true);
        ContractSumDS = dao.GetMonthContractSum(false);
        ContractTqSumDS = dao.GetMonthContractSum(true);
        IncomeSumDS = dao.GetMonthIncomeSum(false);
        IncomeTqSumDS = dao.GetMonthIncomeSum(true);
    }

    /// <summary>
    /// Groups open project rows by center name and sums their opening and closing balances.
    /// Example: two rows for one center with opening balances 10 and 5 give 15. Returns null, not
    /// an empty sequence, when the query yields no rows. The query is deferred, so the grouping
    /// runs again each time the caller enumerates it.
    /// </summary>
    private IEnumerable<DeptSubjectRemain> GetDeptSubjectLeft()
    {
        IEnumerable<DeptSubjectRemain> dss = null;

        var ds = dao.GetSubjectLeftAmount();
        if (!ds.IsEmptyRows())
        {
            var dsLeft = ds.Tables[0].AsEnumerable().GroupBy(g => g.EMGet<string>("所属中心名称"))
                .Select(g => new DeptSubjectRemain()
                {
                    DeptName = g.Key,
                    PeriodStart = g.Sum(r => r.EMGet<decimal>("期初余额")),
                    PeriodEnd = g.Sum(r => r.EMGet<decimal>("期末余额"))
                });

            dss = dsLeft;
        }

        return dss;
    }

    /// <summary>
    /// Column order is fixed: number, department, the two balance columns, then five columns each
    /// for receipts, contracts and income. Columns added by name alone are of string type.
    /// </summary>
    private DataTable InitTableColumns()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("序号");
        dt.Columns.Add("部门");
        dt.Columns.Add("课题余额-期初");
        dt.Columns.Add("课题余额-期末");

        GenerateSubColumns(dt, "到款");
        GenerateSubColumns(dt, "合同");
        GenerateSubColumns(dt, "收入");

        return dt;
    }

    /// <summary>
    /// Adds plan, actual, completion %, same period and year-over-year % columns with the title as
    /// prefix. The Set methods depend on these exact names.
    /// </summary>
    private void GenerateSubColumns(DataTable dt, string title)
    {
        dt.Columns.Add(title + "-计划");
        dt.Columns.Add(title + "-实际");
        dt.Columns.Add(title + "-完成%");
        dt.Columns.Add(title + "-同期");
        dt.Columns.Add(title + "-同比%");
    }

    /// <summary>
    /// Replaces any earlier contrast set with a new one: a single table with a department column
    /// and one ratio column per measure.
    /// </summary>
    private void InitGeneralContrastDT()
    {
        this.GeneralContrastDS = new DataSet();
        DataTable dt = new DataTable();
        dt.Columns.Add("部门");
        dt.Columns.Add("合同");
        dt.Columns.Add("到款");
        dt.Columns.Add("收入");
        this.GeneralContrastDS.Tables.Add(dt);
    }
}

/// <summary>
/// Per-department totals of open project opening and closing balances, produced by
/// GetDeptSubjectLeft.
/// </summary>
class DeptSubjectRemain
{
    public string DeptName { get; set; }
    public decimal PeriodStart { get; set; }
    public decimal PeriodEnd { get; set; }

}

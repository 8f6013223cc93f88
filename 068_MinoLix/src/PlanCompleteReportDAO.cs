/*
 * Runs the parameterized queries behind the plan-completion report. Each builds SQL with
 * SqlUtil.GetSelSql and returns the raw DataSet from the inherited DaoService. The parameter list
 * is inherited and shared, so every method clears it before adding its own values. The month-based
 * queries take a flag that chooses this month or the same month one year earlier, both computed
 * from the current clock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

/// <summary>
/// 计划完成统计报表的数据库访问类
/// </summary>
public class PlanCompleteReportDAO : DAOBase
{
    /// <summary>
    /// 查询技术中心的集合
    /// </summary>
    /// <returns>中心名称的集合</returns>
    public List<string> GetDeptCenters()
    {
        // Stays empty when the query returns no rows.
        List<string> lstCenter = new List<string>();
        //查询部门名称，条件是技术部门=true
        string sql = SqlUtil.GetSelSql("部门名称", "部门表", "技术部门=@IsTechDept");
        // Clearing first keeps parameters left from an earlier query on this instance out of this
        // one.
        base.ParamList.Clear();
        this.ParamList.Add("@IsTechDept", true);
        DataSet ds = base.DaoService.GetDBDataSet(sql, ParamList);
        if (!ds.IsEmptyRows())
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //将每条数据添加到List集合中
                lstCenter.Add(dr.Field<string>("部门名称"));
            }
        }
        return lstCenter;
    }

    /// <summary>
    /// 查询计划数据
    /// </summary>
    /// <returns>包含查询数据的数据表</returns>
    public DataSet GetPlanData()
    {
        //查询对应年的计划
        string sql = SqlUtil.GetSelSql("新增合同额总计,新增到款总计,主营收入总计,部门名称", "年度经营指标计划视图", "预计年=@Year", "部门名称");
        base.ParamList.Clear();
        // Selects plans for the current calendar year only.
        this.ParamList.Add("@Year", DateTime.Now.Year);
        return base.DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 按月查询合同总额
    /// </summary>
    /// <param name="isLastYear">true表示查询去年 false表示查询本年</param>
    /// <returns>仅包含查询数据的数据表</returns>
    public DataSet GetMonthContractSum(bool isLastYear)
    {
        //查询合同金额
        string sql = SqlUtil.GetSelSql("所属中心名称,合同金额", "到款合同视图", "签订月=@ThisMonth");
        base.ParamList.Clear();
        // Contracts are matched on the month key of their signing month.
        base.ParamList.Add("@ThisMonth", MonthKey(isLastYear));
        return base.DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 按月查询合同到款总额
    /// </summary>
    /// <param name="isLastYear"></param>
    /// <returns>仅包含查询数据的数据集</returns>
    public DataSet GetMonthReceiptSum(bool isLastYear)
    {
        //查询到款金额
        string sql = SqlUtil.GetSelSql("所属中心名称,金额", "合同收款单视图", "到款月=@ThisMonth");
        base.ParamList.Clear();
        base.ParamList.Add("@ThisMonth", MonthKey(isLastYear));
        return base.DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 本月的年月键（yyyyMM），isLastYear为true时为去年同月
    /// </summary>
    private static string MonthKey(bool isLastYear)
    {
        // Joins the year with the zero-padded month, so month 3 of year N gives N followed by 03.
        string month = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0');
        // For last year it takes the year minus one and joins the two-digit month cut from the
        // key, giving N-1 followed by 03. Adding an int to a string here concatenates them.
        return !isLastYear ? month : DateTime.Now.Year - 1 + month.Substring(4, 2);
    }

    /// <summary>
    /// 按月查询课题收入总额
    /// </summary>
    /// <param name="isLastYear"></param>
    /// <returns>仅包含查询数据的数据集</returns>
    public DataSet GetMonthIncomeSum(bool isLastYear)
    {
        //查询课题收入的金额
        string sql = SqlUtil.GetSelSql("所属中心名称,金额", "课题收入视图", "开票日期>=@MonthStart and 开票日期<=@MonthEnd");
        base.ParamList.Clear();
        //获取这个月的月初月末时间点
        DateTime MonthStart = DateTime.Now.Date.AddDays(-(DateTime.Now.Day.EMTo<int>() - 1));
        // The date stays on day 1 when shifted back a year, so it is never clamped.
        if (isLastYear) MonthStart = MonthStart.AddYears(-1);
        // One month later minus one day is the last day of the same month, for example day 30 in a
        // 30-day month.
        DateTime MonthEnd = MonthStart.AddMonths(1);
        MonthEnd = MonthEnd.AddDays(-1);
        base.ParamList.Add("@MonthStart", MonthStart);
        base.ParamList.Add("@MonthEnd", MonthEnd);
        return base.DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 查询未结项课题的余额
    /// </summary>
    /// <returns>仅包含查询数据的数据集</returns>
    public DataSet GetSubjectLeftAmount()
    {
        //查询期初余额与期末余额，条件是未结项
        string sql = SqlUtil.GetSelSql("期初余额,期末余额,所属中心名称", "课题项目视图", "结项标志=@IsFinished or 结项标志 is null");
        base.ParamList.Clear();
        base.ParamList.Add("@IsFinished", false);
        return base.DaoService.GetDBDataSet(sql, ParamList);
    }
}

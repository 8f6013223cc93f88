/*
 * Data access for budget reports. Each list method turns a comma-separated string of contract or
 * supplier numbers into an IN list of named parameters @no0, @no1 and so on, fills the shared
 * ParamList with the matching values, runs the query and returns its first table. The payment and
 * plan queries sum 金额 per contract and divide by 10000, so amounts come back in units of ten
 * thousand, with isnull turning a null sum into 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DA;


public class EMBudgetReportDAL : DAOBase
{
    /// <summary>
    /// 读取测试数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetTestData()
    {
        // The filter is fixed to rows whose 签订日期 falls in month 11 of year 2012.
        String sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "合同表", "DATEPART(M,签订日期)=11 and DatePart(YY,签订日期)=2012");
        return this.DataAccess.GetDBDataSet(sql, null);
    }
    //根据供应商编号获取供应商的名称
    public DataTable GetAgencyNames(string strAgencyIds)
    {
        // For "A,B,C" the loop appends @no0,@no1,@no2, giving 供应商编号 in(@no0,@no1,@no2); the
        // trailing comma is left off only at the last index. An empty input splits into one empty
        // item, giving in(@no0) bound to an empty string.
        StringBuilder sb = new StringBuilder();
        sb.Append("供应商编号 in(");
        string[] arr1 = strAgencyIds.Split(new char[] { ',' });
        for (int i = 0; i < arr1.Length; i++)
        {
            if (i != arr1.Length - 1)
            {
                sb.Append("@no" + i + ",");
            }
            else
            {
                sb.Append("@no" + i);
            }
        }
        sb.Append(")");
        string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("供应商编号,供应商名称", "供应商表", sb.ToString());
        // ParamList belongs to the base class and may still hold parameters from an earlier call,
        // so it is cleared before the @no values are added in the same index order as the
        // placeholders.
        this.ParamList.Clear();
        for (int i = 0; i < arr1.Length; i++)
        {
            this.ParamList.Add("@no" + i, arr1[i]);
        }
        return this.DataAccess.GetDBDataSet(sql, this.ParamList).Tables[0];
    }

    /// <summary>
    /// 获取各合同累计付款金额,暂时单位为万元
    /// </summary>
    /// <param name="contractNoStr"></param>
    /// <returns></returns>
    public DataTable GetTotalAccoundPaid(string contractNoStr)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("合同编号 in(");
        string[] arr1 = contractNoStr.Split(new char[] { ',' });
        for (int i = 0; i < arr1.Length; i++)
        {
            if (i != arr1.Length - 1)
            {
                sb.Append("@no" + i + ",");
            }
            else
            {
                sb.Append("@no" + i);
            }
        }
        sb.Append(")");
        // Grouping by 合同编号 yields one row per contract number that has settlement rows; numbers
        // with none get no row at all.
        sb.Append("  group by 合同编号");
        string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("合同编号,(isnull(SUM(金额),0)/10000) as 累计已付", "合同结算细节表", sb.ToString());
        this.ParamList.Clear();
        for (int i = 0; i < arr1.Length; i++)
        {
            this.ParamList.Add("@no" + i, arr1[i]);
        }
        return this.DataAccess.GetDBDataSet(sql, this.ParamList).Tables[0];
    }

    /// <summary>
    /// 获取各合同当月付款金额,暂时单位为万元
    /// </summary>
    /// <param name="contractNoStr"></param>
    /// <returns></returns>
    public DataTable GetCurrentMonthAccountPaid(string contractNoStr,int year,int month)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("合同编号 in(");
        string[] arr1 = contractNoStr.Split(new char[] { ',' });
        for (int i = 0; i < arr1.Length; i++)
        {
            if (i != arr1.Length - 1)
            {
                sb.Append("@no" + i + ",");
            }
            else
            {
                sb.Append("@no" + i);
            }
        }
        sb.Append(")");
        // @Month and @Year are added to the list after the @no values to match the two extra
        // placeholders in this clause.
        sb.Append("  and DATEPART(M,结算日期)=@Month and DATEPART(YY,结算日期)=@Year group by 合同编号");
        string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("合同编号,(isnull(SUM(金额),0)/10000) as 当月已付金额", "合同结算细节表", sb.ToString());
        this.ParamList.Clear();
        for (int i = 0; i < arr1.Length; i++)
        {
            this.ParamList.Add("@no" + i, arr1[i]);
        }
        this.ParamList.Add("@Month", month);
        this.ParamList.Add("@Year", year);
        return this.DataAccess.GetDBDataSet(sql, this.ParamList).Tables[0];
    }


    public DataTable GetPaidPlanByYearAndMonth(string contractNoStr,int year, int month)
    {
        // The statement is written as full SQL here rather than through GetSelSql because it joins
        // the plan header table, whose 计划年 and 计划月 supply the year and month filter.
        StringBuilder sb=new StringBuilder(
       @"select a.合同编号,(isnull(SUM(a.金额),0)/10000) as 计划金额 from 合同月度资金计划明细表 a
        left join 合同月度资金计划表 b on a.资金计划编号=b.资金计划编号");
        sb.Append(" where 合同编号 in(");
        string[] arr1 = contractNoStr.Split(new char[] { ',' });
        for (int i = 0; i < arr1.Length; i++)
        {
            if (i != arr1.Length - 1)
            {
                sb.Append("@no" + i + ",");
            }
            else
            {
                sb.Append("@no" + i);
            }
        }
        sb.Append(")");
        sb.Append(" and b.计划年=@Year and b.计划月=@Month group by 合同编号");
        this.ParamList.Clear();
        for (int i = 0; i < arr1.Length; i++)
        {
            this.ParamList.Add("@no" + i, arr1[i]);
        }
        this.ParamList.Add("@Month", month);
        this.ParamList.Add("@Year", year);

        // Runs the assembled text with the same parameter list and returns the first table, one
        // row of 计划金额 per contract.
        DataSet ds = this.DataAccess.GetDBDataSet(sb.ToString(), this.ParamList);
        return ds.Tables[0];
    }
}

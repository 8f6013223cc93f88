/*
 * Returns the department budget statistics view rows for one budget year, binding the year string
 * as a parameter after clearing the shared ParamList.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

public class DeptBudgetDao : DAOBase
{
    public DeptBudgetDao() { }

    public DataSet GetDeptBudgetData(string sYearNum)
    {
        string strSql = SqlUtil.GetSelSql("*", "部门经营预算统计视图", "预算年度=@sYearNum");
        ParamList.Clear();
        ParamList.Add("@sYearNum", sYearNum);
        return DaoService.GetDBDataSet(strSql, ParamList);
    }

}

/*
 * Fills the first row of a main DataSet with configured defaults for one function id. LoadDefault
 * fetches the config DataSet for that id and walks its tables. Each table named after a main-table
 * column supplies one row: its "t" field picks how the value is found and its "v" field holds it.
 * Type 0 copies "v" as it is, while type 1 lets getEvalVal turn a keyword into the constructor's
 * user id or a value taken from the current time.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.DynamicEntity;
using MinoLix.Util;

/// <summary>
/// 处理缺省值配置
/// </summary>
public class LoadDefaultData
{
    private int _gnid;
    private LoadDefaultDataDAL _dal = null;
    private string _userid;
    public LoadDefaultData(int gnid, string userid)
    {
        _gnid = gnid;
        _userid = userid;
        _dal = new LoadDefaultDataDAL();
    }

    /// <summary>
    /// 根据配置给主数据赋值
    /// </summary>
    /// <param name="mainDS">主数据</param>
    public void LoadDefault(DataSet mainDS)
    {
        DataSet configDS = _dal.GetConfigDS(_gnid);
        if (configDS != null)
        {
            // Only row 0 of table 0 gets defaults, so mainDS must already hold a row there.
            DataRow mainRow = mainDS.Tables[0].Rows[0];
            foreach (DataTable dr in configDS.Tables)
            {
                if (mainDS.Tables[0].Columns.Contains(dr.TableName))
                {
                    DataRow dRow = dr.Rows[0];
                    // A null "t" and a "t" that fails to parse both leave valType at 0, so "v" is
                    // copied unchanged.
                    string strValType = dRow["t"] == DBNull.Value?"0":dRow["t"].ToString();
                    int valType = 0;
                    Int32.TryParse(strValType, out valType);
                    if (valType > 0)
                    {
                        mainRow[dr.TableName] = this.getEvalVal(dRow, valType);
                    }
                    else
                    {
                        mainRow[dr.TableName] = dRow["v"];
                    }
                }
            }
        }
    }

    private object getEvalVal(DataRow row, int vType)
    {
        object oval = null;
        if (vType == 1)
        {
            switch (row["v"].ToString())
            {
                case "user"://用户
                    oval = _userid;
                    break;
                case "now"://当前时间
                    oval = DateTime.Now;
                    break;
                case "year"://当前年
                    oval = DateTime.Now.Year;
                    break;
                case "month"://当前月
                    DateTime _dt = DateTime.Now;
                    oval = _dt.Month;
                    break;
                // Example: in month 12, AddMonths(1) rolls over into the next year, so nextmonth
                // gives 1 and nextmonthyear gives the current year plus one.
                case "nextmonth"://下个月
                    DateTime _dt1 = DateTime.Now;
                    DateTime _dt2 = _dt1.AddMonths(1);
                    oval = _dt2.Month;
                    break;
                case "nextmonthyear"://下个月是否在同一年
                    DateTime _dt3 = DateTime.Now;
                    oval = _dt3.AddMonths(1).Year;
                    break;
                // An unknown keyword comes back as the "v" text itself.
                default:
                    return row["v"].ToString();
            }
        }
        return oval;
    }
}

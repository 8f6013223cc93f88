/*
 * Reads business handover log records for one function number (GNID), mostly from the
 * EMLogBizHandoverVIEW view, which the inline comments say supplies the function name. Each query
 * builds its SQL with SqlUtil.GetSelSql, adds its values to the inherited ParamList and runs
 * through DaoService. The list methods return a DataSet with mapped schema, while the detail
 * method returns one stored XML text value.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DataModel;
using MinoLix.Util.Str;
using MinoLix.Util;
using MinoLix.Util.DS;

namespace MinoLix.DA
{
    /// <summary>
    ///  业务交接的数据访问层
    /// </summary>
    public class BizHandOverDAO : DAOBase
    {
        public DataSet GetBizHandOverInfoByGNID(int GNID)
        {
            //获取交接主表的功能编号，通过视图获取名称）
            string strSql = SqlUtil.GetSelSql("*", "EMLogBizHandoverVIEW", "GNID=@GNID");
            ParamList.Add("@GNID", GNID);
            DataSet logRecDS = DaoService.GetDBDataSetWithSchema(strSql, this.ParamList, SchemaType.Mapped);
            return logRecDS;
        }
        public string GetDetailBizHandOverInfoByID(int ID)
        {

            string strSql = SqlUtil.GetSelSql("HandoverRecXML", "EMLogBizHandover", "ID=@ID");
            ParamList.Add("@ID", ID);

            // ExecuteScalar yields the HandoverRecXML column of the first matching row, and
            // ToString turns it into the XML text the caller receives.
            return DaoService.ExecuteScalar(System.Data.CommandType.Text, strSql, this.ParamList).ToString();
        }
        public DataSet GetBizHandOverInfoByDate(int GNID,DateTime date)
        {
            //获取交接主表的功能编号，通过视图获取名称）
            string strSql = SqlUtil.GetSelSql("*", "EMLogBizHandoverVIEW", "GNID=@GNID and HandoverTime>=@HandoverTime1 and HandoverTime<@HandoverTime2");
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@HandoverTime1", date);
            // The window is half-open: a date at midnight selects from that midnight up to, but
            // not including, the next one, so exactly one calendar day is covered.
            ParamList.Add("@HandoverTime2", date.AddDays(1));
            DataSet logRecDS = DaoService.GetDBDataSetWithSchema(strSql, this.ParamList, SchemaType.Mapped);
            return logRecDS;
        }

        public DataSet GetBizHandOverInfoByDate(int GNID,DateTime BeginDate ,DateTime EndDate)
        {
            //获取交接主表的功能编号，通过视图获取名称）
            string strSql = SqlUtil.GetSelSql("*", "EMLogBizHandoverVIEW", "GNID=@GNID and HandoverTime>=@BeginDate and HandoverTime <@EndDate");
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@BeginDate", BeginDate);
            // One day is added to EndDate and the upper bound is strict, so a midnight EndDate
            // still takes in the whole of that day; a BeginDate and EndDate on the same day give a
            // one-day range.
            ParamList.Add("@EndDate", EndDate.AddDays(1));
            DataSet logRecDS = DaoService.GetDBDataSetWithSchema(strSql, this.ParamList, SchemaType.Mapped);
            return logRecDS;
        }

        public DataSet GetBizHandOverInfoByBracer(int GNID,string UserID)
        {

            //获取交接主表的功能编号，通过视图获取名称）
            string strSql = SqlUtil.GetSelSql("*", "EMLogBizHandoverVIEW", "GNID=@GNID and (Embracer=@UserID or 姓名=@UserID)");
            // The single @UserID value is matched against both the Embracer column and the 姓名
            // column, so a caller may pass either an ID or a name.
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", UserID);
            DataSet logRecDS = DaoService.GetDBDataSetWithSchema(strSql, this.ParamList, SchemaType.Mapped);
            return logRecDS;
        }
    }
}

/*
 * Stores, reads and purges session XML rows in the EMSession table, keyed by GUID. Each method
 * chooses column names from the workflow edition that WorkFlowCompile reports. The
 * projectEditionWF edition uses CreateDate and SessionXml, and any other edition uses CreateTime
 * and EMSessionXML. SqlUtil builds the SQL text, values are bound through the inherited ParamList,
 * and DaoService runs the statement.
 */
using System;
using System.Data;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    /// <summary>
    /// 保存EMSession的Database Access Object
    /// </summary>
    public class EMSessionDAO : DAOBase
    {

        /// <summary>
        /// 保存EMSession
        /// </summary>
        public void InsertData(string GUID, DateTime createDate, string sessionXml)
        {
            string szInsertSql = "";
            // Only the column list differs between the two branches. The parameter names stay the
            // same, so the bindings below serve either statement.
            if (WorkFlowConditionCompile.WorkFlowCompile.GetWFConditionType() == WorkFlowConditionCompile.WorkFlowCompile.WFCompile.projectEditionWF)
            {
                szInsertSql = SqlUtil.GetInsertsql("EMSession", "GUID,CreateDate,SessionXml", "@GUID,@createDate,@sessionXml");
            }
            else
            {
                szInsertSql = SqlUtil.GetInsertsql("EMSession", "GUID,CreateTime,EMSessionXML", "@GUID,@createDate,@sessionXml");
            }
            this.ParamList.Add("@GUID", GUID);
            this.ParamList.Add("@createDate", createDate);
            this.ParamList.Add("@sessionXml", sessionXml);
            this.DaoService.ExecuteNonQuery(CommandType.Text, szInsertSql, this.ParamList);
        }

        /// <summary>
        /// 取得EMSession
        /// </summary>
        public string GetSessionXml(string GUID)
        {
            string szSql = "";
            if (WorkFlowConditionCompile.WorkFlowCompile.GetWFConditionType() == WorkFlowConditionCompile.WorkFlowCompile.WFCompile.projectEditionWF)
            {
                szSql = SqlUtil.GetSelSql("SessionXml", "EMSession", "GUID=@GUID");
            }
            else
            {
                szSql = SqlUtil.GetSelSql("EMSessionXML", "EMSession", "GUID=@GUID");
            }
            this.ParamList.Add("@GUID", GUID);
            // ExecuteScalar yields the first column of the first matching row, and the cast
            // expects that column to hold the session XML as a string.
            return (string)this.DaoService.ExecuteScalar(CommandType.Text, szSql, this.ParamList);
        }

        /// <summary>
        /// 删除超过过期时间的Session
        /// </summary>
        public void DeleteExpireSession()
        {
            string szSql = "";
            if (WorkFlowConditionCompile.WorkFlowCompile.GetWFConditionType() == WorkFlowConditionCompile.WorkFlowCompile.WFCompile.projectEditionWF)
            {
                szSql = SqlUtil.GetDelsql("EMSession", "CreateDate < @ExpireDate");
            }
            else
            {
                szSql = SqlUtil.GetDelsql("EMSession", "CreateTime < @ExpireDate");
            }
            this.ParamList.Clear();
            // This removes rows created earlier than exactly three days before the current local
            // time. If it runs at 10:00, a row created at 09:59 three days earlier is deleted, and
            // one created at 10:01 that day stays.
            this.ParamList.Add("@ExpireDate", DateTime.Now.AddDays(-3));
            this.DaoService.ExecuteNonQuery(CommandType.Text, szSql, this.ParamList);
        }
    }
}

/*
 * Reads and writes per-user auditor settings in EMAuditIndividuationConfig, keyed by user ID and
 * function number (GNID). Each method clears the ParamList inherited from DAOBase, adds named
 * parameters, builds SQL text through SqlUtil and runs it through DaoService. Because that list is
 * instance state, calls on one object must not overlap. The list query returns every SysModuleList
 * row whose 执行模式 is '录入数据' alongside the user's saved auditor, so modules without a setting still
 * appear with null AuditorID and AuditorUser. AddAuditorCongfig gets upsert behaviour from a
 * select followed by either an update or an insert.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

namespace MinoLix.DA.ROService.AuditIndividuationConfig
{
    public class AuditIndividuationConfigDal : DAOBase
    {
        /// <summary>
        /// 获取审核人员个性化设置
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetAuditorCongfigDs(string userid)
        {
             // The user filter sits in the ON clause rather than in the WHERE clause so the left
             // join keeps modules this user has not configured; moving it into WHERE would drop
             // those rows.
             string sql = SqlUtil.GetSelSql("A.功能编号,A.功能名称, A.执行模式,B.AuditorID,B.AuditorUser", "SysModuleList AS A LEFT OUTER JOIN EMAuditIndividuationConfig AS B ON A.功能编号 = B.GNID AND B.UserID = @userID", "A.执行模式 = '录入数据'");
             // ParamList is shared instance state, so clearing it drops parameters left over from
             // an earlier call on this object.
             ParamList.Clear();
             ParamList.Add("@userID", userid);
             return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 按照@功能模块及@登录用户ID来查询表EMAuditIndividuationConfig中的记录
        /// </summary>
        /// <param name="funId">功能模块编号GNID</param>
        /// <param name="userid">登录用户ID</param>
        /// <returns></returns>
        public DataSet GetAuditorCongfigDs(int funId, string userid)
        {
            // Returns an empty table when the user has no setting for that module; callers can
            // test Tables[0].Rows.Count.
            string sql = SqlUtil.GetSelSql("*", "EMAuditIndividuationConfig", "UserID=@userID and GNID=@funId");

            ParamList.Clear();
            ParamList.Add("@userID", userid);
            ParamList.Add("@funId", funId);

            return DaoService.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// add or modify config
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="GNID"></param>
        /// <param name="auditUserID"></param>
        /// <param name="auditUserName"></param>
        /// <returns></returns>
        public int AddAuditorCongfig(string userID, int GNID
            , string auditUserID, string auditUserName)
        {
            int n = 0;
            // The same parameter set serves the existence check and whichever write follows, so
            // all four parameters are added before any SQL runs.
            ParamList.Clear();
            ParamList.Add("@userID", userID);
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@AuditorID", auditUserID);
            ParamList.Add("@AuditorUser", auditUserName);
            string sql = SqlUtil.GetSelSql("*", "EMAuditIndividuationConfig", "UserID=@userID and GNID=@GNID");
            // If a row for this user and GNID already exists, its auditor columns are overwritten;
            // otherwise a new row is inserted.
            if (DaoService.GetDBDataSet(sql, ParamList).Tables[0].Rows.Count > 0)
            {
                sql = SqlUtil.GetUpdatesql("EMAuditIndividuationConfig", "AuditorID=@AuditorID,AuditorUser=@AuditorUser", "UserID=@userID and GNID=@GNID");
                n = DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            }
            else
            {
                sql = SqlUtil.GetInsertsql("EMAuditIndividuationConfig", "UserID,GNID,AuditorID,AuditorUser", "@userID,@GNID,@AuditorID,@AuditorUser");
                n = DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            }
            // n is the affected-row count from ExecuteNonQuery, for example 1 after updating a
            // single existing row.
            return n;
        }

        /// <summary>
        /// 删除审核配置明细
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="GNID"></param>
        /// <returns></returns>
        public int DeleteAuditConfig(string userID, int GNID)
        {
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            // Only the row that matches both the user and the GNID is removed; the count returned
            // is 0 when nothing matched.
            string sql = SqlUtil.GetDelsql("EMAuditIndividuationConfig", "UserID=@UserID and GNID=@GNID");
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
    }
}

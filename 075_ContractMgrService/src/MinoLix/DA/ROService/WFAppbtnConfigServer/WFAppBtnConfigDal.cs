/*
 * Reads and writes per-user approval button settings in WorkFlowApproveBtnConfig, keyed by
 * function ID (GNID) and user ID, where each row holds a continue-approval flag and a start-over
 * flag. The single-row methods build their SQL with SqlUtil and pass values through the inherited
 * ParamList. Each method clears ParamList before adding its own parameters, so calls must not
 * overlap on one instance. GetConfigWFBtnShow joins the module list with one user's settings to
 * make an editable grid, and CreateDataAda merges that grid back into the table through a data
 * adapter.
 */
using RemObjects.SDK.Server;
using System.Data;
using System.Data.Common;

/// <summary>
/// 工作流按钮元功能配置Dal
/// </summary>
namespace MinoLix.DA.ROService.WFAppbtnConfigServer
{
    public class WFAppBtnConfigDal : DAOBase
    {

        /// <summary>
        /// 获取流程按钮配置信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataSet GetWFAppBtnInfo(int GNID, string userID)
        {
            // Matches on both GNID and UserID, so the caller gets only this user's setting for
            // this function, or an empty table.
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "WorkFlowApproveBtnConfig", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            return DaoService.GetDBDataSet(selSql, ParamList);
        }

        /// <summary>
        /// 插入工作流审批按钮配置
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="isContinueApp"></param>
        /// <param name="isStartApp"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public int InsertWFAppBtnInfo(int GNID, bool isContinueApp, bool isStartApp, string userID)
        {
            // Nothing here checks whether a row for this GNID and UserID already exists; the
            // returned count is whatever DaoService.ExecuteNonQuery reports.
            string insertSql = MinoLix.Util.Str.SqlUtil.GetInsertsql("WorkFlowApproveBtnConfig", "GNID,UserID,IsContinueApprove,IsStartApprove", "@GNID,@UserID,@IsContinueApprove,@IsStartApprove");

            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            ParamList.Add("@IsContinueApprove", isContinueApp);
            ParamList.Add("@IsStartApprove", isStartApp);
            int execResult = DaoService.ExecuteNonQuery(CommandType.Text, insertSql, ParamList);
            return execResult;
        }

        /// <summary>
        /// 删除工作流审批按钮配置
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public int DelWFAppBtnInfo(int GNID,string userID)
        {
            // Removes every row matching both the function and the user.
            string deleteSql = MinoLix.Util.Str.SqlUtil.GetDelsql("WorkFlowApproveBtnConfig", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            int execResult = DaoService.ExecuteNonQuery(CommandType.Text, deleteSql, ParamList);
            return execResult;
        }

        /// <summary>
        /// 修改工作流审批按钮配置
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="isContinueApp"></param>
        /// <param name="isStartApp"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public int modifyWFAppBtnInfo(int GNID, bool isContinueApp, bool isStartApp, string userID)
        {
            //由于sql中暂不提供修改主键功能，因此明确指出
            string updateSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("WorkFlowApproveBtnConfig", "GNID=@GNID,IsContinueApprove=@IsContinueApprove,IsStartApprove=@IsStartApprove,UserID=@UserID","GNID=@GNID and UserID=@UserID");
           
            // GNID and UserID are written back with the same values the WHERE clause matches on,
            // so only the two flags change; if no row matches, nothing is updated.
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            ParamList.Add("@IsContinueApprove", isContinueApp);
            ParamList.Add("@IsStartApprove", isStartApp);
            int execResult = DaoService.ExecuteNonQuery(CommandType.Text, updateSql, ParamList);
            return execResult;
        }

        /// <summary>
        /// 获取要进行配置的数据(将用户编号对应的
        /// </summary>
        /// <param name="GNType"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataSet GetConfigWFBtnShow(string GNType, string userID)
        {
            // The LEFT OUTER JOIN keeps every module of the category whose 执行模式 is '录入数据', even
            // when this user has no settings row; those modules come back with null 允许继续审批 and
            // 允许从头审批. The user filter sits in the ON clause, so other users' rows are not joined.
            // These aliases are the column names CreateDataAda reads back.
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("A.功能编号,A.功能名称, A.执行模式, A.功能类别, B.IsContinueApprove AS 允许继续审批, B.IsStartApprove AS 允许从头审批", "dbo.SysModuleList AS A LEFT OUTER JOIN dbo.WorkFlowApproveBtnConfig AS B ON A.功能编号 = B.GNID AND B.UserID = @userID","功能类别=@GNType AND A.执行模式 = '录入数据'");           
            ParamList.Clear();    
            ParamList.Add("@GNType", GNType);
            ParamList.Add("@UserID", userID);
            return DaoService.GetDBDataSet(selSql, ParamList);
        }

        /// <summary>
        /// 获取要进行配置的数据,根据视图进行获取
        /// </summary>
        /// <param name="GNType"></param>
        /// <returns></returns>
        public DataSet GetConfigWFBtnShow(string GNType)
        {
            // Same category filter, but it reads the prepared view instead of building the join
            // here, so no user ID is involved.
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMConWorkFlowBtnShowAssView", "功能类别=@GNType");
            ParamList.Clear();
            ParamList.Add("@GNType", GNType);
            return DaoService.GetDBDataSet(selSql, ParamList);
        }

        /// <summary>
        /// 数据表的修改
        /// </summary>
        /// <param name="newConfigDS"></param>
        /// <param name="userID"></param>
        public void CreateDataAda(DataSet newConfigDS, string userID)
        {
            // Merges an edited grid (columns 功能编号, 功能名称, 允许继续审批, 允许从头审批, the shape
            // GetConfigWFBtnShow returns) into this user's stored rows.
            DataSet dataSet = new DataSet();

            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "WorkFlowApproveBtnConfig", "UserID=@UserID");
            DbDataAdapter adapter = DaoService.GetDBDataAdapter();
            // The command builder derives from the select below the INSERT and UPDATE commands
            // that adapter.Update needs; without it, Update could not write the added or edited
            // rows.
            DaoService.GetDBCommandBuilder(adapter);
            adapter.SelectCommand = DaoService.GetDbCommand();
            adapter.SelectCommand.CommandText = selSql;

            DbParameter paramUserID = adapter.SelectCommand.CreateParameter();
            paramUserID.ParameterName = "@UserID";
            paramUserID.Value = userID;

            adapter.SelectCommand.Parameters.Add(paramUserID);
            // Fill loads all of the user's existing rows into Tables[0]. That table is both the
            // lookup for matching and the change set that Update later writes.
            adapter.Fill(dataSet);

            foreach (DataRow newRow in newConfigDS.Tables[0].Rows)
            {
                // Matching uses a DataTable filter expression built from the function ID text:
                // 功能编号 105 gives "GNID=105". Only the first match is edited.
                DataRow[] matList = dataSet.Tables[0].Select("GNID=" + newRow["功能编号"].ToString());

                if (matList.Length > 0)
                {
                    matList[0].BeginEdit();
                    matList[0]["IsContinueApprove"] = newRow["允许继续审批"];
                    matList[0]["IsStartApprove"] = newRow["允许从头审批"];
                    matList[0].EndEdit();
                }
                else
                {
                    // When no stored row exists for this function, a new row is added with the
                    // user ID and function name, so Update issues an insert for it.
                    DataRow dtRow = dataSet.Tables[0].NewRow();
                    dtRow["GNID"] = newRow["功能编号"].ToString();
                    dtRow["UserID"] = userID;
                    dtRow["GNName"] = newRow["功能名称"];
                    dtRow["IsContinueApprove"] = newRow["允许继续审批"];
                    dtRow["IsStartApprove"] = newRow["允许从头审批"];
                    dataSet.Tables[0].Rows.Add(dtRow);
                }
            }
            // Sends the added and edited rows to the database; stored rows for functions absent
            // from the grid are left untouched.
            adapter.Update(dataSet);  //刷新数据
        }
    }
}

/*
 * Reads workflow module configuration from SysModuleList by function number, reads and updates the
 * contract run-watch table by contract draft number, and reads approve-button settings per
 * function and user. GetFieldEmpInfo chains several of these lookups: it takes the module's table
 * and key field from GetSysConfigForWF, reads a user number from that table, then loads the
 * employee. Depending on the mode, it then widens the result to the approving staff of that
 * employee's department or parent department. Every method that builds its own SQL clears the
 * inherited ParamList before adding its parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DataModel.WorkFlow;
using WFDA = MinoLix.DA.WorkFlow;

namespace MinoLix.DA
{
    /// <summary>
    /// 模块列表DAO
    /// </summary>
    public class ModuleListDAO : DAOBase
    {
        DataSet dsModuleList = new DataSet();

        public ModuleListDAO()
        {
        }

        #region 查询SysModuleList得到功能列表

        /// <summary>
        /// Returns all SysModuleList columns for one function number; GetFieldEmpInfo reads 数据表名称
        /// and 关键字段名称 from the first row of this result.
        /// </summary>
        public DataSet GetSysConfigForWF(int GNID)
        {
            string sqlStr = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@GNID");
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            return DaoService.GetDBDataSet(CommandType.Text, sqlStr, ParamList);
        }

        /// <summary>
        /// Same lookup as above, but mapped to SysModuleInfo through a GeneralTableDAO bound to
        /// SysModuleList and filtered on 功能编号. No match gives null; several matches give the first
        /// record.
        /// </summary>
        public SysModuleInfo GetSysModuleForWF(int GNID)
        {
            WFDA.GeneralTableDAO da = new WFDA.GeneralTableDAO("SysModuleList");
            List<SysModuleInfo> list = da.GetRecords<SysModuleInfo>(
                new Dictionary<string, object>() { { "功能编号", GNID } });

            if (list.Count == 0)
            {
                return null;
            }
            else {
                return list[0];
            }
        }

        #endregion

        #region 更新合同运行监控表的合同草案运行阶段

        /// <summary>
        /// 更新合同运行监控表的合同草案运行阶段
        /// </summary>
        /// <param name="HTDtaftID">合同草案编号</param>
        /// <param name="runState">运行阶段编号</param>
        public void UpdateHTRunWatchTable(string HTDtaftID, string runState)
        {
            // Sets 合同草案运行阶段 on every row with the given draft number; the affected-row count from
            // ExecuteNonQuery is discarded.
            string sqlStr = SqlUtil.GetUpdatesql("合同运行监控表", "合同草案运行阶段=@runState", "合同草案编号=@HTDtaftID");
            ParamList.Clear();
            ParamList.Add("@runState", runState);
            ParamList.Add("@HTDtaftID", HTDtaftID);
            DaoService.ExecuteNonQuery(CommandType.Text, sqlStr, ParamList);
        }

        #endregion 

        #region 查询合同运行监控表,根据合同草案编号得到运行监控信息

        public DataSet GetHTRunWatchInfo(string HTDtaftID)
        {
            string sqlStr = SqlUtil.GetSelSql("*", "合同运行监控表", "合同草案编号=@HTDtaftID");
            ParamList.Clear();
            ParamList.Add("@HTDtaftID", HTDtaftID);
            return DaoService.GetDBDataSet(CommandType.Text, sqlStr, ParamList);
        }

        #endregion 

        public DataSet GetWFAppBtnInfo(int GNID, string userID)
        {
            // Both the function number and the user must match for a button-configuration row to
            // be returned.
            string sqlStr = SqlUtil.GetSelSql("*", "WorkFlowApproveBtnConfig", "GNID=@GNID and UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);
            ParamList.Add("@UserID", userID);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }

        /// <summary>
        /// 获取某个字段下的人员Info记录集合
        /// </summary>
        public DataSet GetFieldEmpInfo(int gnid, string feildName, int refSourceMode, string keyFeildVlaue)
        {
            DataSet dsResult = new DataSet();
            // An empty field name, or a mode of 0 or below, returns the empty DataSet created
            // above, which has no tables at all.
            if (!String.IsNullOrEmpty(feildName) && refSourceMode > 0)
            {
                DataSet dsModuleInfo = GetSysConfigForWF(gnid);
                if (!DataSetUtil.IsEmptyRows(dsModuleInfo))
                {
                    // Names cannot be bound as parameters, so the field, table and key-column
                    // names go into the SQL text and only the key value is bound.
                    string tableName = dsModuleInfo.Tables[0].Rows[0]["数据表名称"].ToString();
                    string keyField = dsModuleInfo.Tables[0].Rows[0]["关键字段名称"].ToString();

                    string approveEmpSql = SqlUtil.GetSelSql(feildName, tableName, keyField + "=@keyFeildVlaue");
                    ParamList.Clear();
                    ParamList.Add("@keyFeildVlaue", keyFeildVlaue);
                    DataSet tmpEmpDS = DaoService.GetDBDataSet(approveEmpSql, ParamList);
                    if (!DataSetUtil.IsEmptyRows(tmpEmpDS))
                    {
                        // Only the first row is used, and the field's value is treated as an
                        // employee number for the 员工视图 lookup.
                        string userID = tmpEmpDS.Tables[0].Rows[0][feildName].ToString();
                        string sqlStr = SqlUtil.GetSelSql("*", "员工视图", "员工编号=@userID");
                        ParamList.Clear();
                        ParamList.Add("@userID", userID);
                        // Any mode other than 2 or 3 (for example 1) stops here and returns the
                        // employee's own rows from 员工视图.
                        dsResult = DaoService.GetDBDataSet(sqlStr, ParamList);
                        // Mode 2: when the employee was found, the result is replaced by staff
                        // with 是否参与审签=1 in that employee's department. When the employee was not
                        // found, the empty employee result is returned as is.
                        if (refSourceMode == 2)
                        {
                            if (!DataSetUtil.IsEmptyRows(dsResult))
                            {
                                string departmentID = dsResult.Tables[0].Rows[0]["部门编号"].ToString();
                                string searchDepServiceEmp = SqlUtil.GetSelSql("*", "参与审批员工视图", "部门编号=@depID and 是否参与审签=1");
                                ParamList.Clear();
                                ParamList.Add("@depID", departmentID);
                                dsResult = DaoService.GetDBDataSet(searchDepServiceEmp, ParamList);
                            }
                        }
                        else if (refSourceMode == 3)
                        {
                            // Mode 3 compares the employee's 上级部门编号 with the view's 上级部门编号 column.
                            // It therefore returns approving staff whose parent department is the
                            // same as the employee's.
                            if (!DataSetUtil.IsEmptyRows(dsResult))
                            {
                                string departmentID = dsResult.Tables[0].Rows[0]["上级部门编号"].ToString();
                                string searchDepServiceEmp = SqlUtil.GetSelSql("*", "参与审批员工视图", "上级部门编号=@depID and 是否参与审签=1");
                                ParamList.Clear();
                                ParamList.Add("@depID", departmentID);
                                dsResult = DaoService.GetDBDataSet(searchDepServiceEmp, ParamList);
                            }
                        }
                    }
                }
            }
            return dsResult;
        }
    }
}

/*
 * Maintains roles, role permission templates and user-role assignments through parameterized SQL
 * that SqlUtil builds and DataAccess runs. Roles live in RoleList. A role's permission set sits in
 * PopedomRole, keyed by the role ID in its UserID column. Each user's role ID and name are stored
 * in popedom, and each user's own permission rows in PopedomOperate are copied from their role's
 * PopedomRole rows. Methods that bind parameters first clear the inherited ParamList, so a nested
 * call wipes its caller's parameters and the caller must refill them before its next statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.PermissionsManager.DataSetUpdate;

namespace MinoLix.PermissionsManager.RoleBusinessServer
{
    public class RoleBusinessServerDAL : DAOBase
    {
        /// <summary>
        /// Converts permission lists to DataTables and writes tables or data sets back to
        /// PopedomRole and PopedomOperate; created once per DAL instance and reused by
        /// SaveRolePermissions and SynchronousUserFromRole.
        /// </summary>
        private DataSetUpdate.DataSetUpdate MyDataSetUpdate;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public RoleBusinessServerDAL()
        {
            MyDataSetUpdate = new DataSetUpdate.DataSetUpdate();
        }

        /// <summary>
        /// 查询所有角色及对应权限
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryAllRoleAndPermissions()
        {
            // Reads every row of EMRoleAndPermissionsView with no column list and no filter, so no
            // parameters are needed.
            string sqlDelToDoListTemplate = SqlUtil.GetSelSql(null, "EMRoleAndPermissionsView");
            return DataAccess.GetDBDataSet(sqlDelToDoListTemplate, null);
        }
        /// <summary>
        /// 查询该部门是否存在相同角色名的角色
        /// </summary>
        /// <param name="piDepartmentName">部门名称</param>
        /// <param name="piRoleID">角色ID</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Role> QueryRoleByDepartAndRoleN(string piDepartmentName, string piRoleID)
        {
            // Starts as an empty list so that a query with no rows returns an empty list rather
            // than null; only an exception yields null.
            List<Role> tempReturn = new List<Role>();
            try
            {
                DataSet tempDataSet = new DataSet();
                // Selects roles in the same department whose ID differs from piRoleID; AddRole
                // then checks these for a clash with the new name.
                string sqlTemplate = SqlUtil.GetSelSql("*", "RoleList", "DepartmentNAME=@DepartmentNAME and RoleID<>@RoleID");
                ParamList.Clear();
                ParamList.Add("@DepartmentNAME", piDepartmentName);
                ParamList.Add("@RoleID", piRoleID);
                tempDataSet = DataAccess.GetDBDataSet(sqlTemplate, ParamList);
                if (tempDataSet != null && tempDataSet.Tables[0].Rows.Count > 0)
                {
                    tempReturn = tempDataSet.DataSetToEntityList<Role>();
                }
            }
            catch (Exception eX)
            {
                ErrLogger.Error(eX);
                // Callers must handle null: AddRole calls Where on this result, so a null here
                // throws there and AddRole's catch turns it into -1.
                tempReturn = null;
            }
            return tempReturn;
        }

        /// <summary>
        /// 查询所有角色
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryAllRole(string UserID)
        {
            DataSet tempDataSet = new DataSet();

            // Only the literal user ID "Admin" sees every role; any other user sees roles whose
            // DepartmentID contains their department number, plus all roles flagged IsOpen.
            if (UserID != "Admin")
            {
                DataSet depID = DepartmentIDFromUserID(UserID);
                // If the user has no row in 员工表, id stays "" and the LIKE pattern becomes "%%",
                // which matches every non-null DepartmentID.
                string id = "";
                if (!DataSetUtil.IsEmptyRows(depID))
                {
                    // Only the first matching employee row is used, so a user with several rows is
                    // scoped by whichever row the query returns first.
                    id = depID.Tables[0].Rows[0]["部门编号"].ToString();
                }
                string sqlTemplate = SqlUtil.GetSelSql("*", "RoleList", "DepartmentID like @strDepartmentid or IsOpen=@IsOpen");
                ParamList.Clear();
                ParamList.Add("@IsOpen", true);
                // Wrapping the number in % makes this a substring match, so for department "12"
                // the pattern "%12%" also matches IDs such as "112" or "120".
                ParamList.Add("@strDepartmentid", "%" + id + "%");
                tempDataSet = DataAccess.GetDBDataSet(sqlTemplate, ParamList);
            }
            else
            {
                //人力资源管理员
                string sqlTemplate = SqlUtil.GetSelSql(null, "RoleList");
                tempDataSet = DataAccess.GetDBDataSet(sqlTemplate, null);
            }

            return tempDataSet;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet DepartmentIDFromUserID(string UserID)
        {
            // Takes a user ID and returns its department number from 员工表; QueryAllRole reads
            // column 部门编号 from the first row.
            string sqlTemplate = SqlUtil.GetSelSql("部门编号", "员工表", " 员工编号=@RoleId ");
            ParamList.Clear();
            ParamList.Add("@RoleId", UserID);
            return DataAccess.GetDBDataSet(sqlTemplate, ParamList);
        }


        /// <summary>
        /// 查询角色的权限
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<Permissions> QueryRolePermissions(string Roleid)//传入角色ID
        {
            List<Permissions> tempReturn = new List<Permissions>();
            try
            {
                DataSet tempDataSet = new DataSet();
                // An empty role ID means no filter: every PopedomRoleView row is returned instead
                // of one role's rows.
                if (Roleid != "")
                {
                    string sqlTemplate = SqlUtil.GetSelSql("*", "PopedomRoleView", " UserID=@RoleId ", "功能类别");
                    ParamList.Clear();
                    ParamList.Add("@RoleId", Roleid);
                    tempDataSet = DataAccess.GetDBDataSet(sqlTemplate, ParamList);
                }
                else
                {
                    string sqlTemplate = SqlUtil.GetSelSql("*", "PopedomRoleView", "", "功能类别");
                    tempDataSet = DataAccess.GetDBDataSet(sqlTemplate, null);
                }
                // When the query returns no rows the empty list from the start is kept;
                // CopyRolePermissions treats an empty list and a null list alike.
                if (tempDataSet != null && tempDataSet.Tables[0].Rows.Count > 0)
                {
                    tempReturn = tempDataSet.DataSetToEntityList<Permissions>();
                }
            }
            catch (Exception eX)
            {
                ErrLogger.Error(eX);
                tempReturn = null;
            }
            return tempReturn;
        }

        /*添加所有功能时根据RoleID查询权限*/
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryAllAndRolePermissions(string Roleid)//传入角色ID
        {
            // Unlike QueryRolePermissions, this returns the raw DataSet and always filters by
            // role, so an empty ID selects only rows whose UserID is empty.
            string sqlDel = SqlUtil.GetSelSql("*", "PopedomRoleView", "UserID=@UserID", "功能类别");
            ParamList.Clear();
            ParamList.Add("@UserID", Roleid);
            return DataAccess.GetDBDataSet(sqlDel, ParamList);
        }

        /// <summary>
        /// 是否已经存在该角色名  CallType 0添加 判断该角色是否存在 1修改
        /// </summary>
        /// <param name="RoleName"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool IsNewRoleName(string RoleID, string RoleName, int CallType)
        {
            bool tempRes = false;
            try
            {
                string selStr = "";
                // CallType 0 and 2 check the name against every role; any other value excludes the
                // role's own ID, so renaming a role to its current name still counts as new.
                if (CallType == 0 || CallType == 2)
                {
                    selStr = SqlUtil.GetSelSql("RoleName", "RoleList", "RoleName=@RoleName");
                    ParamList.Clear();
                    ParamList.Add("@RoleName", RoleName);
                }
                else
                {
                    selStr = SqlUtil.GetSelSql("RoleName", "RoleList", " RoleName=@RoleName and RoleID<>@RoleID");
                    ParamList.Clear();
                    ParamList.Add("@RoleName", RoleName);
                    ParamList.Add("@RoleID", RoleID);
                }
                DataSet RoleIDDs = DataAccess.GetDBDataSet(selStr, ParamList);

                // Returns true only when the extension check passes and the query returned zero
                // rows; any exception is logged and yields false, which AddRole reports as -11.
                if (!RoleIDDs.IsNullOrEmpty() && RoleIDDs.Tables[0].Rows.Count <= 0)
                {
                    tempRes = true;
                }
            }
            catch (Exception eX)
            {
                ErrLogger.Error(eX);
                tempRes = false;
            }

            return tempRes;
        }



        /// <summary>
        /// 增加一个角色
        /// </summary>
        /// <param name="piRole">角色列表</param>
        /// <param name="CallType">0添加 1修改</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int AddRole(List<Role> piRole, int CallType)
        {
            // Return codes: -11 means a role name already exists, -1 means an exception was
            // caught; otherwise the value is the result of the last statement run for the last
            // role in the list.
            int tempRes = -1;
            try
            {
                string RoleID, RoleName, DepartmentNAME;
                bool IsOpen;
                int RoleIsOpen;
                string sql = "";
                for (int i = 0; i < piRole.Count; i++)
                {
                    RoleID = piRole[i].RoleID.ToString();
                    RoleName = piRole[i].RoleNAME;
                    IsOpen = piRole[i].IsOpen;
                    // Turns the bool into 1 or 0 through its string form, so true becomes 1 and
                    // false becomes 0 for the IsOpen column.
                    RoleIsOpen = IsOpen.ToString().ToLower() == "true" ? 1 : 0;
                    DepartmentNAME = piRole[i].DepartmentNAME;
                    string DepartmentID = piRole[i].DepartmentID;
                    // IsNewRoleName clears and refills ParamList, so the parameters for this role
                    // are added only later, at the shared block below.
                    if (!IsNewRoleName(RoleID, RoleName, CallType))
                    {
                        // The method returns at the first duplicate name, so roles earlier in the
                        // list that were already written stay written.
                        return -11;//表示已经存在该角色名称
                    }
                    // Both add modes insert a new RoleList row with the five parameters in the
                    // order RoleID, RoleName, IsOpen, DepartmentNAME, DepartmentID.
                    if (CallType == 0 || CallType == 2)
                    {
                        sql = SqlUtil.GetInsertsql("RoleList", null, "@RoleID,@RoleName,@IsOpen,@DepartmentNAME,@DepartmentID");
                    }
                    else//编辑的时候同步到popedom和PopedomRole和PopedomOperate
                    {
                        //先查询是否有相同的角色ID相同，角色名称不同
                        List<Role> tempRoleList = QueryRoleByDepartAndRoleN(DepartmentNAME, RoleID);
                        // Among other roles in the same department, looks for one already using
                        // the new name; the popedom and RoleList updates run only when none does.
                        List<Role> tempRoleList2 = tempRoleList.Where(t => t.RoleNAME == RoleName).ToList();
                        if (tempRoleList2.Count == 0)
                        {
                            //执行同步代码
                            //popedom角色名称
                            sql = SqlUtil.GetUpdatesql("popedom", "Rolename=@RoleName", " RoleID=@RoleID");
                            ParamList.Clear();
                            ParamList.Add("@RoleId", RoleID);
                            ParamList.Add("@RoleName", RoleName);
                            tempRes = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);

                            //修改role
                            sql = SqlUtil.GetUpdatesql("RoleList", "Rolename=@RoleName,Isopen=@IsOpen,DepartmentNAME=@DepartmentNAME,DepartmentID=@DepartmentID", " RoleID=@RoleID");
                        }
                    }
                    // Rebuilt from scratch because IsNewRoleName, QueryRoleByDepartAndRoleN and
                    // the popedom update above all replaced ParamList; the insert and update
                    // statements bind from this same set.
                    ParamList.Clear();
                    ParamList.Add("@RoleId", RoleID);
                    ParamList.Add("@RoleName", RoleName);
                    ParamList.Add("@IsOpen", RoleIsOpen);
                    ParamList.Add("@DepartmentNAME", DepartmentNAME);
                    ParamList.Add("@DepartmentID", DepartmentID);
                    tempRes = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
                    // Only a plain add (CallType 0) fills the new role's PopedomRole rows with
                    // every enabled module; CallType 2 inserts the role without permissions.
                    if (CallType == 0 && tempRes >= 0)
                    {
                        tempRes = InsertIntoPermission(RoleID);
                    }
                }
            }
            catch (Exception eX)
            {
                string msg = eX.Message;
                tempRes = -1;
            }
            return tempRes;
        }

        /// <summary>
        /// 指定角色增加权限，
        /// </summary>
        /// <returns>返回0 操作成功 <0 操作失败</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int InsertIntoPermission(string UserID)
        {
            int Res = -1;
            //执行这句话之前，先尝试删除该角色已经指定的权限
            string sql = SqlUtil.GetDelsql("PopedomRole", "UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@UserID", UserID);
            Res = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            if (Res >= 0)
            {
                //执行这句话实现角色权限的增加
                sql = "INSERT INTO PopedomRole(userid, 功能编号) (SELECT @UserID,功能编号 FROM SysModuleList WHERE 启用 =@flag)";
                ParamList.Clear();
                ParamList.Add("@UserID", UserID);
                ParamList.Add("@flag", true);
                Res = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            }
            return Res;
        }

        /// <summary>
        /// 根据角色ID删除指定的角色权限
        /// </summary>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int DeleteRolePermission(string RoleID)
        {
            string sql = SqlUtil.GetDelsql("PopedomRole", "UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@UserID", RoleID);
            return DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }

        /// <summary>
        /// 根据角色ID删除指定的角色
        /// </summary>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string DeleteRole(string RoleID)
        {
            string tempRes = "";
            int Res = -1;
            //先查询该角色是否有用户，有的话不允许删除
            List<string> piUserID = QueryAllUserPopedom(RoleID);
            if (piUserID.Count > 0)
            {
                return "角色中有用户，不能够删除！";
            }
            //执行这句话之前先清除已经分配给该角色的细化权限
            Res = DeleteRolePermission(RoleID);
            if (Res >= 0)
            {
                //执行这句话实现角色的删除
                string sql = SqlUtil.GetDelsql("RoleList", "RoleID=@RoleID");
                ParamList.Clear();
                ParamList.Add("@RoleId", RoleID);
                Res = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList);
                // An empty string is returned unless the RoleList delete affected at least one
                // row, so callers can tell success only from the success message.
                if (Res > 0)
                {
                    tempRes = "删除角色成功！";
                }
            }
            return tempRes;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet IsUserRole(string RoleID)
        {
            string sqlstr = "";
            DataSet ds = new DataSet();
            // With a role ID this returns that role's users from popedom; with an empty or null ID
            // it returns every popedom row.
            if (!RoleID.EMIsNullOrEmpty())
            {
                sqlstr = SqlUtil.GetSelSql("Roleid,userid,username", "popedom", "RoleID=@RoleID");
                ParamList.Clear();
                ParamList.Add("@RoleId", RoleID);
                ds = DataAccess.GetDBDataSet(CommandType.Text, sqlstr, ParamList);
            }
            else
            {
                sqlstr = SqlUtil.GetSelSql("Roleid,userid,username", "popedom");
                ds = DataAccess.GetDBDataSet(CommandType.Text, sqlstr, null);
            }

            return ds;
        }

        /// <summary>
        /// 进行角色权限指定，
        /// </summary>
        /// <returns>返回0 操作成功 <0 操作失败</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int SaveRolePermissions(List<Permissions> piper)
        {
            int Res = 0;
            string strErr = "";
            // Builds a DataTable whose columns come from the Permissions objects; some of them are
            // display-only fields with no column in PopedomRole.
            DataTable tempDataTable = MyDataSetUpdate.SetDataTable(piper.Cast<object>().ToList());
            int colcount = tempDataTable.Columns.Count;
            // These five names are dropped before the write; the array has one slot per name, so
            // unused slots stay null and are skipped below.
            List<string> UselessCol = new List<string> { "RoleID", "Chinese", "功能名称", "功能类别", "全选" };
            DataColumn[] Col = new DataColumn[UselessCol.Count];
            int temp = 0;
            for (int i = 0; i < colcount; i++)
            {
                if (UselessCol.Contains(tempDataTable.Columns[i].ColumnName))
                {
                    Col[temp] = tempDataTable.Columns[i];
                    temp++;
                }
            }
            // Columns are collected first and removed afterwards, because removing inside the
            // index loop would shift later columns and skip one.
            foreach (DataColumn dc in Col)
            {
                if (dc != null)
                {
                    // 当数据列存在的时候，删除之。
                    tempDataTable.Columns.Remove(dc);
                }
            }
            tempDataTable.AcceptChanges();
            // The error text from UpdateDataTable is not used; only its integer result is
            // returned.
            Res = MyDataSetUpdate.UpdateDataTable(tempDataTable, "PopedomRole", out strErr);
            return Res;
        }

        /// <summary>
        /// 复制权限
        /// </summary>
        /// <param name="OldRoleID"></param>
        /// <param name="NewRoleID"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int CopyRolePermissions(string OldRoleID, string NewRoleID, string NewRoleName)
        {
            List<Permissions> piper = new List<Permissions>();
            int Res = 0;
            piper = QueryRolePermissions(OldRoleID);
            // If the source role has no permissions, or the query failed and returned null, the
            // new role instead gets every enabled module, as a new role would.
            if (piper == null || piper.Count <= 0)
            {
                Res = InsertIntoPermission(NewRoleID);
            }
            else
            {
                for (int i = 0; i < piper.Count; i++)
                {
                    // Each copied row is retargeted to the new role before saving, so the rows are
                    // written under NewRoleID in PopedomRole.
                    piper[i].UserID = NewRoleID;
                }
                Res = SaveRolePermissions(piper);
            }
            return Res;
        }

        /// <summary>
        /// 查询部门
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryDepartment(string DepartmentID)
        {
            string sqlstr = "";
            DataSet ds = new DataSet();
            // With an ID this returns only that department, and only if it is flagged as an
            // independent organization ('True'); without one it returns every department under the
            // same English aliases.
            if (!DepartmentID.EMIsNullOrEmpty())
            {
                sqlstr = SqlUtil.GetSelSql("部门编号 AS DepartmentID, 部门名称 AS Departmentname, 在编标志 AS isuse, 上级部门编号 AS pDepartmentID, 是否独立组织 AS IsIndependent", "部门表", "部门编号=@DepartmentID and 是否独立组织='True'");
                ParamList.Clear();
                ParamList.Add("@DepartmentID", DepartmentID);
                ds = DataAccess.GetDBDataSet(sqlstr, ParamList);
            }
            else
            {
                sqlstr = SqlUtil.GetSelSql("部门编号 AS DepartmentID, 部门名称 AS Departmentname, 在编标志 AS isuse, 上级部门编号 AS pDepartmentID, 是否独立组织 AS IsIndependent", "部门表");
                ds = DataAccess.GetDBDataSet(sqlstr, null);
            }

            return ds;
        }

        /// <summary>
        /// 查询部门人员
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryUserForDepartmentT(string DepartmentID)
        {
            string sqlstr = "";
            DataSet ds = new DataSet();
            // The literal "-1" means every employee; any other value is read as a comma-separated
            // list of department numbers.
            if (DepartmentID != "-1")
            {
                ParamList.Clear();
                // For "'D1','D2'" this adds @DepartmentID0=D1 and @DepartmentID1=D2 to ParamList
                // and returns "@DepartmentID0,@DepartmentID1" for the IN clause.
                string inParams = AddInListParams("@DepartmentID", DepartmentID);
                sqlstr = SqlUtil.GetSelSql("员工编号 AS UserID, 姓名 AS UserName, 岗位编号 AS PostID, 岗位名称 AS PostName, 部门编号 AS DepartmentID, 上级员工编号 AS PUserID,是否参与审签 AS IsChenk, 是否允许发起流程 AS IsStartProcess, 是否外部评测人 AS IsExternalEvaluation, 独立组织编码 AS IsIndependent", "员工表", "部门编号 in (" + inParams + ")");
                ds = DataAccess.GetDBDataSet(sqlstr, ParamList);
            }
            else
            {
                sqlstr = SqlUtil.GetSelSql("员工编号 AS UserID, 姓名 AS UserName, 岗位编号 AS PostID, 岗位名称 AS PostName, 部门编号 AS DepartmentID, 上级员工编号 AS PUserID,是否参与审签 AS IsChenk, 是否允许发起流程 AS IsStartProcess, 是否外部评测人 AS IsExternalEvaluation, 独立组织编码 AS IsIndependent", "员工表");
                ds = DataAccess.GetDBDataSet(sqlstr, null);
            }
            return ds;
        }

        /// <summary>
        /// 查询部门未分配的人员
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public DataSet QueryUserForDepartment(string DepartmentID)
        {
            string sqlstr = "";
            ParamList.Clear();
            string inParams = AddInListParams("@DepartmentID", DepartmentID);
            // First step of three: collect the department's user IDs, collect every user that
            // already has a role, then keep the difference.
            sqlstr = SqlUtil.GetSelSql("UserID", "PopedomView", "部门编号 in (" + inParams + ")");
            //以DepartmentID查询UserID的员工记录
            DataSet DepartmentUserID = DataAccess.GetDBDataSet(sqlstr, ParamList);
            //在popedom查询已分配角色的员工UserID
            sqlstr = SqlUtil.GetSelSql("USERID", "popedom", "(RoleID IS NOT NULL) AND (RoleID <> '')");
            DataSet RoleUser = DataAccess.GetDBDataSet(sqlstr, null);

            List<string> DepartmentUser = new List<string>();
            List<string> RoleUserList = new List<string>();
            List<string> IsAddUserList = new List<string>();
            if (!DataSetUtil.IsNullOrEmpty(DepartmentUserID))
            {
                foreach (DataRow dr in DepartmentUserID.Tables[0].Rows)
                {
                    DepartmentUser.Add(dr["UserID"].ToString());
                }
            }
            if (!DataSetUtil.IsNullOrEmpty(RoleUser))
            {
                foreach (DataRow dr in RoleUser.Tables[0].Rows)
                {
                    RoleUserList.Add(dr["UserID"].ToString());
                }
            }
            // Set difference with duplicates removed: department users {A, B, C} minus assigned
            // users {B} gives {A, C}.
            IsAddUserList = IsAdd(DepartmentUser, RoleUserList); //得到未分配角色的员工UserID
            string IsUserStr = "";
            //将UserID转换成字符串
            for (int i = 0; i < IsAddUserList.Count; i++)
            {
                // Each ID is quoted with its single quotes doubled, so A and O'B become
                // 'A','O''B', (the trailing comma is stripped below).
                IsUserStr = IsUserStr + "'" + IsAddUserList[i].ToString().Replace("'", "''") + "',";
            }
            if (IsUserStr.Length <= 0) //没有符合条件的用户，返回NULL
            {
                // Returns null, not an empty DataSet, when every department user already has a
                // role or the department has none.
                return null;
            }
            IsUserStr = IsUserStr.Substring(0, IsUserStr.Length - 1);
            string strSql = SqlUtil.GetSelSql("员工编号 AS UserID, 姓名 AS UserName, 岗位编号 AS PostID, 岗位名称 AS PostName, 部门编号 AS DepartmentID, 上级员工编号 AS PUserID", "员工表", "员工编号 in (" + IsUserStr + ")");
            return DataAccess.GetDBDataSet(strSql, null);
        }

        /// <summary>
        /// 批量往角色添加用户
        /// </summary>
        /// <param name="piRoleUser"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int AddUserToRole(List<RoleUser> piRoleUser)
        {
            // Every entry is taken to belong to the first entry's role; an empty list throws here
            // because element 0 does not exist.
            string RoleID = piRoleUser[0].RoleID;
            int ret = 0;
            List<string> piUserID = new List<string>();
            foreach (var item in piRoleUser)
            {
                piUserID.Add(item.UserID);
            }
            // Treats the incoming list as the complete new membership: users not yet in the role
            // are added, and current members missing from the list are removed.
            List<string> tempUserDs = QueryAllUserPopedom(RoleID);
            List<string> AddUsers = IsAdd(piUserID, tempUserDs); //得到新增的员工
            // For current members {A, B} and incoming {B, C}, AddUsers is {C} and DelUsers is {A};
            // B is left untouched.
            List<string> DelUsers = IsDelete(piUserID, tempUserDs);  //得到已删除的员工
            foreach (string dr in AddUsers)
            {
                if (dr != null)
                {
                    ret = AddpopedomRole(RoleID, ret, dr);
                }
            }
            foreach (string dr in DelUsers)
            {
                if (dr != null)
                {
                    // Removal deletes the user's PopedomOperate rows and then clears RoleID and
                    // RoleName in popedom.
                    DeleteRoleUser(dr);
                    ret = UpdatepopedomRole(dr, "", "");
                }
            }
            // Returns the result of the last add or removal; with no changes it stays 0.
            return ret;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int AddpopedomRole(string piRoleID, int iErroe, string info)
        {
            // Clears the user's own permission rows so that the copy below replaces them instead
            // of adding to them.
            string strSql = SqlUtil.GetDelsql("PopedomOperate", "UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@UserID", info);
            iErroe = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            if (iErroe >= 0)
            {
                // The always-false filter returns no rows, only PopedomOperate's column list,
                // which drives the dynamic insert.
                string selStr = SqlUtil.GetSelSql("*", "PopedomOperate", " 1<>1");
                DataSet rulesDs = DataAccess.GetDBDataSet(CommandType.Text, selStr, null);
                string temp = "";
                string templ = "";
                // Builds two lists: temp holds every column, and templ holds every column except
                // UserID. With columns UserID, A, B these give "UserID,A,B" and "A,B".
                for (int i = 0; i < rulesDs.Tables[0].Columns.Count; i++)
                {
                    if (rulesDs.Tables[0].Columns[i].ColumnName != "UserID")
                    {
                        templ = templ + rulesDs.Tables[0].Columns[i].ColumnName + ",";
                    }
                    temp = temp + rulesDs.Tables[0].Columns[i].ColumnName + ",";
                }
                if (temp.Length > 0 && templ.Length > 0)
                {
                    temp = temp.Substring(0, temp.Length - 1);
                    templ = templ.Substring(0, templ.Length - 1);
                }
                else
                {
                    // When the table reports no columns, the copy and the popedom update are both
                    // skipped.
                    return iErroe;
                }
                // The select puts @UserID first and then templ, so it lines up with temp only
                // while UserID is PopedomOperate's first column, and PopedomRole must have each of
                // the other columns by the same name.
                strSql = "insert into PopedomOperate(" + temp + ") (select @UserID," + templ + " from PopedomRole where UserID=@RoleID)";
                ParamList.Clear();
                ParamList.Add("@UserID", info);
                ParamList.Add("@RoleID", piRoleID);
                iErroe = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            // Runs whatever the copy returned, and its result becomes the method's return value,
            // so a failed copy can still report success here.
            iErroe = UpdatepopedomRole(info, piRoleID, RoleUserIDQueryName(piRoleID));
            return iErroe;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string RoleUserIDQueryName(string UserId)
        {
            string RoleName = "";
            string selStr = SqlUtil.GetSelSql("RoleName", "RoleList", "RoleID=@UserId");
            ParamList.Clear();
            ParamList.Add("@UserId", UserId);
            DataSet RoleIDDs = DataAccess.GetDBDataSet(CommandType.Text, selStr, ParamList);
            if (!RoleIDDs.IsNullOrEmpty())
            {
                // Takes the first matching row; an unknown role ID yields an empty name.
                RoleName = RoleIDDs.Tables[0].Rows[0]["RoleName"].ToString();
            }
            return RoleName;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int UpdatepopedomRole(string UserId, string RoleID, string RoleName)
        {
            // Sets the user's role ID and name in popedom; AddUserToRole passes two empty strings
            // to detach a user from their role.
            string strSql = SqlUtil.GetUpdatesql("popedom", "RoleID=@RoleID,RoleName=@RoleName", "UserID=@UserId");
            ParamList.Clear();
            ParamList.Add("@RoleID", RoleID);
            ParamList.Add("@RoleName", RoleName);
            ParamList.Add("@UserId", UserId);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string AddInListParams(string piName, string piValues)
        {
            List<string> names = new List<string>();
            // Each item is trimmed and, if quoted, loses its outer quotes with doubled quotes
            // undone, so 'O''B' binds as O'B. An empty input still yields one parameter holding
            // "".
            string[] items = piValues.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                string name = piName + i;
                // Appends to ParamList without clearing, so the caller clears it first and can add
                // nothing between this call and the query.
                ParamList.Add(name, item);
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private List<string> IsAdd(List<string> List1, List<string> List2)
        {
            // Items of List1 that are absent from List2; Except also drops duplicates, so {A, A,
            // B} minus {B} is {A}.
            return List1.Except(List2).ToList();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private List<string> IsDelete(List<string> List1, List<string> List2)
        {
            // The reverse direction: items of List2 that are absent from List1.
            return List2.Except(List1).ToList();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int DeleteRoleUser(string piRoleID)
        {
            int Res = -1;
            string strSql = "";
            // Callers pass a user ID; this removes that user's PopedomOperate rows and leaves
            // popedom unchanged.
            strSql = SqlUtil.GetDelsql("PopedomOperate", "UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@UserID", piRoleID);
            Res = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);

            return Res;
        }

        /// <summary>
        /// 得到某个角色下面的所有员工的UserID
        /// </summary>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private List<string> QueryAllUserPopedom(string RoleID)
        {
            List<string> tempUserList = new List<string>();
            try
            {
                string selStr = SqlUtil.GetSelSql("userid", "Popedom", "RoleID=@RoleID");
                ParamList.Clear();
                ParamList.Add("@RoleID", RoleID);
                // On an exception the error is logged and the list gathered so far is returned,
                // which may be empty; DeleteRole reads an empty list as a role without users.
                DataSet tempUserList1 = DataAccess.GetDBDataSet(selStr, ParamList);
                if (!DataSetUtil.IsNullOrEmpty(tempUserList1))
                {
                    foreach (DataRow dr in tempUserList1.Tables[0].Rows)
                    {
                        tempUserList.Add(dr["userid"].ToString());
                    }
                }
            }
            catch (Exception eX)
            {
                ErrLogger.Error(eX);
            }
            return tempUserList;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool IsUserInPopedom(string UserID)
        {
            bool tempRes = false;
            string selStr = SqlUtil.GetSelSql("userid", "Popedom", "userid=@userid");
            ParamList.Clear();
            ParamList.Add("@userid", UserID);
            DataSet tempDataSet = DataAccess.GetDBDataSet(selStr, ParamList);
            // True when at least one popedom row has this user ID.
            if (tempDataSet.Tables[0].Rows.Count > 0)
            {
                tempRes = true;
            }

            return tempRes;
        }

        /// <summary>
        /// 同步RoleID的用户功能权限
        /// </summary>
        /// <param name="RoleID"></param>        
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int SynchronousUserFromRole(string RoleID)
        {
            int Res = 0;
            //获取选择的角色的用户
            string sqlstr = "";
            sqlstr = SqlUtil.GetSelSql("Roleid,userid,username", "popedom", "RoleID=@RoleID");
            ParamList.Clear();
            ParamList.Add("@RoleID", RoleID);
            DataSet RoleUserDs = DataAccess.GetDBDataSet(CommandType.Text, sqlstr, ParamList);
            // Returns 1 without writing when no user holds the role; otherwise the result is the
            // last UpdateDataSet call.
            if (RoleUserDs.Tables[0].Rows.Count <= 0)//该角色下没有指派给用户
            {
                return 1;
            }
            foreach (DataRow dr in RoleUserDs.Tables[0].Rows)
            {
                // An empty PopedomOperate table is fetched for each user, so each user's rows are
                // saved separately.
                string selStr = SqlUtil.GetSelSql("*", "PopedomOperate", " 1<>1");
                DataSet userPermissionsDs = DataAccess.GetDBDataSet(CommandType.Text, selStr, null);

                //查询角色里面的权限
                sqlstr = SqlUtil.GetSelSql("*", "PopedomRole", " UserID=@UserID");
                ParamList.Clear();
                ParamList.Add("@UserID", dr["Roleid"].ToString());
                DataSet RolePermissionsDs = DataAccess.GetDBDataSet(CommandType.Text, sqlstr, ParamList);
                // Users are resynced only when the role has permission rows; if it has none, their
                // existing PopedomOperate rows are kept.
                if (!RolePermissionsDs.IsNullOrEmpty())
                {
                    // The user's old rows are deleted before the new ones are saved, so a failed
                    // save leaves the user with no permission rows.
                    DeleteRoleUser(dr["userid"].ToString());
                    foreach (DataRow rDr in RolePermissionsDs.Tables[0].Rows)
                    {
                        // Changes the role row only in the in-memory DataSet; PopedomRole is not
                        // written here.
                        rDr["UserID"] = dr["userid"].ToString();
                        // Copies values by position, so PopedomRole and PopedomOperate need the
                        // same number of columns in the same order.
                        userPermissionsDs.Tables[0].Rows.Add(rDr.ItemArray);
                    }
                    string strErr = "";
                    // The error text is ignored; each user's save overwrites Res.
                    Res = MyDataSetUpdate.UpdateDataSet(userPermissionsDs, "PopedomOperate", out strErr);
                }
            }
            return Res;
        }
    }
}

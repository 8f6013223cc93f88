/*
 * Data access for user accounts (Popedom), per-user and per-role feature rights (PopedomOperate,
 * PopedomRole) and the employee/post/department lookups used when granting them. Every query
 * shares the inherited ParamList, and each method clears it before adding its own parameters.
 * AddInParams appends to that list without clearing, so callers clear first and then build the IN
 * clause. Account creation hashes the password, checks for a duplicate user id and login name,
 * inserts into popedom, and then rebuilds the user's PopedomOperate rows from the enabled entries
 * of SysModuleList. UpdatePopedom reconciles both rights tables with SysModuleList, using the
 * IsAdd/IsDelete set differences to decide which feature rows to add or remove for every existing
 * user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Security;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.PermissionsManager.DataSetUpdate;

namespace MinoLix.PermissionsManager.UserBusinessServer
{
    public class UserBusinessServerDAL : DAOBase
    {
        /// <summary>
        /// Converts lists of Permissions objects into a DataTable and writes it back for
        /// UserPermissionsSave.
        /// </summary>
        private DataSetUpdate.DataSetUpdate MyDataSetUpdate;

        public UserBusinessServerDAL()
        {
            MyDataSetUpdate = new DataSetUpdate.DataSetUpdate();
        }

        #region 权限时选择

        /// <summary>
        ///按用户编号查询用户
        /// </summary>
        /// <returns></returns>
        public DataSet UserQueryByUserID(string Userid)
        {
            DataSet ds = new DataSet();
            string strSql = "";
            // Cleared before AddInParams, because AddInParams only appends to the shared list.
            ParamList.Clear();
            // Userid.Trim() throws on null.
            if (Userid.Trim() != "")
            {
                // Userid is a comma-separated id list; for example "U1,'U2'" becomes "USERID in
                // (@UserID0,@UserID1)" with values U1 and U2.
                strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView", "USERID in (" + AddInParams(Userid, "UserID") + ")");
            }
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// 获得人员的权限
        /// </summary>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public DataSet UserPermissionsShow(string Userid)
        {
            DataSet ds = new DataSet();
            // A blank or whitespace Userid returns every row of PopedomOperateView unfiltered.
            if (Userid.Trim() != "")
            {
                string SQL = SqlUtil.GetSelSql(null, "PopedomOperateView", " UserID=@UserID ");
                ParamList.Clear();
                ParamList.Add("@UserID", Userid);
                ds = DataAccess.GetDBDataSet(SQL, ParamList);
            }
            else
            {
                string SQL = SqlUtil.GetSelSql(null, "PopedomOperateView");
                ds = DataAccess.GetDBDataSet(SQL);
            }
            return ds;
        }


        /// <summary>
        /// 权限查询
        /// </summary>
        /// <returns></returns>
        public DataSet UserPermissionsQuery(string Userid)
        {
            string strSql = "";
            strSql = SqlUtil.GetSelSql("*", "PopedomOperateView", "UserID=@UserID","功能类别");
            ParamList.Clear();
            ParamList.Add("@UserID", Userid);
            return DataAccess.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet AllPopedomQuery()
        {
            string strSql = SqlUtil.GetSelSql(@"UserID,UserName, PostID, 岗位名称 AS PostName, 部门编号 AS DepartmentID, 部门名称 as DepartmentName", "PopedomView");
            return DataAccess.GetDBDataSet(strSql);
        }

        /// <summary>
        /// 查询部门下的人员
        /// </summary>
        /// <param name="pistrDepartmentID"></param>
        /// <returns></returns>
        public DataSet DepartmentPopedomQuery(string pistrDepartmentID)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            // A null or empty department id returns every user in PopedomView.
            if (pistrDepartmentID == null || pistrDepartmentID.Length <= 0)
            {
                strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView");
                ds = DataAccess.GetDBDataSet(strSql);
            }
            else
            {
                ParamList.Clear();
                // The department list goes through AddInParams, so quoted or unquoted ids both
                // become separate parameters.
                strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView", " 部门编号 in (" + AddInParams(pistrDepartmentID, "DepartmentID") + ") ");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            return ds;
        }

        /// <summary>
        /// 查询角色下的人
        /// </summary>
        /// <param name="pistrRoleID"></param>
        /// <returns></returns>
        public DataSet RolePopedomQuery(string pistrRoleID)
        {
            string strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView", "RoleID=@RoleID ");
            ParamList.Clear();
            ParamList.Add("@RoleID", pistrRoleID);
            return DataAccess.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 岗位下的人
        /// </summary>
        /// <param name="pistrPostID"></param>
        /// <returns></returns>
        public DataSet PostPopedomQuery(string pistrPostID,string departMentID)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            // "-1" means no department filter; any other value is a comma-separated department id
            // list.
            if (departMentID != "-1")
            {
                // Cleared before both @PostID and AddInParams add to the list, so all parameters
                // the WHERE text names are present.
                ParamList.Clear();
                ParamList.Add("@PostID", pistrPostID);
                // Wrapping 岗位编号 in commas matches @PostID only as a whole item of a comma list:
                // stored "P1,P2" becomes ",P1,P2,", which matches "P2" but not "P".
                strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView", " ','+岗位编号+',' like '%,' + @PostID + ',%' and 部门编号 in (" + AddInParams(departMentID, "DepartmentID") + ")");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            else
            {
                strSql = SqlUtil.GetSelSql("USERID,USERNAME,RoleID,LoginName,ROLENAME,岗位编号 as PostID, 岗位名称 as PostName, 部门编号 as DepartmentID, 部门名称 as DepartmentName", "PopedomView", " ','+岗位编号+',' like '%,' + @PostID + ',%' ");
                ParamList.Clear();
                ParamList.Add("@PostID", pistrPostID);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }

        /// <summary>
        /// 查询所有岗位
        /// </summary>
        /// <returns></returns>
        public DataSet AllPostQuery(string DepartmentAll)
        {
            DataSet ds = new DataSet();
            // When DepartmentAll passes EMIsNullOrEmpty or equals "Admin", all posts from 岗位表 are
            // returned; otherwise only the posts of the listed departments are returned.
            if (!DepartmentAll.EMIsNullOrEmpty() && DepartmentAll != "Admin")
            {
                ParamList.Clear();
                string strSql = SqlUtil.GetSelSql("岗位编号,岗位名称", " 员工视图", "部门编号 in(" + AddInParams(DepartmentAll, "DepartmentID") + ")");
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
            }
            else
            {
                string strSql = SqlUtil.GetSelSql(null, "岗位表");
                ds = DataAccess.GetDBDataSet(strSql);
            }
            return ds;
        }

        #endregion

        #region user对应权限
        /// <summary>
        /// Returns employees of the given departments (all employees for "Admin" or an empty value)
        /// who have no account in PopedomView yet; it returns null when there are none.
        /// </summary>
        public DataSet QueryAllUserPopeDom(string DepartmentName)
        {
            #region 查询所有员工编号 User表
            string strSqlAllUser = "";
            // Cleared up front because only the department branch adds parameters; strSqlAllUser
            // then runs with exactly those parameters.
            ParamList.Clear();
            if (!DepartmentName.EMIsNullOrEmpty() && DepartmentName != "Admin")
            {
                strSqlAllUser = SqlUtil.GetSelSql("员工编号 AS UserID", "员工表", "部门编号 in (" + AddInParams(DepartmentName, "DepartmentID") + ")");
            }
            else
            {
                strSqlAllUser = SqlUtil.GetSelSql("员工编号 AS UserID", "员工表");
            }
            #endregion

            string strSqlUser = SqlUtil.GetSelSql("UserID", "PopedomView");
            DataSet ds1 = DataAccess.GetDBDataSet(strSqlAllUser, ParamList);
            DataSet ds2 = DataAccess.GetDBDataSet(strSqlUser);

            List<string> ListAllUser = new List<string>();
            List<string> ListUser = new List<string>();
            List<string> listStr = new List<string>();

            if (!DataSetUtil.IsNullOrEmpty(ds1))
            {
                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    ListAllUser.Add(row["UserID"].ToString());
                }
            }
            if (!DataSetUtil.IsNullOrEmpty(ds2))
            {
                foreach (DataRow row in ds2.Tables[0].Rows)
                {
                    ListUser.Add(row["UserID"].ToString());
                }
            }

            // IsAdd is a set difference: all employees [E1,E2,E3] with accounts [E2] give [E1,E3].
            listStr = IsAdd(ListAllUser, ListUser);
            string str = "";
            for (int i = 0; i < listStr.Count; i++)
            {
                // Each id is embedded as a quoted literal with single quotes doubled, so [E1,E3]
                // builds "'E1','E3',".
                str += "'" + listStr[i].ToString().Replace("'", "''") + "',";
            }
            if (str.Length <= 0)
            {
                return null;
            }
            // Drops the trailing comma left by the loop.
            str = str.Substring(0, str.Length - 1);
            string strSql = SqlUtil.GetSelSql("员工编号 AS UserID, 姓名 AS UserName, 岗位编号 AS PostID, 岗位名称 AS PostName, 部门编号 AS DepartmentID, 上级员工编号 AS PUserID,部门名称 as DepartmentName", "员工视图", "员工编号 in (" + str + ")");
            return DataAccess.GetDBDataSet(strSql);
        }

        /// <summary>
        /// Type is "Insert" or "Update". It returns "-11" if the user id already exists and "-12"
        /// if the login name is taken. Otherwise it returns the last statement's result, or "-1"
        /// for an empty list. An early return skips the remaining items, and those already
        /// processed stay written.
        /// </summary>
        public string InsertOrUpdateUserPopeDom(List<Popedom> PopedomList, string Type)
        {
            string strResult = "-1";
            foreach (Popedom Popedom in PopedomList)
            {
                // HashPasswordForStoringInConfigFile yields uppercase hex; it is lowercased before
                // storing.
                string Pws = FormsAuthentication.HashPasswordForStoringInConfigFile(Popedom.PassWord, "MD5").ToLower();
                // Null role values are stored as empty strings.
                string RoleID = (Popedom.RoleID == null ? "" : Popedom.RoleID).ToString();
                string RoleName = (Popedom.RoleName == null ? "" : Popedom.RoleName).ToString();
                string strSql = "";
                switch (Type)
                {
                    case "Insert":
                        if (IsContainUser(Popedom.UserID))
                            return "-11";
                        if (IsContainLoginName(Popedom, "Insert"))
                            return "-12";
                        strSql = SqlUtil.GetInsertsql("popedom", "userid,username,pws,loginname,RoleID,RoleName", "@userid,@username,@pws,@loginname,@RoleID,@RoleName");
                        ParamList.Clear();
                        ParamList.Add("@userid", Popedom.UserID);
                        ParamList.Add("@username", Popedom.UserName);
                        ParamList.Add("@pws", Pws);
                        ParamList.Add("@loginname", Popedom.LoginName);
                        ParamList.Add("@RoleID", RoleID);
                        ParamList.Add("@RoleName", RoleName);
                        break;
                    case "Update":
                        if (IsContainLoginName(Popedom, "Update"))
                            return "-12";
                        // Update changes only the password hash and login name; user name and role
                        // stay as they are.
                        strSql = SqlUtil.GetUpdatesql("popedom", "pws=@pws,loginname=@loginname", "userid=@userid");
                        ParamList.Clear();
                        ParamList.Add("@userid", Popedom.UserID);
                        ParamList.Add("@pws", Pws);
                        ParamList.Add("@loginname", Popedom.LoginName);
                        break;
                }
                int iRtn = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
                strResult = iRtn.ToString();
                //只在增加时调用
                if ((Type == "Insert") && (Convert.ToInt32(strResult) >= 0))
                {
                    strResult = InsertIntoPermission(Popedom.UserID).ToString();
                }
            }
            return strResult;
        }


        /// <summary>
        /// 用户的权限档案新增
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public int InsertIntoPermission(string UserID)
        {
            #region 根据功能ID插入权限默认
            int intResult = -1;
            string strDelSql = SqlUtil.GetDelsql("PopedomOperate", "UserID=@UserID");
            ParamList.Clear();
            ParamList.Add("@UserID", UserID);
            intResult = DataAccess.ExecuteNonQuery(CommandType.Text, strDelSql, ParamList);
            if (intResult >= 0)
            {
                string strSql = @"INSERT INTO PopedomOperate(userid, 功能编号) (SELECT @UserID,功能编号 FROM SysModuleList WHERE 启用 =@flag)";
                ParamList.Clear();
                ParamList.Add("@UserID", UserID);
                ParamList.Add("@flag", true);
                intResult = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            return intResult;
            #endregion
        }

        /// <summary>
        /// 用户的权限档案消除
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public int deleteUserPopeDom(string UserID)
        {
            int iRtn = -1;
            string delSql = SqlUtil.GetDelsql("Popedom", "userid=@userid");
            ParamList.Clear();
            ParamList.Add("@userid", UserID);
            iRtn = DataAccess.ExecuteNonQuery(CommandType.Text, delSql, ParamList);
            return iRtn;
        }

        /// <summary>
        /// 判断user数据中是否已经存在某个userid
        /// </summary>
        public bool IsContainUser(string UserID)
        {
            // Despite its name, this flag ends up true when a row with the user id exists.
            bool IsNull = false;
            string strSql = SqlUtil.GetSelSql("*", "Popedom", "userid=@userid");
            ParamList.Clear();
            ParamList.Add("@userid", UserID);
            if (!DataSetUtil.IsEmptyRows(DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList)))
                IsNull = true;
            return IsNull;
        }

        /// <summary>
        /// 判断user数据中是否已经存在某个LoginName
        /// </summary>
        public bool IsContainLoginName(Popedom Popedom, string Type)
        {
            bool IsNull = false;
            string strSql = "";
            if (Type == "Insert")
            {
                strSql = SqlUtil.GetSelSql("*", "Popedom", "LoginName=@LoginName");
                ParamList.Clear();
                ParamList.Add("@LoginName", Popedom.LoginName);
            }
            else if (Type == "Update")
            {
                // On Update the user's own row is excluded, so keeping the current login name is
                // not reported as a conflict.
                strSql = SqlUtil.GetSelSql("*", "Popedom", "LoginName=@LoginName and userid<>@userid");
                ParamList.Clear();
                ParamList.Add("@userid", Popedom.UserID);
                ParamList.Add("@LoginName", Popedom.LoginName);
            }
            DataSet ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
            // The check expects GetDBDataSet to return a table; a null DataSet counts as no match.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
                IsNull = true;
            return IsNull;
        }

        #endregion

        #region 权限
        /// <summary>
        /// Turns the Permissions list into a table, drops display-only columns, and writes the rest
        /// to PopedomOperate.
        /// </summary>
        public int UserPermissionsSave(List<Permissions> piper)
        {
            int intResult = 0;
            string error = "";
            #region 更新PopedomOperate
            DataTable dt = MyDataSetUpdate.SetDataTable(piper.ToList<object>());
            int count = dt.Columns.Count;
            List<string> listCoumn = new List<string>() { "RoleID", "Chinese", "功能名称", "功能类别", "全选" };
            List<DataColumn> listColumn1 = new List<DataColumn>();
            // Columns are collected first and removed afterwards, because removing inside the
            // index loop would shift the indexes and skip columns.
            for (int i = 0; i < count; i++)
            {
                if (listCoumn.Contains(dt.Columns[i].ColumnName))
                {
                    listColumn1.Add(dt.Columns[i]);
                }
            }
            foreach (DataColumn listcoln in listColumn1)
            {
                dt.Columns.Remove(listcoln);
            }
            // AcceptChanges marks every row Unchanged before the table reaches UpdateDataTable.
            dt.AcceptChanges();
            intResult = MyDataSetUpdate.UpdateDataTable(dt, "PopedomOperate", out error);
            return intResult;
            #endregion
        }

        /// <summary>
        /// Synchronizes PopedomOperate and then PopedomRole with the enabled features. The result
        /// is that of the last add or delete, or -1 if neither table needed changes.
        /// </summary>
        public int UpdatePopedom()
        {
            int intResult = -1;
            intResult = TBPermissions("PopedomOperate", intResult);
            intResult = TBPermissions("PopedomRole", intResult);
            return intResult;
        }

        /// <summary>
        /// Enabled features missing from the table are inserted for every user id already present
        /// in it. Features present in the table but not enabled are deleted for those users. For
        /// example, enabled [F1,F2,F3] against table [F2,F4] adds F1 and F3 and deletes F4. iError
        /// returns unchanged when nothing is done.
        /// </summary>
        private int TBPermissions(string TableName, int iError)
        {
            string strSqlFunctionID_PO = SqlUtil.GetSelSql("功能编号", TableName, " 1=1 group by 功能编号");
            string strSqlList = SqlUtil.GetSelSql("功能编号", "SysModuleList", " 启用=@Flag");
            ParamList.Clear();
            ParamList.Add("@Flag", true);
            List<string> ListAll = new List<string>();
            // Only this query uses the @Flag parameter; GetListObject runs its SQL without
            // parameters.
            DataSet ds1 = DataAccess.GetDBDataSet(strSqlList, ParamList);
            if (!DataSetUtil.IsNullOrEmpty(ds1))
            {
                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    string strData = row[0].ToString();
                    ListAll.Add(strData);
                }
            }
            string strSqlUserID = SqlUtil.GetSelSql("UserID", TableName, "1=1 group by UserID");
            List<string> ListUser = GetListObject(strSqlUserID);
            List<string> ListPO = GetListObject(strSqlFunctionID_PO);
            List<string> ListAdd = IsAdd(ListAll, ListPO);
            List<string> ListDelete = IsDelete(ListAll, ListPO);
            foreach (string strAdd in ListAdd)
            {
                foreach (string strUser in ListUser)
                {
                    iError = InsertIntoPermission(strUser, TableName, strAdd);
                }
            }
            foreach (string strDelete in ListDelete)
            {
                foreach (string strUser in ListUser)
                {
                    iError = deletePermission(strUser, TableName, strDelete);
                }
            }
            return iError;
        }

        #region 数据集合的方法
        /// <summary>
        /// Returns the first column of the first table as strings, or an empty list when the set is
        /// null or has no rows.
        /// </summary>
        public List<string> GetListObject(string pistrSql)
        {
            List<string> list = new List<string>();
            DataSet ds = DataAccess.GetDBDataSet(pistrSql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string strData = row[0].ToString();
                    list.Add(strData);
                }
            }
            return list;
        }

        /// <summary>
        /// Items of List1 not in List2; Except also removes duplicates and keeps List1's order.
        /// </summary>
        private List<string> IsAdd(List<String> List1, List<String> List2)
        {
            return List1.Except(List2).ToList();
        }

        /// <summary>
        /// Items of List2 not in List1, used for features that are no longer enabled.
        /// </summary>
        private List<String> IsDelete(List<String> List1, List<String> List2)
        {
            return List2.Except(List1).ToList();
        }

        private string AddInParams(string values, string prefix)
        {
            List<string> names = new List<string>();
            foreach (string item in values.Split(','))
            {
                string value = item.Trim();
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                string name = "@" + prefix + names.Count;
                ParamList.Add(name, value);
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }
        #endregion

        #region 增加权限
        /// <summary>
        /// Adds one feature row for one user to the named rights table; TBPermissions calls it once
        /// per user and missing feature.
        /// </summary>
        public int InsertIntoPermission(string UserID, string TableName, string FeatureID)
        {
            string strInsertsql = SqlUtil.GetInsertsql(TableName, "userid, 功能编号", "@userid,@FeatureID");
            ParamList.Clear();
            ParamList.Add("@userid", UserID);
            ParamList.Add("@FeatureID", FeatureID);
            return DataAccess.ExecuteNonQuery(CommandType.Text, strInsertsql, ParamList);
        }

        /// <summary>
        /// 基于权限功能ID的单行删除
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public int deletePermission(string UserID, string TableName, string FeatureID)
        {
            string delSql = SqlUtil.GetDelsql(TableName, "UserID=@UserID and 功能编号=@FeatureID");
            ParamList.Clear();
            ParamList.Add("@UserID", UserID);
            ParamList.Add("@FeatureID", FeatureID);
            return DataAccess.ExecuteNonQuery(CommandType.Text, delSql, ParamList);
        }
        #endregion

        #region 批量增加用户
        /// <summary>
        /// Creates accounts in bulk with a fixed default password, and each login name is set to
        /// the user name. The return value is -1 for an existing user id, -2 for a taken login
        /// name, -1 for an empty list, and otherwise the last InsertIntoPermission result.
        /// </summary>
        public int UserAddPL(List<Popedom> Popedom)
        {
            int iRtn = -1;
            foreach (Popedom p in Popedom)
            {
                string Pws = FormsAuthentication.HashPasswordForStoringInConfigFile("123456", "MD5").ToLower();
                string RoleID = (p.RoleID == null ? "" : p.RoleID).ToString();
                string RoleName = (p.RoleName == null ? "" : p.RoleName).ToString();
                // Sets LoginName on the caller's object so IsContainLoginName checks the user
                // name.
                p.LoginName = p.UserName;
                if (IsContainUser(p.UserID))
                    return -1;
                if (IsContainLoginName(p, "Insert"))
                    return -2;
                string strSql = SqlUtil.GetInsertsql("popedom", "userid,username,pws,loginname,RoleID,RoleName", "@userid,@username,@pws,@loginname,@RoleID,@RoleName");
                ParamList.Clear();
                ParamList.Add("@userid", p.UserID);
                ParamList.Add("@username", p.UserName);
                ParamList.Add("@pws", Pws);
                ParamList.Add("@loginname", p.UserName);
                ParamList.Add("@RoleID", RoleID);
                ParamList.Add("@RoleName", RoleName);
                iRtn = DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
                if (iRtn >= 0)
                {
                    iRtn = InsertIntoPermission(p.UserID);
                }
            }

            return iRtn;
        }
        #endregion

        #endregion
    }
}

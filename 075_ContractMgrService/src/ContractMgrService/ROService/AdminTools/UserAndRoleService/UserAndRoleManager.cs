/*
 * Manages roles, users and their function permissions, and also field-level access settings and
 * form schema XML. Results go back to callers as XML built by DSXmlConvertor, with a bool success
 * flag and an errMsg out value. Single reads and writes run through the inherited dataAccessIntf
 * and the shared paraList; each method clears and refills paraList before it queries, so calls on
 * one instance must not overlap. Multi-step writes take an IEMDbTranOperate from
 * EMDbTranOperateFactory, load rows with ExcuteSelectForUpdate, edit the DataSet, write it with
 * UpdateDS, then Commit or Rollback. Roles live in PopedomRole keyed by name in UserID, users in
 * popedom with permissions in PopedomOperate, and UpgradePopedom realigns both permission tables
 * with the enabled modules.
 */
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Common.Tran;
using System;
using System.Collections;
using System.Data;
using System.Text;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService
{
    /// <summary>
    /// 用户及角色管理类
    /// </summary>
    public class UserAndRoleManager : DataAccessBase
    {
        /// <summary>
        /// Cache used to list enabled SysModuleList entries when creating roles and users, and to
        /// look up a module's DataViewName in GetSchemaXml.
        /// </summary>
        private DataCacheFactory dataCache; 
        /// <summary>
        /// Used only by GetSchemaXml to fetch a table's structure as XML.
        /// </summary>
        private DataServer dataServer;

        /// <summary>
        /// 构造方法
        /// </summary>
        public UserAndRoleManager()
        {
            dataCache = new DataCacheFactory();
            dataServer = new DataServer();
        }

        #region 角色管理操作
        /// <summary>
        /// 获取所有角色列表
        /// </summary>
        /// <param name="roleList">外部对象：所有角色列表，Xml字符串</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetRoleList(out string roleList, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            roleList = string.Empty;
            try
            {
                // A role exists only as rows in PopedomRole, so the list is the distinct UserID
                // values there; "1=1" keeps every row, and a role with no rows is not listed.
                string sql = SqlUtil.GetSelSql("distinct(userId)", "PopedomRole", "1=1");
                DataSet dsRoleList = dataAccessIntf.GetDBDataSet(sql, null);
                roleList = DSXmlConvertor.GetXmlFromDS(dsRoleList);
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool AddRoleName(string roleName, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            // The private overload returns the stored name or "", so a non-empty result means some
            // PopedomRole row already carries this name. The method then returns false with code
            // "101005" and opens no transaction.
            if (!string.IsNullOrEmpty(ValidateRoleNameExist(roleName)))
            {
                errMsg = "101005";
                res = false;
            }
            else
            {
                IEMDbTranOperate tranOperate = new EMDbTranOperateFactory().Instance();
                // The name was just confirmed absent, so this select returns an empty table that
                // still carries the PopedomRole columns; NewRow below relies on that schema.
                string sql = SqlUtil.GetSelSql("*", "PopedomRole", "userID=@userID");
                tranOperate.Sql = sql;
                tranOperate.AddCmdParamList("@userID", roleName);
                DataSet dsRoleInfo = tranOperate.ExcuteSelectForUpdate();
                // Only modules flagged Enabled in the cache are used. With three enabled modules
                // the new role gets three rows, each holding the role name and one FunctionID in
                // 功能编号; the other columns are not set here.
                SysModuleList[] emSysModuleLists = dataCache.EMDataCache.SysModuleList.FindAll("Enabled", true);
                    try
                    {

                        for (int i = 0; i < emSysModuleLists.Length; i++)
                        {
                            DataRow dr = dsRoleInfo.Tables[0].NewRow();
                            dr["userId"] = roleName;
                            dr["功能编号"] = emSysModuleLists[i].FunctionID;
                            dsRoleInfo.Tables[0].Rows.Add(dr);
                        }
                        // UpdateDS writes the added rows through the same transaction, and Commit
                        // makes them permanent together. If any step throws, Rollback drops every
                        // inserted row, so a role is never left with only part of its module rows.
                        tranOperate.UpdateDS(dsRoleInfo);
                        tranOperate.Trans.Commit();
                        res = true;
                    }
                    catch (Exception ex)
                    {
                        tranOperate.Trans.Rollback();
                        res = false;
                        errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                        // The logged exception text is replaced by the fixed code "103", so
                        // callers see only the code while the detail goes through
                        // ExceptionHandler's log.
                        errMsg = "103";
                    }


            }
            return res;
        }

        /// <summary>
        /// 修改角色名称
        /// </summary>
        /// <param name="oldRoleName">原角色名称</param>
        /// <param name="newRoleName">新角色名称</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool ModifyRoleName(string oldRoleName, string newRoleName, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            IEMDbTranOperate tran = null;
            try
            {
                // Only the new name is checked. If oldRoleName matches nothing, both updates
                // affect zero rows, the transaction still commits and the method returns true.
                if (!string.IsNullOrEmpty(ValidateRoleNameExist(newRoleName)))
                {
                    errMsg = "101005";
                    res = false;
                    return res;
                }
                else
                {
                    tran = new EMDbTranOperateFactory().Instance();
                    // PopedomRole rows are renamed first, then users' RoleName in popedom, inside
                    // one transaction so users keep pointing at the renamed role or neither change
                    // lands.
                    tran.Sql = SqlUtil.GetUpdatesql("popedomRole", "UserID=@newRoleName", "UserID=@oldRoleName");
                    tran.AddCmdParamList(new string[] { "@oldRoleName", "@newRoleName" }, new object[] { oldRoleName, newRoleName });
                    tran.ExcuteDataOperate();
                    // Only Sql changes here; the parameters added above are reused, so this
                    // statement also resolves @newRoleName and @oldRoleName.
                    tran.Sql = SqlUtil.GetUpdatesql("popedom", "RoleName=@newRoleName", "RoleName=@oldRoleName");
                    tran.ExcuteDataOperate();
                    //同时修改权限表和角色表
                    tran.Trans.Commit();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                res = false;
                // tran is still null when the existence check throws before the transaction is
                // created, so there is nothing to roll back.
                if (tran != null)
                {
                    tran.Trans.Rollback();
                }
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = "103";
            }
            return res;
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool DeleteRole(string roleName, out string errMsg)
        {
            //删除角色的时候暂不考虑该角色下是否拥有对应的用户
            //逻辑为只删除角色以及角色权限数据，不改动用户数据
            errMsg = "";
            bool res = false;
            // Every PopedomRole row for the name goes in one statement with no transaction; users'
            // RoleName values in popedom stay as they are.
            string sql = SqlUtil.GetDelsql("PopedomRole", "UserID=@userId");
            paraList.Clear();
            paraList.Add("@userId", roleName);
            try
            {
                int count = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // Success means at least one row was deleted, so an unknown role name returns
                // false with an empty errMsg.
                if (count > 0)
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 验证角色名称是否存在
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <returns>角色名称</returns>
        private string ValidateRoleNameExist(string roleName)
        {
            object scalarObj;
            // ExecuteScalar yields the first column of the first row, or null when no row matches,
            // which the method turns into "".
            string sql = SqlUtil.GetSelSql("distinct(UserID)", "PopedomRole", "UserID=@roleName");
            paraList.Clear();
            paraList.Add("@roleName", roleName);
            scalarObj = dataAccessIntf.ExecuteScalar(CommandType.Text, sql, paraList);
            if (scalarObj != null)
            {
                return scalarObj.ToString();
            }
            return "";
        }

        /// <summary>
        /// 验证角色名称是否存在
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="isExist">布尔变量：角色名称是否存在</param>
        /// <param name="errMsg">布尔变量：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool ValidateRoleNameExist(string roleName, out bool isExist, out string errMsg)
        {
            bool res = false;
            // isExist starts as true, so when the lookup throws the caller gets res false with
            // isExist still true.
            isExist = true;
            errMsg = string.Empty;
            try
            {
                string name = ValidateRoleNameExist(roleName);
                if (string.IsNullOrEmpty(name))
                {
                    isExist = false;
                }
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }
        #endregion

        #region 用户管理操作
        /// <summary>
        /// 获取所有用户列表
        /// </summary>
        /// <param name="userList">外部对象：所有用户列表</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetUserList(out string userList, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            userList = "";
            try
            {
                // No condition is passed, so every row of popedomview is read; its caption
                // settings come from GetUserListCaption.
                string sql = SqlUtil.GetSelSql("*", "popedomview", null);
                DataSet dsUserInfo = dataAccessIntf.GetDBDataSet(sql, null);
                userList = DSXmlConvertor.GetXmlFromDS(dsUserInfo);
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 获取用户列表的标题配置
        /// </summary>
        /// <param name="userListCaption">外部对象：用户列表标题配置</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetUserListCaption(out string userListCaption, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            userListCaption = "";
            string sql = SqlUtil.GetSelSql("*", "SysOtherTableFindConfig", "TableName=@TableName");
            paraList.Clear();
            // Caption rows are stored under the view name popedomview, the same source GetUserList
            // reads, so the captions line up with its columns.
            paraList.Add("@TableName", "popedomview");
            try
            {
                DataSet dsCaption = dataAccessIntf.GetDBDataSet(sql, paraList);
                userListCaption = DSXmlConvertor.GetXmlFromDS(dsCaption);
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }


        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="userName">用户名称</param>
        /// <param name="password">登入密码</param>
        /// <param name="loginName">用户登录名</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool AddNewUser(string userID, string userName, string password, string loginName, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            // Duplicate userID is checked first and reported as "101010"; only then is the login
            // name checked and reported as "101011". Neither check opens a transaction.
            if (!string.IsNullOrEmpty(ValidateUserExist(userID)))
            {
                errMsg = "101010";
                res = false;
            }
            else if (!string.IsNullOrEmpty(ValidateNewLoginName(userID, loginName)))
            {
                errMsg = "101011";
                res = false;
            }
            else
            {
                IEMDbTranOperate tranOperate = new EMDbTranOperateFactory().Instance();
                try
                {
                    // The popedom row takes the four values exactly as passed, including the
                    // password into the pws column.
                    string sqlInsertUpdateInfo = SqlUtil.GetInsertsql("popedom", "userID,userName,pws,LoginName", "@userID,@userName,@pws,@LoginName");
                    tranOperate.Sql = sqlInsertUpdateInfo;
                    tranOperate.AddCmdParamList(new string[] { "@userID", "@userName", "@pws", "@LoginName" },
                       new object[] { userID, userName, password, loginName });
                    tranOperate.ExcuteDataOperate();

                    tranOperate.Sql = SqlUtil.GetSelSql("*", "popedomOperate", "userID=@userID");
                    tranOperate.AddCmdParamList("@userID", userID);
                    // The userID was just inserted but has no permission rows yet, so this select
                    // returns an empty PopedomOperate table whose schema NewRow uses below.
                    DataSet dsUerInfo = tranOperate.ExcuteSelectForUpdate();
                    // As in AddRoleName, one row per enabled module is added, holding the userID
                    // and the FunctionID in 功能编号. The popedom insert and these rows commit or roll
                    // back together.
                    SysModuleList[] emSysModuleLists = dataCache.EMDataCache.SysModuleList.FindAll("Enabled", true);
                    for (int i = 0; i < emSysModuleLists.Length; i++)
                    {
                        DataRow dr = dsUerInfo.Tables[0].NewRow();
                        dr["userId"] = userID;
                        dr["功能编号"] = emSysModuleLists[i].FunctionID;
                        dsUerInfo.Tables[0].Rows.Add(dr);
                    }
                    tranOperate.UpdateDS(dsUerInfo);
                    tranOperate.Trans.Commit();
                    res = true;
                }
                catch (Exception ex)
                {
                    tranOperate.Trans.Rollback();
                    res = false;
                    errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                    errMsg = "103";
                }
                finally
                {
                    // The connection is closed after either Commit or Rollback has run, including
                    // when the exception path was taken.
                    tranOperate.Conn.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="password">登入密码</param>
        /// <param name="loginName">用户登录名</param>
        /// <param name="userId">用户编号</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool UpdatePassword(string password, string loginName, string userId, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            // One statement sets both pws and LoginName for the matched userID; this method does
            // not consult ValidateNewLoginName.
            string sql = SqlUtil.GetUpdatesql("Popedom", "pws=@pws,LoginName=@LoginName", "userID=@userID");
            paraList.Clear();
            paraList.Add("@pws", password);
            paraList.Add("@LoginName", loginName);
            paraList.Add("@userID", userId);
            try
            {
                // The result is true only if a row matched the userID; an unknown userId returns
                // false with an empty errMsg.
                int count = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (count > 0)
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 修改用户登录名
        /// </summary>
        /// <param name="loginName">用户登录名</param>
        /// <param name="userId">用户编号</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool UpdateLoginName(string loginName, string userId, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            // A login name already used by a different user returns code "467" before any
            // transaction is created.
            if (!string.IsNullOrEmpty(ValidateNewLoginName(userId, loginName)))
            {
                errMsg = "467";
                res = false;
                return res;
            }
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                string sql = SqlUtil.GetUpdatesql("Popedom", "LoginName=@loginName", "userID=@userID");
                tran.Sql = sql;
                tran.AddCmdParamList(new string[] { "@loginName", "@userID" }, new object[] { loginName, userId });
                // Commit runs before the count is checked, so an unknown userId commits a change
                // to zero rows and returns false with an empty errMsg.
                int count = tran.ExcuteDataOperate();
                tran.Trans.Commit();
                if (count > 0)
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = "103";
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 验证新的登录名是否被使用
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="newLoginName">新用户登录名</param>
        /// <param name="isExist">布尔变量：新登录名是否存在</param>
        /// <param name="errMsg">布尔变量：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool ValidateNewLoginName(string userId, string newLoginName, out bool isExist, out string errMsg)
        {
            bool res = false;
            isExist = true;
            errMsg = string.Empty;
            try
            {
                // isExist starts as true and is cleared only when the lookup succeeds and finds no
                // other user holding the name.
                string persistLoginName = ValidateNewLoginName(userId, newLoginName);
                if (string.IsNullOrEmpty(persistLoginName))
                {
                    isExist = false;
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 验证新的登录名是否被使用
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="newLoginName">新用户登录名</param>
        /// <returns></returns>
        private string ValidateNewLoginName(string userId, string newLoginName)
        {
            // The userID!=@userID condition leaves out the user's own row. If user U1 already has
            // login "a" and asks for "a", no row matches and "" comes back; for a new userID with
            // no row, any existing holder of the name counts as a clash.
            string sql = SqlUtil.GetSelSql("loginName", "popedom", "loginName=@loginName and userID!=@userID");
            paraList.Clear();
            paraList.Add("@loginName", newLoginName);
            paraList.Add("@userID", userId);
            object scalarObj = dataAccessIntf.ExecuteScalar(CommandType.Text, sql, paraList);
            string persistLoginName = scalarObj == null ? "" : scalarObj.ToString();
            return persistLoginName;
        }

        /// <summary>
        /// 验证用户编号是否存在
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <returns>登录名</returns>
        private string ValidateUserExist(string userId)
        {
            object scalarObj;
            // The user's loginName serves as the existence marker, so a row whose loginName reads
            // as "" is treated here as no user.
            string sql = SqlUtil.GetSelSql("loginName", "popedom", "userID=@userID");
            paraList.Clear();
            paraList.Add("@userID", userId);
            scalarObj = dataAccessIntf.ExecuteScalar(CommandType.Text, sql, paraList);
            if (scalarObj != null)
            {
                return scalarObj.ToString();
            }
            return "";
        }

        /// <summary>
        /// 验证用户编号是否存在
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="isExist">布尔变量：新用户编号是否存在</param>
        /// <param name="errMsg">布尔变量：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool ValidateUserExist(string userId, out bool isExist, out string errMsg)
        {
            bool res = false;
            // As with the other public validators, isExist stays true when the query throws, and
            // res reports the failure.
            isExist = true;
            errMsg = string.Empty;
            try
            {
                string persistLoginName = ValidateUserExist(userId);
                if (string.IsNullOrEmpty(persistLoginName))
                {
                    isExist = false;
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }
        #endregion

        #region 权限管理
        /// <summary>
        /// 获取权限列表数据
        /// </summary>
        /// <param name="operateType">类型 user:用户操作 role:角色操作</param>
        /// <param name="keyValue">关键字</param>
        /// <param name="outXml">输出的Xml数据</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns>是否运行成功</returns>
        public bool GetPopedomList(string operateType, string keyValue, out string outXml, out string errMsg)
        {
            bool res = false;
            outXml = "";
            errMsg = "";
            // Any operateType other than exactly "user" (case-sensitive Equals) reads the role
            // view; keyValue is a user ID or a role name to match.
            string tableName = "角色功能权限视图";
            if (operateType.Equals("user"))
            {
                tableName = "用户功能权限视图";
            }
            try
            {
                // "1=2" matches no rows, so this query only yields the column layout, including
                // the placeholder column 全部 produced by "null as 全部".
                string sql = SqlUtil.GetSelSql("功能编号,功能名称,功能类别,null as 全部,增加,删除,修改,浏览,共享,输出,执行,汇总,设计,补充,打印审批单,输出文件,设计单据报表,打印单据报表,输出单据报表,管理", tableName, "1=2");
                DataSet dsSource = dataAccessIntf.GetDBDataSet(sql, null);
                // The column's type can be changed to bool here only because the table is still
                // empty; ADO.NET refuses the change once the column holds data.
                dsSource.Tables[0].Columns["全部"].DataType = typeof(bool);

                // Same column list as the schema query, now filtered by the user or role and
                // sorted by 功能编号 ascending, so the output rows come in module order.
                sql = SqlUtil.GetSelSql("功能编号,功能名称,功能类别,null as 全部,增加,删除,修改,浏览,共享,输出,执行,汇总,设计,补充,打印审批单,输出文件,设计单据报表,打印单据报表,输出单据报表,管理", tableName, "UserID=@UserID",
                    "功能编号 asc");
                paraList.Clear();
                paraList.Add("@UserID", keyValue);
                DataSet ds = dataAccessIntf.GetDBDataSet(sql, paraList);
                // Each fetched row is copied by column name into the bool-typed table, so the XML
                // describes 全部 as a bool column. The value itself is reset to DBNull on every row;
                // the repeat inside the column loop ends with the same result.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsSource.Tables[0].NewRow();
                    foreach (DataColumn item in ds.Tables[0].Columns)
                    {
                        dr[item.ColumnName] = ds.Tables[0].Rows[i][item.ColumnName];
                        dr["全部"] = DBNull.Value;
                    }
                    dsSource.Tables[0].Rows.Add(dr);
                }
                outXml = DSXmlConvertor.GetXmlFromDS(dsSource);
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 获取用户设计的功能变化类型
        /// </summary>
        /// <param name="operateType">类型 user:用户操作 role:角色操作</param>
        /// <param name="keyValue">关键字</param>
        /// <param name="funType">功能类型</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns>是否运行成功</returns>
        public bool GetFunType(string operateType, string keyValue, out string funType, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            funType = string.Empty;
            string tableName = "角色功能权限视图";
            if (operateType.Equals("user"))
            {
                tableName = "用户功能权限视图";
            }
            try
            {
                // Returns one row per distinct 功能类别 found for the user or role in the chosen view.
                string sql = SqlUtil.GetSelSql("distinct(功能类别)", tableName, "userid=@userid");
                paraList.Clear();
                paraList.Add("@userid", keyValue);
                funType = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 删除已有用户
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="errMsg">失败原因</param>
        /// <returns>是否成功</returns>
        public bool DeleteUser(string userId, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                // ToUpper makes the check case-insensitive, so "admin", "Admin" and "ADMIN" are
                // all refused with code "r_101028".
                if (userId.ToUpper() == "ADMIN")//系统管理员禁止删除
                {
                    //*清户前，系统管理员必需加入一名系统管理员角色的新用户。
                    errMsg = "r_101028";
                    res = false;
                    return res;
                }
                // Permission rows in PopedomOperate are deleted before the popedom row, both in
                // one transaction. The @userID parameter added once serves both statements.
                string delSql1 = SqlUtil.GetDelsql("PopedomOperate", "userID=@userID");
                string delSql2 = SqlUtil.GetDelsql("popedom", "userID=@userID");
                tran.Sql = delSql1;
                tran.AddCmdParamList("@userID", userId);
                tran.ExcuteDataOperate();
                tran.Sql = delSql2;
                // Only the popedom delete count decides the result. A userId with permission rows
                // but no popedom row has those rows deleted and committed, and still returns
                // false.
                int count = tran.ExcuteDataOperate();
                tran.Trans.Commit();
                if (count > 0)
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 升版
        /// </summary>
        /// <param name="errMsg">失败信息</param>
        /// <returns>是否成功</returns>
        public bool UpgradePopedom(out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            try
            {
                
                // Only userIDs that already have rows in PopedomOperate are visited; users without
                // permission rows are skipped.
                ArrayList userList = GetUserOrRoleList("PopedomOperate");
                // Enabled modules are read straight from the SysModuleList table with 启用=1, not
                // from the data cache used by the Add methods.
                string sql = SqlUtil.GetSelSql("功能编号", "SysModuleList", "启用=1");
                DataSet userMoudle = dataAccessIntf.GetDBDataSet(sql, null);
                foreach (object item in userList)
                {
                    paraList.Clear();
                    paraList.Add("@UserID", item);
                    sql = SqlUtil.GetSelSql("distinct(功能编号)", "PopedomOperate", "UserID=@UserID");
                    DataSet moudle = dataAccessIntf.GetDBDataSet(sql, paraList);
                    // The two differences run in opposite directions. If a user holds
                    // {101,102,105} and the enabled set is {101,102,103}, UserMoreThanMoudle is
                    // {105} (rows to delete) and MoudleMoreThanUser is {103} (rows to add).
                    ArrayList UserMoreThanMoudle = CompareFun(moudle, userMoudle);
                    ArrayList MoudleMoreThanUser = CompareFun(userMoudle, moudle);
                    if (UserMoreThanMoudle.Count > 0 || MoudleMoreThanUser.Count > 0)
                    {
                        // Each user that needs changes gets a separate transaction, committed
                        // before the next user. A later failure rolls back only that user,
                        // rethrows, stops the loop and leaves earlier users' commits in place.
                        IEMDbTranOperate UpdatePopedom = new EMDbTranOperateFactory().Instance();
                        try
                        {
                            Upgrade(UpdatePopedom, item.ToString(), UserMoreThanMoudle, MoudleMoreThanUser, "PopedomOperate");
                            UpdatePopedom.Trans.Commit();
                            res = true;
                        }
                        catch (Exception ex)
                        {
                            UpdatePopedom.Trans.Rollback();
                            throw ex;
                        }
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            if (res)
            {
                // Roles are synchronised only after the user pass succeeds, and errMsg then comes
                // from the role pass alone.
                res = UpgradeRolePopedom(out errMsg);
            }
            return res;
        }

        /// <summary>
        /// Runs the same realignment as UpgradePopedom but on PopedomRole, where each UserID value
        /// is a role name; a failure in any role stops the loop and returns false with the logged
        /// message.
        /// </summary>
        private bool UpgradeRolePopedom(out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            try
            {
                ArrayList userList = GetUserOrRoleList("PopedomRole");
                string sql = SqlUtil.GetSelSql("功能编号", "SysModuleList", "启用=1");
                DataSet userMoudle = dataAccessIntf.GetDBDataSet(sql, null);
                foreach (object item in userList)
                {
                    paraList.Clear();
                    paraList.Add("@UserID", item);
                    sql = SqlUtil.GetSelSql("distinct(功能编号)", "PopedomRole", "UserID=@UserID");
                    DataSet moudle = dataAccessIntf.GetDBDataSet(sql, paraList);
                    ArrayList UserMoreThanMoudle = CompareFun(moudle, userMoudle);
                    ArrayList MoudleMoreThanUser = CompareFun(userMoudle, moudle);
                    if (UserMoreThanMoudle.Count > 0 || MoudleMoreThanUser.Count > 0)
                    {
                        IEMDbTranOperate UpdatePopedom = new EMDbTranOperateFactory().Instance();
                        try
                        {
                            Upgrade(UpdatePopedom, item.ToString(), UserMoreThanMoudle, MoudleMoreThanUser, "PopedomRole");
                            UpdatePopedom.Trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            UpdatePopedom.Trans.Rollback();
                            throw ex;
                        }
                    }
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// Returns the distinct UserID values of the given permission table as a list, read through
        /// the column name "userid"; an empty table gives an empty list.
        /// </summary>
        private ArrayList GetUserOrRoleList(string tableName)
        {
            ArrayList userList = new ArrayList();
            string sql = SqlUtil.GetSelSql("distinct(userID)", tableName);
            DataSet dsUser = dataAccessIntf.GetDBDataSet(sql, null);
            if (!DataSetUtil.IsEmptyRows(dsUser))
            {
                foreach (DataRow item in dsUser.Tables[0].Rows)
                {
                    userList.Add(item["userid"]);
                }
            }
            return userList;
        }

        /// <summary>
        /// Returns each 功能编号 in ds1 with no equal value in ds2, checked by a DataTable.Select
        /// filter per row. A value repeated in ds1 is added once per repeat.
        /// </summary>
        private ArrayList CompareFun(DataSet ds1, DataSet ds2)
        {
            ArrayList result = new ArrayList();
            foreach (DataRow item1 in ds1.Tables[0].Rows)
            {
                if (ds2.Tables[0].Select("功能编号='" + item1["功能编号"] + "'").Length == 0)
                {
                    result.Add(item1["功能编号"]);
                }
            }
            return result;
        }

        /// <summary>
        /// Works inside the caller's transaction and leaves Commit or Rollback to the caller. It
        /// deletes the rows for modules the user or role should no longer have and adds rows,
        /// holding only 功能编号 and userid, for the missing enabled modules.
        /// </summary>
        private void Upgrade(IEMDbTranOperate UpdatePopedom, string userOrRoleID, ArrayList UserMoreThanMoudle, ArrayList MoudleMoreThanUser, string tableName)
        {
            string sql = SqlUtil.GetSelSql("*", tableName, "UserID=@UserID");
            UpdatePopedom.Sql = sql;
            UpdatePopedom.ParamList.Clear();
            UpdatePopedom.ParamList.Add("@UserID", userOrRoleID);
            // The table holds every row of this user or role, so the Select calls below find the
            // rows to delete, and new rows take its schema.
            DataSet ds = UpdatePopedom.ExcuteSelectForUpdate();
            for (int i = 0; i < UserMoreThanMoudle.Count; i++)
            {
                foreach (var row in ds.Tables[0].Select("功能编号='" + UserMoreThanMoudle[i] + "'"))
                {
                    row.Delete();
                }
            }
            for (int i = 0; i < MoudleMoreThanUser.Count; i++)
            {
                DataRow newRow = ds.Tables[0].NewRow();
                newRow["功能编号"] = MoudleMoreThanUser[i];
                newRow["userid"] = userOrRoleID;
                ds.Tables[0].Rows.Add(newRow);
            }

            // UpdateDS writes both the deletions and the inserts prepared above in a single pass.
            UpdatePopedom.UpdateDS(ds);
        }


        /// <summary>
        /// 保存权限
        /// </summary>
        /// <param name="operateType">类型 user:用户操作 role:角色操作</param>
        /// <param name="keyValue">关键字</param>
        /// <param name="dataXml">数据Xml</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns>是否运行成功</returns>
        public bool SavePopedom(string operateType, string keyValue, string dataXml, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            // "user" picks PopedomOperate; any other operateType, including other spellings of
            // user, saves to PopedomRole.
            string tableName = "PopedomRole";
            if (operateType.Equals("user"))
            {
                tableName = "PopedomOperate";
            }
            IEMDbTranOperate tranO = new EMDbTranOperateFactory().Instance();
            try
            {
                string sql = SqlUtil.GetSelSql("*", tableName, "userID=@userID");
                tranO.Sql = sql;
                tranO.AddCmdParamList("@userID", keyValue);
                DataSet ds = tranO.ExcuteSelectForUpdate();
                //删除所有行
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The loaded rows are unchanged, so Delete only marks them Deleted and keeps
                    // them in Rows. The count stays fixed and the index loop reaches every row;
                    // UpdateDS later issues the deletes.
                    ds.Tables[0].Rows[i].Delete();
                }
                // The incoming XML is expected in the GetPopedomList layout: 功能编号 in column 0 and
                // 管理 as the last column.
                DataSet dsTarget = DSXmlConvertor.GetDSFromXml(dataXml);
                foreach (DataRow item in dsTarget.Tables[0].Rows)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr["userID"] = keyValue;
                    dr["功能编号"] = item[0].ToString();
                    // Columns from index 3 up to, but not including, the last are copied by name
                    // into the target row. Each becomes true only when its text is "true" in any
                    // case, so blanks and DBNull become false. Any name in that range must exist
                    // in the target table, or the save throws and rolls back.
                    for (int i = 3; i < dsTarget.Tables[0].Columns.Count - 1; i++)
                    {
                        string colName = dsTarget.Tables[0].Columns[i].ToString();
                        dr[colName] = false;
                        if (item[colName].ToString().ToLower().Equals("true"))
                        {
                            dr[colName] = true;
                        }
                    }
                    // 管理 is copied as stored, without the true/false conversion used for the flag
                    // columns.
                    dr["管理"] = item["管理"];
                    ds.Tables[0].Rows.Add(dr);
                }
                // For the key admin in any case, the row with UserID 'Admin' and 功能编号 101 has
                // every column from index 3 set true and 管理 set to "A", whatever the incoming XML
                // held.
                if (keyValue.ToLower().Equals("admin"))
                {
                    DataRow[] rows = ds.Tables[0].Select("UserID='Admin' and 功能编号=101");
                    if (rows.Length > 0)
                    {
                        for (int i = 3; i < rows[0].Table.Columns.Count; i++)
                        {
                            rows[0][i] = true;
                        }
                        rows[0]["管理"] = "A";
                    }
                }
                // Deletions and new rows go out in one UpdateDS, so the saved set fully replaces
                // the old one or, on Rollback, nothing changes.
                tranO.UpdateDS(ds);
                tranO.Trans.Commit();
                res = true;
            }
            catch (Exception ex)
            {
                tranO.Trans.Rollback();
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }
        #endregion

        #region 角色-用户权限操作
        /// <summary>
        /// 根据指定的角色名称获取该角色下的所有用户
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="userList">外部对象：用户列表</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetEmployeeByRoleName(string roleName, out string userList, out string errMsg)
        {
            bool res = false;
            userList = "";
            errMsg = "";
            try
            {
                // Members are the PopedomView rows whose RoleName equals the given role.
                string sql = SqlUtil.GetSelSql("*", "PopedomView", "RoleName=@RoleName");
                paraList.Clear();
                paraList.Add("@RoleName", roleName);
                DataSet userInfo = dataAccessIntf.GetDBDataSet(sql, paraList);
                userList = DSXmlConvertor.GetXmlFromDS(userInfo);
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// 角色授权至用户
        /// </summary>
        /// <param name="roleName">角色</param>
        /// <param name="userList">待授权的用户列表</param>
        /// <param name="errMsg">失败原因</param>
        /// <returns>是否成功</returns>
        public bool UpdateUserPopedomByRole(string roleName, string userList, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            bool isAdmin = false;
            string sql = string.Empty;
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                //将角色功能取出
                string[] userArr = userList.Split(',');
                sql = SqlUtil.GetSelSql("*", "PopedomRole", "userid=@userid");
                paraList.Clear();
                paraList.Add("@userid", roleName);
                // The role's rows are read outside the transaction; only the users' PopedomOperate
                // rows are loaded for update.
                DataSet dsRolePopedom = dataAccessIntf.GetDBDataSet(sql, paraList);

                string[] userNames = new string[userArr.Length];
                string sqlWhere = null;
                for (int i = 0; i < userArr.Length; i++)
                {
                    if (userArr[i].ToLower() == "admin")
                    {
                        isAdmin = true;
                    }
                    // Builds one OR term per user. For "u1,u2" the text becomes "userid=@P0 or
                    // userid=@P1 or ", and the Substring below cuts the trailing four-character "
                    // or ".
                    sqlWhere += "userid=@P" + i.ToString() + " or ";
                    userNames[i] = "@P" + i.ToString();
                }
                sqlWhere = sqlWhere.Substring(0, sqlWhere.Length - 4);


                sql = SqlUtil.GetSelSql("*", "PopedomOperate", sqlWhere);
                tran.Sql = sql;
                // Parameter names @P0..@Pn are paired by position with the raw user IDs from
                // userArr.
                tran.AddCmdParamList(userNames, userArr);
                DataSet dsOperatePop = tran.ExcuteSelectForUpdate();

                foreach (DataRow dr in dsRolePopedom.Tables[0].Rows)
                {
                    foreach (DataRow drOperate in dsOperatePop.Tables[0].Select("功能编号='" + dr["功能编号"].ToString() + "'"))
                    {
                        // Copying is by column position from index 2 onward, so PopedomRole and
                        // PopedomOperate must share their column order from there; the first two
                        // columns of each user row are kept. A user with no row for a module gains
                        // none here.
                        for (int i = 2; i < dsOperatePop.Tables[0].Columns.Count; i++)
                        {
                            drOperate[i] = dr[i];
                        }
                    }
                }

                if (isAdmin)
                {
                    // As in SavePopedom, when admin is among the users its row for 功能编号 101 gets
                    // every column from index 3 set true and 管理 "A" after the role values are
                    // copied.
                    DataRow[] rows = dsOperatePop.Tables[0].Select("UserID='Admin' and 功能编号=101");
                    if (rows.Length > 0)
                    {
                        for (int i = 3; i < rows[0].Table.Columns.Count; i++)
                        {
                            rows[0][i] = true;
                        }
                        rows[0]["管理"] = "A";
                    }
                }

                tran.UpdateDS(dsOperatePop);
                tran.Trans.Commit();
                res = true;
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                res = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 调整角色和用户的授权
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="userList">待授权的用户列表</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool UpdateUserOfRole(string roleName, string userList, out string errMsg)
        {
            bool res = false;
            errMsg = string.Empty;
            IEMDbTranOperate tran = new EMDbTranOperateFactory().Instance();
            try
            {
                //1.取出当前用户及当前角色下的用户列表
                paraList.Clear();
                paraList.Add("@roleName", roleName);
                // Current members are the popedom rows whose RoleName equals the role being
                // adjusted.
                string sql = SqlUtil.GetSelSql("USERID", "popedom", "RoleName=@roleName");
                DataSet dsUsers = dataAccessIntf.GetDBDataSet(System.Data.CommandType.Text, sql, paraList);
                //2.获取需要去除权限的用户
                string[] BackUpUserList = new string[dsUsers.Tables[0].Rows.Count];
                string[] TargetUserList = userList.Split(',');
                int Cu = 0;
                // Members missing from the new list are collected for permission removal. With
                // members {A,B,C} and userList "B,D", BackUpUserList gets A and C and Cu ends at
                // 2; the array is sized to the member count, so only the first Cu slots are used.
                foreach (DataRow dr in dsUsers.Tables[0].Rows)
                {
                    bool isDelOfUser = false;
                    for (int i = 0; i < TargetUserList.Length; i++)
                    {
                        if (dr["USERID"].ToString() == TargetUserList[i])
                        {
                            isDelOfUser = true;
                        }
                    }
                    if (!isDelOfUser)
                    {
                        //该用户权限可以去除
                        BackUpUserList[Cu] = dr["USERID"].ToString();
                        Cu++;
                    }
                }


                //3.移除用户的权限
                sql = SqlUtil.GetUpdatesql("PopedomOperate", "管理=@manager,增加=@manage,删除=@manage,修改=@manage,浏览=@manage,输出=@manage,执行=@manage,汇总=@manage,设计=@manage,补充=@manage,打印审批单=@manage,输出文件=@manage,设计单据报表=@manage,打印单据报表=@manage,输出单据报表=@manage", "UserID=@userId");
                for (int i = 0; i < Cu; i++)
                {
                    bool manage = false;
                    string manager = "";
                    paraList.Clear();
                    paraList.Add("@manage", manage);
                    paraList.Add("@manager", manager);
                    paraList.Add("@userId", BackUpUserList[i]);
                    dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql, paraList);
                }
                //4.设置新的角色
                paraList.Clear();
                paraList.Add("@roleName", roleName);
                // RoleName is first blanked for every current member, then set again only for
                // users in userList, so members dropped from the list end with no role.
                dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, SqlUtil.GetUpdatesql("popedom", "RoleName=''", "RoleName=@roleName"), paraList);
                // This must follow the paraList refill above: GetUserListInSQL appends @U0..@Un
                // without clearing, so the next update sees @roleName and every user parameter
                // together.
                string userSql = GetUserListInSQL(userList);
                // Only RoleName is set for the listed users; their permission rows are changed
                // separately by UpdateUserPopedomByRole.
                string updateRoleUserSql = SqlUtil.GetUpdatesql("popedom", "RoleName=@roleName", "userid in " + userSql);
                dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, updateRoleUserSql, paraList);
                tran.Trans.Commit();
                res = true;
            }
            catch (Exception ex)
            {
                tran.Trans.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            finally
            {
                // The connection is closed after either Commit or Rollback.
                tran.Conn.Close();
            }
            return res;
        }

        /// <summary>
        /// 获取用户列表的SQL形式，并将各用户加入参数列表
        /// </summary>
        /// <param name="userList">用户列表</param>
        /// <returns>SQL形式</returns>
        private String GetUserListInSQL(String userList)
        {
            // For "u1,u2" this returns "(@U0,@U1)" and adds @U0=u1 and @U1=u2 to paraList. An
            // empty userList still yields "(@U0)" with an empty value.
            StringBuilder sb = new StringBuilder("(");
            string[] sArray = userList.Split(',');
            for (int i = 0; i < sArray.Length; i++)
            {
                string paraName = "@U" + i.ToString();
                paraList.Add(paraName, sArray[i]);
                sb.Append(paraName + ",");
            }
            // Removes the comma after the last parameter name before the closing bracket is added.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(")");
            return sb.ToString();
        }
        /// <summary>
        /// 根据getDataSetID（部门编号）获取用户列表。
        /// </summary>
        /// <param name="deptCode">部门编号</param>
        /// <param name="dataXml">外部对象：Xml字符串，存储获取的数据</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetPopedomUserByDeptCode(string deptCode, out string dataXml, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Rows come from popedomview filtered on 部门编号.
                string sql = SqlUtil.GetSelSql("*", "popedomview", "部门编号=@deptCode");
                paraList.Clear();
                paraList.Add("@deptCode", deptCode);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;

        }

        /// <summary>
        /// 根据角色名称获取该角色下的所有用户视图
        /// </summary>
        /// <param name="roleName">角色名称</param>
        /// <param name="dataXml">外部对象：用户列表视图</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns></returns>
        public bool GetPopedomUserByRoleName(string roleName, out string dataXml, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Returns popedomview rows whose ROLENAME equals the given role name.
                string sql = SqlUtil.GetSelSql("*", "popedomview", "ROLENAME=@ROLENAME");
                paraList.Clear();
                paraList.Add("@roleName", roleName);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;
        }
        #endregion

        #region 字段功能权限设计

        #region 主表字段权限
        /// <summary>
        /// 查询出主表、明细表字段权限
        /// </summary>
        /// <param name="postId">角色/用户编号</param>
        /// <param name="funId">功能编号</param>
        /// <param name="mainDataXml">主表字段Xml数据</param>
        /// <param name="detailDataXml">明细表字段Xml数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetFieldPopedomData(string postId, int funId, out string mainDataXml, out string detailDataXml, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            mainDataXml = "";
            detailDataXml = "";
            try
            {
                //查询出主表字段是否存在字段权限
                DataSet dsPopedomData0 = new DataSet();
                DataSet dsPopedomData1 = new DataSet();
                // Both field-access tables are read with the same PostID and EMGNID parameters;
                // either result may hold no rows and still counts as success.
                string mainSql = SqlUtil.GetSelSql("*", "EMSysMasterFieldAccessLimitConfig", "PostID=@PostID and EMGNID=@EMGNID");
                string detailSql = SqlUtil.GetSelSql("*", "EMSysDetailFieldAccessLimitConfig", "PostID=@PostID and EMGNID=@EMGNID");
                paraList.Clear();
                paraList.Add("@PostID", postId);
                paraList.Add("@EMGNID", funId);
                mainDataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(mainSql, paraList));
                detailDataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(detailSql, paraList));
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;

        }

        /// <summary>
        /// 查询出明细表字段权限
        /// </summary>
        /// <param name="postId">角色/用户编号</param>
        /// <param name="funId">功能编号</param>
        /// <param name="detailDataXml">明细表字段Xml数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetFieldDetailPopedomData(string postId, int funId, out string detailDataXml, out string errMsg)
        {
            bool res = false;
            errMsg = "";
            detailDataXml = "";
            try
            {
                //查询出明细表字段是否存在字段权限
                DataSet dsPopedomData0 = new DataSet();
                // Here funId is matched against DetailTableGNID, while the parameter keeps the
                // name @EMGNID.
                string sql = SqlUtil.GetSelSql("*", "EMSysDetailFieldAccessLimitConfig", "PostID=@PostID and DetailTableGNID=@EMGNID");
                paraList.Clear();
                paraList.Add("@PostID", postId);
                paraList.Add("@EMGNID", funId);
                detailDataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                res = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                res = false;
            }
            return res;

        }

        /// <summary>
        /// 保存单据功能字段权限
        /// </summary>
        /// <param name="postId">角色/用户编号</param>
        /// <param name="funId">单据编号</param>
        /// <param name="DetailTableGNID">子表功能编号(openType为Detail时)</param>
        /// <param name="SaveFieldName">字段名称 可读:SaveReadableFieldName 可编辑:SaveEditableFieldName  不可用:SaveDisableFieldName  隐藏:SaveHideFieldName</param>
        /// <param name="fieldList">字段列表</param>
        /// <param name="openType">打开方式 Main:主表 Detail:子表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否保存成功</returns>
        public bool SaveFieldPopedom(string postId, int funId, int DetailTableGNID, string SaveFieldName, string fieldList, string openType, out string errMsg)
        {


            // These two parameters serve the lookup query below; the insert and update branches
            // refill paraList themselves.
            paraList.Clear();
            paraList.Add("@PostID", postId);
            paraList.Add("@EMGNID", funId);

            int res = 0;
            errMsg = "";
            try
            {
                // SaveFieldName is joined into the SQL as a column name, so it must match one of
                // the four names accepted by IsFieldPopedomColumn. Any other value throws, which
                // leaves res at 0 and returns false.
                if (!IsFieldPopedomColumn(SaveFieldName))
                {
                    throw new ArgumentException("SaveFieldName");
                }
                // openType exactly "Main" writes the master table; any other value writes the
                // detail table keyed by DetailTableGNID.
                if (openType == "Main")
                {
                    string sql = SqlUtil.GetSelSql("*", "EMSysMasterFieldAccessLimitConfig", "PostID=@PostID and EMGNID=@EMGNID");
                    DataSet dsPopedomData2 = dataAccessIntf.GetDBDataSet(sql, paraList);
                    // An upsert: with no row for this PostID and EMGNID one is inserted, otherwise
                    // only the chosen column is updated. fieldList is stored whole as one string
                    // value.
                    if (DataSetUtil.IsEmptyRows(dsPopedomData2))
                    {
                        //新增Insert
                        string sql0 = SqlUtil.GetInsertsql("EMSysMasterFieldAccessLimitConfig", SaveFieldName + ",PostID,EMGNID", "@SaveFieldName,@PostID,@EMGNID");
                        paraList.Clear();
                        paraList.Add("@PostID", postId);
                        paraList.Add("@EMGNID", funId);
                        paraList.Add("@SaveFieldName", fieldList);
                        res = dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql0, paraList);
                    }
                    else
                    {
                        //修改Update
                        string sql1 = SqlUtil.GetUpdatesql("EMSysMasterFieldAccessLimitConfig", SaveFieldName + "=@SaveFieldName", "PostID=@PostID and EMGNID=@EMGNID");
                        paraList.Clear();
                        paraList.Add("@PostID", postId);
                        paraList.Add("@EMGNID", funId);
                        paraList.Add("@SaveFieldName", fieldList);
                        res = dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql1, paraList);
                    }
                }
                else
                {
                    // DetailTableGNID is appended to the parameters already set above for the
                    // detail lookup.
                    paraList.Add("@DetailTableGNID", DetailTableGNID);
                    string sql3 = SqlUtil.GetSelSql("*", "EMSysDetailFieldAccessLimitConfig", "PostID=@PostID and EMGNID=@EMGNID and DetailTableGNID=@DetailTableGNID");
                    DataSet dsPopedomData4 = dataAccessIntf.GetDBDataSet(sql3, paraList);
                    if (DataSetUtil.IsEmptyRows(dsPopedomData4))
                    {
                        //新增Insert
                        string sql2 = SqlUtil.GetInsertsql("EMSysDetailFieldAccessLimitConfig", SaveFieldName + ",PostID,EMGNID,DetailTableGNID", "@SaveFieldName,@PostID,@EMGNID,@DetailTableGNID");
                        paraList.Clear();
                        paraList.Add("@PostID", postId);
                        paraList.Add("@EMGNID", funId);
                        paraList.Add("@SaveFieldName", fieldList);
                        paraList.Add("@DetailTableGNID", DetailTableGNID);
                        res = dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql2, paraList);
                    }
                    else
                    {
                        //修改Update
                        string sql1 = SqlUtil.GetUpdatesql("EMSysDetailFieldAccessLimitConfig", SaveFieldName + "=@SaveFieldName", "PostID=@PostID and EMGNID=@EMGNID and DetailTableGNID=@DetailTableGNID");
                        paraList.Clear();
                        paraList.Add("@PostID", postId);
                        paraList.Add("@EMGNID", funId);
                        paraList.Add("@SaveFieldName", fieldList);
                        paraList.Add("@DetailTableGNID", DetailTableGNID);
                        res = dataAccessIntf.ExecuteNonQuery(System.Data.CommandType.Text, sql1, paraList);
                    }

                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            // Success is judged by affected rows, so an exception, which leaves res at 0, or an
            // update touching no row returns false.
            if (res <= 0)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// 判断是否为字段权限配置表中的字段列名
        /// </summary>
        /// <param name="name">字段名称</param>
        /// <returns>是否为可保存的字段列</returns>
        private static bool IsFieldPopedomColumn(string name)
        {
            // The comparison ignores case, so "savehidefieldname" is accepted and placed into the
            // SQL with that casing.
            string[] columns = { "SaveReadableFieldName", "SaveEditableFieldName", "SaveDisableFieldName", "SaveHideFieldName" };
            foreach (string column in columns)
            {
                if (string.Equals(column, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 获取控件
        /// <summary>
        /// 根据功能编号取得组件数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="dataXml">外部对象：Xml字符串，存储获取的数据</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool GetSchemaXml(int funId, out string dataXml, out string errMsg)
        {
            bool res = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string tableName = string.Empty;
                // The cache maps funId to its DataViewName; when no module matches, tableName
                // stays empty and is still passed to GetTableDataSchemaXml.
                SysModuleList model = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (model != null)
                {
                    tableName = model.DataViewName;
                }
                string iStrInputControlInfoXml;
                // The && short-circuits, so form controls are read only after the schema call
                // succeeds. Either call returning false leaves res false with that call's errMsg.
                if (dataServer.GetTableDataSchemaXml(tableName, "1", "2", out dataXml, out errMsg) //得到一张表的表结构。
                    && GetFormInputUIData(funId, out iStrInputControlInfoXml, out errMsg))//得到二维码控件的信息。
                {
                    DataSet dstemp = DSXmlConvertor.GetDSFromXml(iStrInputControlInfoXml); //转化为数据集
                    DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);//转化为数据集
                    // Each returned EMFieldName is added as a byte[] column to the schema table. A
                    // name already present there makes Columns.Add throw, and the method returns
                    // false.
                    foreach (DataRow dr in dstemp.Tables[0].Rows)
                    {
                        //在ds中创建列。
                        DataColumn dc = new DataColumn();
                        dc.DataType = typeof(System.Byte[]);//添加图像类型
                        dc.ColumnName = dr["EMFieldName"].ToString();
                        ds.Tables[0].Columns.Add(dc);
                    }
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);//转化为XML
                    res = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return res;
        }

        /// <summary>
        /// 取得组件数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="dataXml">外部对象：Xml字符串，存储获取的数据</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        private bool GetFormInputUIData(int funId, out string dataXml, out string errMsg)
        {
            bool res = false;
            paraList.Clear();
            paraList.Add("@funId", funId);
            // Only FormInputUIControl fields of this function whose EMImputType is 12 or 16 are
            // returned.
            string sql = SqlUtil.GetSelSql("EMFieldName", "FormInputUIControl", "EMGNID=@funId and (EMImputType=12 or EMImputType=16)");
            DataSet ds = new DataSet();
            dataXml = "";
            errMsg = "";
            try
            {
                ds = dataAccessIntf.GetDBDataSet(System.Data.CommandType.Text, sql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                res = true;
            }
            catch (Exception ex)
            {
                // errMsg takes the full exception text, and ExceptionHandler is not called on this
                // path.
                errMsg = ex.ToString();
            }
            return res;
        }
        #endregion

        #endregion

        #region 复制角色
        /// <summary>
        /// 复制角色
        /// </summary>
        /// <param name="NewRoleName">新的角色名称</param>
        /// <param name="CopyRoleName">复制的角色名称</param>
        /// <param name="errMsg">外部对象：错误信息</param>
        /// <returns>操作是否成功</returns>
        public bool CopyRole(string NewRoleName, string CopyRoleName, out string errMsg)
        {
            bool isSave = false;
            try
            {
                // AddRoleName creates and commits one row per enabled module for the new name,
                // failing if the name exists. Its commit is separate, so those rows remain if the
                // copy step below fails.
                isSave = AddRoleName(NewRoleName, out errMsg);
                if (!isSave)
                {
                    throw new Exception(errMsg);
                }
                isSave = DoCopyRole(NewRoleName, CopyRoleName, out errMsg);
                if (!isSave)
                {
                    throw new Exception(errMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                // Any failure, from either step, is logged and reported as code "103" with isSave
                // false.
                errMsg = "103";

            }
            return isSave;
        }

        private bool DoCopyRole(string NewRoleName, string CopyRoleName, out string errMsg)
        {
            bool isSave = false;
            errMsg = "";
            try
            {
                string sql = SqlUtil.GetSelSql("*", "PopedomRole", "userID=@userID");
                paraList.Clear();
                paraList.Add("@userID", CopyRoleName);
                DataSet dsCopyRolePower = dataAccessIntf.GetDBDataSet(sql, paraList);
                // A source role with no rows throws, and the message reaches CopyRole's catch.
                if (DataSetUtil.IsNullOrEmpty(dsCopyRolePower))
                {
                    throw new Exception("要复制的角色不存在！");
                }
                IEMDbTranOperate tranOperate = new EMDbTranOperateFactory().Instance();
                sql = SqlUtil.GetSelSql("*", "PopedomRole", "userID=@userID");
                tranOperate.Sql = sql;
                tranOperate.AddCmdParamList("@userID", NewRoleName);
                // Loads the new role's rows created by AddRoleName, so only modules enabled at
                // creation time receive copied values.
                DataSet dsRoleInfo = tranOperate.ExcuteSelectForUpdate();
                foreach (DataRow item in dsRoleInfo.Tables[0].Rows)
                {
                    // 功能编号 is parsed as an int to build the numeric filter; a value that does not
                    // parse throws and ends the copy.
                    int funNo = int.Parse(item["功能编号"].ToString());
                    DataRow[] copyRolePowerRows = dsCopyRolePower.Tables[0].Select("功能编号=" + funNo);
                    if (copyRolePowerRows.Length > 0)
                    {
                        foreach (DataColumn col in dsRoleInfo.Tables[0].Columns)
                        {
                            // Every column except UserID is copied from the source row, so each
                            // row keeps the new role name. Modules the source lacks keep their
                            // values from creation.
                            if (col.ColumnName != "UserID")
                            {
                                item[col.ColumnName] = copyRolePowerRows[0][col.ColumnName];
                            }
                        }
                    }
                }
                tranOperate.UpdateDS(dsRoleInfo);
                tranOperate.Trans.Commit();
                isSave = true;
            }
            catch (Exception ex)
            {
                // The exception is rethrown with its message only, for CopyRole to log and turn
                // into "103".
                throw new Exception(ex.Message);
            }
            return isSave;
        }
        #endregion
    }
}

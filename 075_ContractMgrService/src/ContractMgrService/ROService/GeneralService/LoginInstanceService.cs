/*
 * Handles the server side of user sessions. It checks a login name and password hash against
 * popedom, keeps one EMCurrentLogin row per online user, compares a licence limit with a staff
 * count, and writes system and page visit logs. LoginUser is the main path: licence check, then a
 * joined lookup of credentials and session, then the session insert, the login event and a visit
 * record. Every database method clears and refills the inherited paraList before calling
 * dataAccessIntf, so overlapping calls on one instance would mix their parameters. Most database
 * methods log exceptions and return false or a default instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.AllaRel;
using ContractMgrService.Logic;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.AdminTools.GlobalConfig;
using MinoLix.GeneralService;
using ContractMgrService.ROService.Common;


namespace ContractMgrService.ROService.GeneralService
{
    class LoginInstanceService : DataAccessBase
    {

        /// <summary>
        /// Returns true only when exactly one EMCurrentLogin row has this USERID. Zero rows or
        /// several rows give false, and a failed query is logged and also gives false.
        /// </summary>
        public bool CheckUserOnline(string userId)
        {
            //新加入的用户,检测他是否已经登录过
            bool userExits = false;
            try
            {
                DataSet dsSelect = new DataSet();
                string strSql = SqlUtil.GetSelSql("USERID", "EMCurrentLogin", "USERID=@USERID");

                // paraList is an inherited field shared by every method here, so each query clears
                // it before adding its own parameters.
                paraList.Clear();
                paraList.Add("@USERID", userId);
                dsSelect = dataAccessIntf.GetDBDataSet(strSql, paraList);

                int count;
                count = dsSelect.Tables[0].Rows.Count;
                if (1 == count)
                {
                    userExits = true;
                }
                else
                {
                    userExits = false;
                }
            }
            catch(Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return userExits;

        }

        /// <summary>
        /// Same check as the single-argument overload, but ClientGuid must also equal appId, so a
        /// user signed on from another client instance counts as not online here.
        /// </summary>
        public bool CheckUserOnline(string userId, string appId)
        {
            //新加入的用户,检测他是否已经登录过
            bool userExits = false;
            try
            {
                DataSet dsSelect = new DataSet();
                string strSql = SqlUtil.GetSelSql("USERID", "EMCurrentLogin", "USERID=@USERID and ClientGuid=@AppID");

                paraList.Clear();
                paraList.Add("@USERID", userId);
                paraList.Add("@AppID", appId);
                dsSelect = dataAccessIntf.GetDBDataSet(strSql, paraList);

                int count;
                count = dsSelect.Tables[0].Rows.Count;
                if (1 == count)
                {
                    userExits = true;
                }
                else
                {
                    userExits = false;
                }
            }
            catch(Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return userExits;

        }

        //2.检测是否超过最大授权数
        public bool CheckExceedMaxUserNumber()
        {
            bool exceedMaxUserNumber = true;
            int n;
            n = OnlineUserNumber();
            // The limit is read from AppDomain data under intWarrantNum. If it was never set,
            // GetData returns null and ToString throws; int.Parse throws on non-numeric text.
            // Neither case is caught here.
            int intWarrantNum = int.Parse(AppDomain.CurrentDomain.GetData("intWarrantNum").ToString());
            // Strictly less than: with a limit of 10, a count of 9 gives false (room left) and a
            // count of 10 gives true.
            if (intWarrantNum > n)
            {
                exceedMaxUserNumber = false;
            }
            else
            {
                exceedMaxUserNumber = true;
            }
            return exceedMaxUserNumber;
        }

        //3.获取计算授权当前授权的用户数
        private int OnlineUserNumber()
        {
            // Counts rows of 员工表 with 在职标志=1, not rows of EMCurrentLogin. When the query fails or
            // does not return a single row, the count stays 0, which lets CheckExceedMaxUserNumber
            // pass for any positive limit.
            int n = 0;
            try
            {
                DataSet dsSelect = new DataSet();
                string sql = "select count(*) from 员工表 where 在职标志=1";
                paraList.Clear();
                dsSelect = dataAccessIntf.GetDBDataSet(sql, paraList);
                if (1 == dsSelect.Tables[0].Rows.Count)
                {
                    n = int.Parse(dsSelect.Tables[0].Rows[0][0].ToString());
                }
            }
            catch(Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);

            }
            return n;
        }

        //4.检测用户是否允许登录
        public bool LoginNewUser(string userLoginName, string APWSMD5, out string retUserName, out string retUserId)
        {
            // Both outputs stay empty unless the login name matches exactly one popedom row and
            // APWSMD5 equals its PWS value by case-sensitive ordinal comparison. Nothing is
            // written to the session table.
            bool success = false;
            retUserName = "";
            retUserId = "";

            try
            {
                DataSet ds;
                ds = new DataSet();
                string strSql = SqlUtil.GetSelSql(null, "popedom", "LoginName=@LoginName");

                paraList.Clear();
                paraList.Add("@LoginName", userLoginName);//登录名1
                ds = dataAccessIntf.GetDBDataSet(strSql, paraList);
                if (1 == ds.Tables[0].Rows.Count)
                {
                    string APWS = ds.Tables[0].Rows[0]["PWS"].ToString();
                    if (APWSMD5.Equals(APWS))
                    {
                        retUserName = ds.Tables[0].Rows[0]["Username"].ToString();
                        retUserId = ds.Tables[0].Rows[0]["UserID"].ToString();

                        success = true;
                    }
                }

            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;

        }

        //5.检测，如是新用户注册用户到服务器上
        public bool RegisterCurrentUserToServer(string userId, string clientIP, string appGuid)
        {
            // Inserts a session row only when none exists for this USERID; an existing row yields
            // false and is left untouched.
            bool success = false;
            try
            {
                DataSet dsSelect = new DataSet();
                string strSql = SqlUtil.GetSelSql(null, "EMCurrentLogin", "USERID=@USERID");

                paraList.Clear();
                paraList.Add("@USERID", userId);
                dsSelect = dataAccessIntf.GetDBDataSet(strSql, paraList);
                if (dsSelect.Tables[0].Rows.Count > 0)
                {
                    success = false;
                }
                else
                {
                    string strSqlInsert = SqlUtil.GetInsertsql("EMCurrentLogin", "USERID,ClientIP,Logintime,ClientGuid,Entertime",
                        "@USERID,@ClientIP,@Logintime,@ClientGuid,@Logintime");

                    paraList.Clear();
                    paraList.Add("@USERID", userId);
                    paraList.Add("@ClientIP", clientIP);
                    // Logintime is passed as DateTime.Now text in the current culture's format,
                    // and the same parameter fills both the Logintime and Entertime columns.
                    paraList.Add("@Logintime", DateTime.Now.ToString());
                    paraList.Add("@ClientGuid", appGuid);

                    int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSqlInsert, paraList);

                    if (num > 0)
                    {
                        success = true;
                    }
                }
                // Runs after both branches, so the login event fires even when an existing row
                // made the result false; only an exception skips it.
                MainFormEventSource.Instance.FireUserLoginEvent(new UserEventArgs(userId, System.DateTime.Now, clientIP));
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return success;

        }

        /// <summary>
        /// 刷新服务器上该用户的登录时间
        /// </summary>
        public void RefurbishCurrentUserRegister(string userId)
        {
            // Has no try/catch, so database errors reach the caller. A user with no session row
            // simply matches nothing, and the result count is not checked.
            string strSql = SqlUtil.GetUpdatesql("EMCurrentLogin", "Logintime=@Logindate", "USERID=@UserCode");
            paraList.Clear();
            paraList.Add("@Logindate", DateTime.Now);
            paraList.Add("@UserCode", userId);
            dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        //7.仅仅是重新再注册
        public bool ReletCurrentUserRegister(string userId, string clientIP, string appGuid)
        {
            // Needs exactly one session row for the user, and the update also matches ClientIP. A
            // row registered from another IP is therefore not refreshed, and the method returns
            // false.
            bool success = false;
            try
            {
                DataSet dsSelect = new DataSet();
                string strSql = SqlUtil.GetSelSql(null, "EMCurrentLogin", "USERID=@USERID");
                paraList.Clear();
                paraList.Add("@USERID", userId);
                dsSelect = dataAccessIntf.GetDBDataSet(strSql, paraList);
                if (1 == dsSelect.Tables[0].Rows.Count)
                {
                    string strSqlUpdate = SqlUtil.GetUpdatesql("EMCurrentLogin", "Logintime=@Logintime", "USERID=@USERID AND ClientIP=@ClientIP");
                    paraList.Clear();
                    paraList.Add("@Logintime", DateTime.Now);
                    paraList.Add("@USERID", userId);
                    paraList.Add("@ClientIP", clientIP);


                    int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSqlUpdate, paraList);
                    if (num > 0)
                    {
                        success = true;
                    }
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return success;


        }

        //8.从服务器中除去该用户
        public bool UnRegisterCurrentUserToServer(string userId, string clientIP)
        {
            bool success = false;
            // Removal is delegated to EMAuthorizationHelper, and the logoff event fires only when
            // it reports success.
            success = EMAuthorizationHelper.UnRegisterCurrentUserToServer(userId, clientIP);
            if (success)
            {
                MainFormEventSource.Instance.FireUserLogoffEvent(new UserEventArgs(userId, System.DateTime.Now, clientIP));
            }
            return success;
        }

        //9.获取服务器时间的方法
        public DateTime GetServerDateTime()
        {
            DateTime dServerTime = System.DateTime.Now;
            return dServerTime;
        }

        //10.获取版本号
        public string GetServerVersion()
        {
            string version = "";
            // The file name is resolved against the process's current directory. A missing file
            // makes GetVersionInfo throw FileNotFoundException, which is not caught here.
            System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo("EMWebAppServerV10.exe");
            version = fileVersion.FileVersion;
            return version;
        }

        /// <summary>
        /// 取得当前登陆软件的版本标识。
        /// </summary>
        public string GetSoftEdition()
        {
            string sSE;
            sSE = EMAuthorizationHelper.GetSoftEdition();
            return sSE;
        }

        //2.记录用户进入系统的操作
        public bool WriteLoginInSysToDatabase(string appGuid, string operatorId, string operatorName, string clientIp, string computerName)
        {
            // Inserts one VisistSysRecord row on every call without checking the page-log setting.
            // WriteLoginOffSysToDatabase later fills the end time of rows with the same USERID and
            // APPID.
            bool success = false;

            try
            {
                string strSql = SqlUtil.GetInsertsql("VisistSysRecord", "USERID,操作员,登录时间,机器IP,机器名称,APPID", "@USERID,@User,@LoginTime,@IP,@MachineName,@APPID");

                paraList.Clear();

                paraList.Add("@USERID", operatorId);
                paraList.Add("@User", operatorName);
                paraList.Add("@LoginTime", DateTime.Now);
                paraList.Add("@IP", clientIp);
                paraList.Add("@MachineName", computerName);
                paraList.Add("@APPID", appGuid);
                int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                if (num > 0)
                {
                    success = true;
                }
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);

                success = false;
            }
            return success;

        }

        //2.记录用户退出系统的操作
        public bool WriteLoginOffSysToDatabase(string appGuid, string operatorId)
        {
            bool success = false;
            try
            {
                string message = "";
                // The global configuration is fetched as XML and turned into a DataSet. Only the
                // first row of its first table is read, so an empty table throws and ends as a
                // false result.
                GlobalConfigServer configServer = new GlobalConfigServer();
                string strXmlContent;
                configServer.GetConfig(out strXmlContent, out message);
                DataSet dsXml = DSXmlConvertor.GetDSFromXml(strXmlContent);
                DataRow dr = dsXml.Tables[0].Rows[0];
                // The update runs only when the setting is present and parses as true. A false or
                // null setting returns false without an update, and text other than True/False
                // makes bool.Parse throw into the catch.
                if (dr["允许记录页面访问日志"] != DBNull.Value && bool.Parse(dr["允许记录页面访问日志"].ToString()) == true)
                {
                    // Sets the end time on every VisistSysRecord row for this user and APPID, so
                    // earlier rows with the same pair receive the same value.
                    string strSql = SqlUtil.GetUpdatesql("VisistSysRecord", "结束时间=@EndTime", "USERID=@USERID and APPID=@APPID");
                    paraList.Clear();
                    paraList.Add("@EndTime", DateTime.Now);
                    paraList.Add("@APPID", appGuid);
                    paraList.Add("@USERID", operatorId);
                    int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    if (num > 0)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);

                success = false;
            }
            return success;

        }

        //3.记录打开页面操作的方法
        public bool WriteLoginInFormToDatabase(string formGuid, string formName, string operatorId, string clientIp, string computerName)
        {
            bool success = false;

            try
            {
                string message = "";
                GlobalConfigServer configServer = new GlobalConfigServer();
                string strXmlContent;
                // Gated by the same setting as WriteLoginOffSysToDatabase, and the configuration
                // is read again on every call.
                configServer.GetConfig(out strXmlContent, out message);
                DataSet dsXml = DSXmlConvertor.GetDSFromXml(strXmlContent);
                DataRow dr = dsXml.Tables[0].Rows[0];
                if (dr["允许记录页面访问日志"] != DBNull.Value && bool.Parse(dr["允许记录页面访问日志"].ToString()) == true)
                {
                    string strSql = SqlUtil.GetInsertsql("VisistPageRecord", "USERID,页面名称,进入时间,机器IP,机器名称,FormGUID", "@USERID,@InFormName,@LoginTime,@MachineIP,@MachineName,@FormGUID");
                    paraList.Clear();
                    paraList.Add("@USERID", operatorId);
                    paraList.Add("@InFormName", formName);
                    paraList.Add("@LoginTime", DateTime.Now);
                    paraList.Add("@MachineIP", clientIp);
                    paraList.Add("@MachineName", computerName);
                    paraList.Add("@FormGUID", formGuid);
                    int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    if (num > 0)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);

                success = false;
            }
            return success;
        }

        //4.记录关闭页面操作的方法
        public bool WriteLoginOffFormToDatabase(string formGuid, string operatorId)
        {
            // Unlike the entry method, this update does not check the page-log setting. When no
            // entry row matches the form GUID and user, it returns false.
            bool success = false;
            try
            {
                string strSql = SqlUtil.GetUpdatesql("VisistPageRecord", "退出时间=@ExitTime", "FormGUID=@FormGUID AND USERID=@USERID");
                paraList.Clear();
                paraList.Add("@ExitTime", DateTime.Now);
                paraList.Add("@FormGUID", formGuid);
                paraList.Add("@USERID", operatorId);
                int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                if (num > 0)
                {
                    success = true;
                }
            }
            catch (Exception e)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return success;

        }

        /// <summary>
        /// 用户登陆框的登陆
        /// </summary>
        public UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid, string clientName, out string retUserName, out string retUserId, out string errMsg)
        {
            retUserId = "";
            retUserName = "";
            errMsg = "";

            try
            {
                // The licence check comes first, so once the limit is reached, even valid
                // credentials yield MaxOnlineError.
                if (!CheckExceedMaxUserNumber())
                {
                    DataSet ds = new DataSet();
                    // The left outer join gives LoginUserID null when the user has no session row
                    // and non-null when one exists. Several session rows for one user produce
                    // several joined rows.
                    string strSql = SqlUtil.GetSelSql("P.PWS, P.USERNAME, P.USERID, L.ClientIP, L.USERID AS LoginUserID",
                        "popedom P Left OUTER JOIN EMCurrentLogin L ON P.USERID = L.USERID", "P.LoginName=@LoginName");
                    paraList.Clear();
                    paraList.Add("@LoginName", userLoginName);

                    ds = dataAccessIntf.GetDBDataSet(strSql, paraList);
                    // Any count other than one joined row is reported as UserOrPassWordError; this
                    // includes an unknown login name and a user with several session rows.
                    if (ds.Tables[0].Rows.Count == 1)
                    {
                        DataRow row = ds.Tables[0].Rows[0];
                        string APWS = row["PWS"].ToString();
                        if (APWSMD5.Equals(APWS))
                        {
                            // A non-null LoginUserID means a session row already exists, so the
                            // login is refused and that row is left as it is.
                            if (row["LoginUserID"] != DBNull.Value)
                            {
                                return UserLoginState.AlreadyOnline;
                            }
                            else
                            {
                                retUserId = row["USERID"].ToString();

                                string strSqlInsert = SqlUtil.GetInsertsql("EMCurrentLogin", "USERID,ClientIP,Logintime,ClientGuid,Entertime",
                                    "@USERID,@ClientIP,@Logintime,@ClientGuid,@Logintime");

                                paraList.Clear();
                                paraList.Add("@USERID", retUserId);
                                paraList.Add("@ClientIP", clientIP);
                                paraList.Add("@Logintime", DateTime.Now.ToString());
                                paraList.Add("@ClientGuid", appGuid);

                                int num = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSqlInsert, paraList);

                                // The login event fires before the insert result is checked, so it
                                // is raised even when no row was inserted.
                                MainFormEventSource.Instance.FireUserLoginEvent(new UserEventArgs(retUserId, System.DateTime.Now, clientIP));
                                if (num > 0)
                                {
                                    retUserName = row["Username"].ToString();
                                    //记录登陆信息
                                    WriteLoginInSysToDatabase(appGuid, retUserId, retUserName, clientIP, clientName);
                                    // Returns LoginSuccess whether or not
                                    // WriteLoginInSysToDatabase managed to insert its record; that
                                    // result is ignored.
                                    return UserLoginState.LoginSuccess;
                                }
                                else
                                {
                                    return UserLoginState.RegToServerError;
                                }
                            }
                        }
                        else
                        {
                            return UserLoginState.UserOrPassWordError;
                        }
                    }
                    else
                    {
                        return UserLoginState.UserOrPassWordError;
                    }
                }
                else
                {
                    return UserLoginState.MaxOnlineError;
                }
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                // Only this method hands the full exception text back through errMsg. retUserId
                // may already be filled if the failure came after the lookup.
                errMsg = ex.ToString();
                return UserLoginState.ExceptionError;
            }

        }
    }
}

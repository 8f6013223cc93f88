/*
 * Checks a login token against a password checker and records the user as online. LoginCenter
 * builds a remoting channel to ask a remote general service whether the licensed user limit is
 * reached. It picks a password checker from configuration and hands the token to a LoginAdapter
 * wired with its before and after handlers. The after handler resolves the user id and name
 * through LoginInstanceService, then either refreshes the user's EMCurrentLogin row or, when under
 * the limit, inserts one plus a visit log row. Login and LoginFromContract catch errors and report
 * them through errMsg and a false result.
 */
#region

using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using MinoLix.DataBaseClient;
using MinoLix.SelbeTec;
using RemObjects.SDK;

#endregion

namespace MinoLix.LoginLogic
{
  // ==========================================
  //  用于与客户端进行交互。
  public class LoginCenter
  {
    #region Fields

    /// <summary>
    /// Database helper for user lookups and online-state rows, created once per LoginCenter and
    /// shared by every handler.
    /// </summary>
    private LoginInstanceService loginBLL;
    /// <summary>
    /// Set only by the after-login handler, so Token stays null until a check reaches that handler.
    /// </summary>
    private Token m_Token;
    /// <summary>
    /// Both fields are rebuilt by each CheckisWarrant call and read by GetGeneralService, so
    /// CheckisWarrant must run before the service is used unless the caller assigns them.
    /// </summary>
    public IpTcpClientChannel ipTcpChannelStand;
    public BinMessage binMessageStand;

    #endregion

    // =========================================
    //  构造函数。
    public LoginCenter()
    {
      loginBLL = new LoginInstanceService();
      m_Token = null;
    }

    #region Properties

    // ============================================
    //  错误信息
    public string errMsg { get; set; }

    // ============================================
    //  登录返回的 Token
    public Token Token
    {
      get
      {
        return m_Token;
      }
    }

    // ============================================
    //  返回 IGeneralService 接口。
    public IGeneralService GetGeneralService
    {
      get
      {
        // Builds a new proxy over the current channel and message on every read; before
        // CheckisWarrant has set the two fields, they are null.
        return CoGeneralService.Create(binMessageStand, ipTcpChannelStand);
      }
    }

    #endregion

    // =========================================
    //  执行用户登录。
    public bool Login(Token token)
    {
      bool ret = false;
      try
      {
        string Errmsg = string.Empty;
        // Sets up the channel and message fields; the limit decision itself comes from the
        // adapter's handlers, which call this again.
        CheckisWarrant();
        LoginAdapter adapter = GetAdapter();
        IPasswordCheck m_IPasswordCheck = GetPasswordCheck();
        // Any exception, from the limit check, loading the checker or a handler, lands in the
        // catch, so ret stays false and errMsg holds the exception text.
        ret = adapter.CheckPassword(m_IPasswordCheck, token, out Errmsg);
        errMsg = Errmsg;
      }
      catch (Exception ex)
      {
        errMsg = ex.Message;
      }
      return ret;
    }

    // ===========================================
    //  检查是否最大授权。
    public bool CheckisWarrant()
    {
      // Each call replaces the channel and message and re-reads AppSettings; a missing or
      // non-numeric TcpPort makes int.Parse throw.
      ipTcpChannelStand = new IpTcpClientChannel();
      binMessageStand = new BinMessage();
      binMessageStand.UseCompression = true;
      // 52428800 bytes is 50 × 1024 × 1024.
      binMessageStand.MaxMessageSize = 52428800;
      ipTcpChannelStand.Port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["TcpPort"]);
      ipTcpChannelStand.Hostname = System.Configuration.ConfigurationManager.AppSettings["RoServerIP"];
      // A true result means the limit is reached, and the handlers refuse the login on true.
      return GetGeneralService.CheckExceedMaxUserNumber();
    }

    // ===========================================
    //  验证是否能直接通过登陆。
    public bool LoginFromContract(Token token)
    {
      bool ret = false;
      try
      {
        string Errmsg = string.Empty;
        LoginAdapter adapter = GetAdapter();
        // Unlike Login, this uses CommonPasswordCheck directly and skips the upfront
        // CheckisWarrant call; the before handler still runs that check.
        var checkPWD = new CommonPasswordCheck();
        ret = adapter.CheckPassword(checkPWD, token, out Errmsg);
        errMsg = Errmsg;
      }
      catch (Exception ex)
      {
        errMsg = ex.Message;
      }
      return ret;
    }

    // ===========================================
    //  定义登录时调用的处理类
    private LoginAdapter GetAdapter()
    {
      // A fresh adapter per login, so handler subscriptions never pile up across calls.
      LoginAdapter adapter = new LoginAdapter();
      adapter.CheckBeforeEvent += adapter_CheckBeforeEvent_Subsequent;
      adapter.CheckAfterEvent += adapter_CheckAfterEvent_OnlinestatusProcess;
      return adapter;
    }

    // ===========================================
    //  检查登录后的在线状态
    private void adapter_CheckAfterEvent_OnlinestatusProcess(CheckArgs e)
    {
      this.CheckArgs(e);
      var retUserId = string.Empty;
      var retUsername = string.Empty;
      // With no user id in the token, the id and name are looked up by login name; both come back
      // empty when no popedom row matches.
      if (string.IsNullOrEmpty(e.Token.UserId))
      {
        retUsername = loginBLL.GetUserName(e.Token.LoginUserName, out retUserId);
      }
      else
      {
        retUserId = e.Token.UserId;
        retUsername = loginBLL.GetUserNameAccordUserID(e.Token.UserId);
      }
      var IsSameClientLogin = false;
      // Keeps the handler's token and overwrites its UserId and LoginUserName with the resolved
      // values.
      m_Token = e.Token;
      m_Token.UserId = retUserId;
      m_Token.LoginUserName = retUsername;
      //-----------查询是否已经登录在线
      if (loginBLL.CheckUserOnline(m_Token.UserId, m_Token.IPAddress, out IsSameClientLogin))
      {
        //-----------已经登录在线时执行更新登录信息{在线时间，登录IP，客户端GUID}
        loginBLL.UpdateUserLoginInfo(m_Token.UserId, m_Token.IPAddress, m_Token.AppGuid);
      }
      else
      {
        //-----------没有登录在线,执行时插入登录信息
        if (IsSameClientLogin == false)
        {
          //-----------检查是否超出了最大授权数，不能登录时，要抛出异常
          if (CheckisWarrant())
          {
            // Aborts the login by propagating out of the handler.
            throw new Exception("对不起，用户登录已经超过最大授权数目，请稍候再登录！");
          }
          else
          {
            // Reached when the user has no EMCurrentLogin row and the limit is not reached; the
            // CheckUserOnline shown here never sets IsSameClientLogin to true, so that flag does
            // not skip this branch.
            loginBLL.InsertOnlineUser(m_Token.UserId, m_Token.LoginUserName, m_Token.IPAddress,
                                      m_Token.ComputerName, m_Token.AppGuid);
          }
        }
      }
    }

    // ============================================
    //  检查登录前的状态
    private void adapter_CheckBeforeEvent_Subsequent(CheckArgs e)
    {
      // Rejects null arguments, a null token or a null token IP before any database or remote
      // call.
      this.CheckArgs(e);
      //-------------检查是否超出了最大授权数，不能登录时，要抛出异常
      if (CheckisWarrant())
      {
        throw new Exception("对不起，用户登录已经超过最大授权数目，请稍候再登录！");
      }
    }

    // ============================================
    //  验证传入参数
    private void CheckArgs(CheckArgs e)
    {
      if (e == null || e.Token == null || e.Token.IPAddress == null)
      {
        throw new ArgumentNullException("登录参数为空");
      }
    }

    // ============================================
    //  从配置文件读取密码验证类
    private IPasswordCheck GetPasswordCheck()
    {
      Assembly ass = null;
      string myPath = HttpRuntime.AppDomainAppPath;
      // The DLL path is the web application root plus Bin\ and the configured file name. With no
      // setting, the path names the Bin directory itself, File.Exists returns false for it, and
      // the executing assembly is searched instead.
      string conStr = System.Configuration.ConfigurationManager.AppSettings["PasswordCheckDLLFileName"];
      var ecdllFile = myPath + @"Bin\" + conStr;
      if (File.Exists(ecdllFile))
      {
        ass = Assembly.LoadFile(ecdllFile);
      }
      else
      {
        ass = Assembly.GetExecutingAssembly();
      }
      var PasswordCheckTypeStr = System.Configuration.ConfigurationManager.AppSettings["PasswordCheckType"];
      if (string.IsNullOrWhiteSpace(PasswordCheckTypeStr))
      {
        // A blank PasswordCheckType falls back to CommonPasswordCheck without using the chosen
        // assembly.
        return new CommonPasswordCheck();
      }
      // CreateInstance returns null when the named type is absent from the chosen assembly, and
      // that null becomes the exception below; a type not implementing IPasswordCheck fails at the
      // cast instead.
      IPasswordCheck passwordCheck = (IPasswordCheck)ass.CreateInstance(PasswordCheckTypeStr);
      if (passwordCheck == null)
        throw new Exception("验证类初始化失败，请确保 web.config 中 PasswordCheckType 配置正确");
      return passwordCheck;
    }

    // ============================================
    //  将用户插入到在线数据表中。
    public void insertonline(string userId, string ip, string appid)
    {
      // Passes userId as both id and display name, and ip as both IP and computer name, so the
      // visit log row gets those values.
      loginBLL.InsertOnlineUser(userId, userId, ip, ip, appid);
    }
  }

  /// <summary>
  /// Login data access covering popedom user lookups, EMCurrentLogin online rows and the
  /// VisistSysRecord log; DataAccess and ParamList come from DAOBase.
  /// </summary>
  class LoginInstanceService : MinoLix.DA.DAOBase
  {
    #region 登录检测器相关的方法

    // ==========================================
    //   检查用户是否在线
    public bool CheckUserOnline(string userId, string ipAddress, out bool isSameClientLogin)
    {
      isSameClientLogin = false;
      DataSet ds = new DataSet();
      // Matches by USERID only; ipAddress takes no part in the query.
      string mySql = Util.Str.SqlUtil.GetSelSql("USERID,ClientIP", "EMCurrentLogin", "USERID=@USERID");
      EMParameterList paramList = new EMParameterList();
      {
        paramList.Clear();
        paramList.Add("@USERID", userId);
      }
      ds = DataAccess.GetDBDataSet(mySql, paramList);
      return Util.DS.DataSetUtil.IsEmptyRows(ds) == false;
    }

    // ==========================================
    //   检查最大授权是否超过了
    public bool CheckExceedMaxUserNumber()
    {
      bool retBool = true;
      var onlineUserNum = OnlineUserNumber();
      // Throws if the app domain holds no intWarrantNum value. With a limit of 10, a count of 10
      // gives true and a count of 9 gives false.
      int intWarrant = int.Parse(AppDomain.CurrentDomain.GetData("intWarrantNum").ToString());
      if (intWarrant > onlineUserNum)
      {
        retBool = false;
      }
      else
      {
        retBool = true;
      }
      return retBool;
    }

    // ==========================================
    //   统计员工表中的记录数。
    private int OnlineUserNumber()
    {
      int retWarrantNum = 0;
      DataSet ds = new DataSet();
      // Counts every row of the employee table; the result is 0 when the query does not return
      // exactly one row.
      string mySql = "select count(*) from 员工表";
      EMParameterList paramList = new EMParameterList();
      ds = DataAccess.GetDBDataSet(mySql, paramList);
      if (ds.Tables[0].Rows.Count == 1)
      {
        retWarrantNum = int.Parse(ds.Tables[0].Rows[0][0].ToString());
      }
      return retWarrantNum;
    }

    // ==========================================
    //   添加登录信息到系统日志中
    private bool WriteLoginInSysToDatabase(string appGuid, string operatorId, string operatorName,
                                           string clientIp, string computerName)
    {
      bool retBool = false;
      string mysql = Util.Str.SqlUtil.GetInsertsql("VisistSysRecord", "USERID,操作员,登录时间,机器IP,机器名称,APPID",
                                                   "@USERID,@User,@LoginTime,@IP,@MachineName,@APPID");
      EMParameterList paramList = new EMParameterList();
      {
        paramList.Clear();
        paramList.Add("@USERID", operatorId);
        paramList.Add("@User", operatorName);
        // The login time is passed as a DateTime, whereas the EMCurrentLogin writers pass
        // DateTime.Now.ToString(), whose format follows the current culture.
        paramList.Add("@LoginTime", DateTime.Now);
        paramList.Add("@IP", clientIp);
        paramList.Add("@MachineName", computerName);
        paramList.Add("@APPID", appGuid);
      }
      int i = DataAccess.ExecuteNonQuery(CommandType.Text, mysql, paramList);
      // Any positive affected-row count from ExecuteNonQuery counts as success.
      if (i > 0)
      {
        retBool = true;
      }
      return retBool;
    }

    // ==========================================
    //   用户执行登录操作.
    public bool LoginUser(string userLoginName, string APWSMD5)
    {
      var mySql = Util.Str.SqlUtil.GetSelSql(
        "P.PWS, P.USERNAME, P.USERID, L.ClientIP, L.USERID AS LoginUserID",
        "popedom P Left OUTER JOIN EMCurrentLogin L ON P.USERID = L.USERID",
        "P.LoginName=@LoginName and PWS=@PWS");
      EMParameterList paramList = new EMParameterList();
      {
        paramList.Clear();
        paramList.Add("@LoginName", userLoginName);
        paramList.Add("@PWS", APWSMD5);
      }
      DataSet ds = DataAccess.GetDBDataSet(mySql, paramList);
      // A match needs both the login name and the hash; the left join keeps users with no online
      // row, so being online does not change the result.
      return Util.DS.DataSetUtil.IsEmptyRows(ds) == false;
    }

    // ==========================================
    //   执行插入用户的时候的操作.
    public bool InsertOnlineUser(string userId, string userName, string clientIP, string clientName, string appGuid)
    {
      bool retBool = false;
      string mysql = Util.Str.SqlUtil.GetInsertsql("EMCurrentLogin", "USERID,ClientIP,Logintime,ClientGuid,Entertime",
                                                   "@USERID,@ClientIP,@Logintime,@ClientGuid,@Logintime");
      EMParameterList paramList = new EMParameterList();
      {
        paramList.Clear();
        paramList.Add("@USERID", userId);
        paramList.Add("@ClientIP", clientIP);
        // This one string fills both Logintime and Entertime, since the insert's values list uses
        // @Logintime twice.
        paramList.Add("@Logintime", System.DateTime.Now.ToString());
        paramList.Add("@ClientGuid", appGuid);
      }
      int i = DataAccess.ExecuteNonQuery(CommandType.Text, mysql, paramList);
      if (i > 0)
      {
        retBool = true;
        // The log row is written only after the online row has been inserted.
        WriteLoginInSysToDatabase(appGuid, userId, userName, clientIP, clientName);
      }
      return retBool;
    }

    // ==========================================
    //   从登录名中提取用户名字。
    public string GetUserName(string loginUserId, out string userId)
    {
      userId = string.Empty;
      var mySql = Util.Str.SqlUtil.GetSelSql(
        "P.PWS, P.USERNAME, P.USERID, L.ClientIP, L.USERID AS LoginUserID",
        "popedom P Left OUTER JOIN EMCurrentLogin L ON P.USERID = L.USERID",
        "P.LoginName=@LoginName");
      EMParameterList paramList = new EMParameterList();
      {
        paramList.Clear();
        paramList.Add("@LoginName", loginUserId);
      }
      DataSet ds = DataAccess.GetDBDataSet(mySql, paramList);
      if (Util.DS.DataSetUtil.IsEmptyRows(ds) == false)
      {
        // Only the first matching row is read; the "Username" lookup finds the USERNAME column
        // because DataTable column lookup falls back to case-insensitive matching.
        userId = ds.Tables[0].Rows[0]["USERID"].ToString();
        return ds.Tables[0].Rows[0]["Username"].ToString();
      }
      else
      {
        return string.Empty;
      }
    }

    // ==========================================
    //   执行更新已经登录过的用户信息
    public bool UpdateUserLoginInfo(string userId, string ipAddress, string clientGUID)
    {
      bool retBool = false;
      string mysql = Util.Str.SqlUtil.GetUpdatesql("EMCurrentLogin",
                                                   "Logintime=@Logintime,ClientIP=@ClientIP,ClientGuid=@ClientGuid",
                                                   "USERID=@USERID");
      {
        // Uses the inherited ParamList rather than a local list, so it is cleared first to drop
        // parameters left from earlier calls.
        ParamList.Clear();
        ParamList.Add("@USERID", userId);
        ParamList.Add("@Logintime", System.DateTime.Now.ToString());
        ParamList.Add("@ClientIP", ipAddress);
        ParamList.Add("@ClientGuid", clientGUID);
      }
      int i = DataAccess.ExecuteNonQuery(CommandType.Text, mysql, ParamList);
      if (i > 0)
      {
        retBool = true;
      }
      return retBool;
    }

    // ==========================================
    //   使用UserId获取用户姓名。
    public string GetUserNameAccordUserID(string userId)
    {
      DataSet ds = new DataSet();
      string mysql = Util.Str.SqlUtil.GetSelSql("USERNAME", "popedom", "USERID=@USERID");
      {
        ParamList.Clear();
        ParamList.Add("@USERID", userId);
      }
      ds = DataAccess.GetDBDataSet(mysql, ParamList);
      // Returns an empty string when no popedom row has this id.
      if (Util.DS.DataSetUtil.IsEmptyRows(ds) == false)
      {
        return ds.Tables[0].Rows[0]["USERNAME"].ToString();
      }
      else
      {
        return string.Empty;
      }
    }

    #endregion
  }
}

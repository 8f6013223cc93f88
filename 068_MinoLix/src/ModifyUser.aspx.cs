/*
 * Edits one user's login name and resets that user's password from a dialog page. Page_Load reads
 * the user ID from XmlParam, translates the labels, registers the confirm-prompt script and, on
 * first load only, fills the three inputs through UserInfoQuery. ReSet and Save are event
 * handlers: ReSet re-runs UserInfoQuery before writing a hashed default password, while Save
 * checks the login-name textbox and then stores it. Server results reach the browser through the
 * shared JavaScriptAdapter, whose Initiator is pointed at the current Response in Page_Load.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using System.Web.SessionState;

public partial class ContractSoftWare_OtherModule_UserManager_ModifyUser : EMSessionPage, IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlInputText userIDTxt;
    protected System.Web.UI.HtmlControls.HtmlInputText userNameTxt;
    protected System.Web.UI.WebControls.TextBox loginNameTxt;
    protected System.Web.UI.HtmlControls.HtmlButton reSetCmd;
    protected System.Web.UI.HtmlControls.HtmlButton saveCmd;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

	/// <summary>
	/// 与客户端脚本交互
	/// </summary>
	private JavaScriptAdapter JavaScriptManage = JavaScriptAdapter.UniqueInstance;
	
	/// <summary>
	/// 编译语言时文本信息
	/// </summary>
	public string strTitle = "修改用户", strUserID = "用户编号", strUserName = "用户名称", strLoginName = "登录名称", strReSetPwd = "重置密码", strReSetPwdTit = "重置密码", strSave = "保存", strClose = "关闭";
	
	/// <summary>
	/// 编译语言时信息返回
	/// </summary>
	private string strConfirmInfo = "确定要将该用户的登录密码重置为'system'？", strErr = "";
	
	/// <summary>
	/// 用户编号
	/// </summary>
	private string userId, userName, loginName, errMsg;
	
	/// <summary>
	/// 权限基础数据库服务器接口实例
	/// </summary>
	private AccessROServer serverAcc = new AccessROServer();
	
	protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
	protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected new void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Set before any handler can call Alert, so messages are written to this request's
        // response.
        JavaScriptManage.Initiator = Response;
        #region 赋值
        userId = XmlParam.GetParamValue("UserID");
        #endregion
        #region 语言
        GetEMLanguageRef(101017, ref this.strTitle, ref this.strTitle);
        GetEMLanguageRef(601, ref this.strUserID, ref this.strUserID);
        GetEMLanguageRef(602, ref this.strUserName, ref this.strUserName);
        GetEMLanguageRef(603, ref this.strLoginName, ref this.strLoginName);
        // One key fills two strings here, strReSetPwd and strReSetPwdTit; the other calls pass the
        // same field for both refs.
        GetEMLanguageRef(101018, ref this.strReSetPwd, ref this.strReSetPwdTit);
        GetEMLanguageRef(101, ref this.strSave, ref this.strSave);
        GetEMLanguageRef(124, ref this.strClose, ref this.strClose);
        GetEMLanguageRef(101043, ref this.strConfirmInfo, ref this.strConfirmInfo);
        #endregion Translate
        #region 动态将语言脚本
        MinoLix.Language.EMLanguageRemindInfo strRemindInfo = new MinoLix.Language.EMLanguageRemindInfo();
        strRemindInfo.Add(101043, this.strConfirmInfo);                   
        string strScript = strRemindInfo.JsRemindInfo();
        // The block is registered under the fixed key "strScript", so a second registration on the
        // same page is skipped.
        if (!this.ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            this.ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", strScript);
        }                
        #endregion

        // Because of the short-circuit, UserInfoQuery runs only on the first load; on postbacks
        // the inputs keep their posted values and userName and loginName stay unset until ReSet
        // queries again.
        if (!this.Page.IsPostBack && UserInfoQuery())
        {
            this.userIDTxt.Value = this.userId;
            this.userNameTxt.Value = this.userName;
            this.loginNameTxt.Text = this.loginName;
        }
    }

    /// <summary>
    /// 重设密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ReSet(object sender, EventArgs e)
    {
        // Re-queries the user so loginName is current for the success message below; if the user
        // is not found, nothing is reset.
        if (UserInfoQuery())
        {
            // The new password is the MD5 of the literal "system", matching the confirm prompt;
            // the login name and ID are taken from the inputs, not from the query.
            if (serverAcc.GetUserAndRoleManager().UpdatePassword(MinoLix.Util.Str.Encryptor.MD5Encrypt("system"), this.loginNameTxt.Text, this.userIDTxt.Value, out errMsg))
            {
                string strUserInfo = "登录名为", strPwdInfo = "的用户密码重置成功";
                GetEMLanguageRef(101014, ref strUserInfo, ref strUserInfo);
                GetEMLanguageRef(101015, ref strPwdInfo, ref strPwdInfo);
                // The message uses loginName from the query, not the textbox text.
                JavaScriptManage.Alert(strUserInfo + loginName + strPwdInfo);
            }
            else
            {
                // On failure errMsg holds a numeric language key, which int.Parse turns into the
                // lookup key for the alert text.
                GetEMLanguageRef(int.Parse(errMsg), ref this.strErr, ref this.strErr);
                JavaScriptManage.Alert(this.strErr);
            }
        }
    }

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Save(object sender, EventArgs e)
    {
        // Whitespace-only input counts as empty here, but the value passed to UpdateLoginName is
        // the text as typed.
        if (string.IsNullOrEmpty(this.loginNameTxt.Text.Trim()))
        {
            string strRemind = "登录名称不能为空,请填写！";
            GetEMLanguageRef(612, ref strRemind, ref strRemind);
            JavaScriptManage.Alert(strRemind);
            return;
        }
        // Rejects any login name holding <, > or &; for example "a&b" is refused before the server
        // is called.
        if (this.loginNameTxt.Text.Contains("<") || this.loginNameTxt.Text.Contains(">") || this.loginNameTxt.Text.Contains("&"))
        {
            string strRemind = "不可出现<、>、&等特殊字符";
            GetEMLanguageRef(101009, ref strRemind, ref strRemind);
            JavaScriptManage.Alert(strLoginName + strRemind);
            return;
        }
        if (serverAcc.GetUserAndRoleManager().UpdateLoginName(this.loginNameTxt.Text, this.userIDTxt.Value, out errMsg))
        {
            this.strErr = "修改成功！";
            GetEMLanguageRef(214, ref this.strErr, ref this.strErr);
            JavaScriptManage.Alert(strLoginName + strErr);
            // After a successful save, calls the parent window's RefurbishUserOrRoleList and then
            // Close.
            JavaScriptManage.Excute("window.parent.RefurbishUserOrRoleList();Close();");
        }
        else
        {
            GetEMLanguageRef(int.Parse(errMsg), ref this.strErr, ref this.strErr);
            JavaScriptManage.Alert(this.strErr);
        }
    }

    /// <summary>
    /// 判断用户编号是否存在系统中，若存在则将该用户信息赋值到控件上，若不存在则弹出提示页面并退出
    /// </summary>
    /// <returns></returns>
    private bool UserInfoQuery()
    {
        bool flag = false;
        DataSet userDS = new DataSet();
        string userDataXml, errMsg;
        // If the list call fails, userDS stays empty and the else branch below reports the local
        // errMsg as a language key.
        if (serverAcc.GetUserAndRoleManager().GetUserList(out userDataXml, out errMsg))
        {
            #region 判断当前编号的用户是否存在于系统中
            userDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(userDataXml);
            #endregion
        }
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(userDS))
        {
            // Single quotes are doubled for the Select filter literal, so an ID O'B becomes
            // USERID='O''B'.
            DataRow[] userRows = userDS.Tables[0].Select("USERID='" + this.userId.Replace("'", "''") + "'");
            if (userRows.Length > 0)
            {
                this.userName = userRows[0]["UserName"].ToString();
                this.loginName = userRows[0]["LoginName"].ToString();
                return true;
            }
        }
        else
        {
            GetEMLanguageRef(int.Parse(errMsg), ref this.strErr, ref this.strErr);
            JavaScriptManage.Alert(this.strErr);
            return false;
        }
        // Reached when rows exist but none match the ID; returns false without an alert.
        return flag;
    }
}

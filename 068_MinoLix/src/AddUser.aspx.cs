/*
 * Code-behind for a page that adds a user account. Both save handlers run ValidateInput and call
 * SaveUser only if it passes; the two handlers differ only in whether the parent window's
 * container is hidden afterwards. ValidateInput is also where the shared JavaScriptManage adapter
 * is fetched and bound to the current Response, so SaveUser and SpecialInputValidate depend on it
 * having run first in the same request. Label fields hold defaults that Page_Load may overwrite
 * through by-ref GetEMLanguageRef calls. The password is passed through Encryptor.MD5Encrypt
 * before it reaches AddNewUser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mirono.DEO;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.LoginLogic;
using MinoLix.Javascript;
using EMDataCache;


public partial class ContractSoftWare_OtherModule_UserManager_AddUser : EMSessionPage
{
    /// <summary>
    /// Assigned only inside ValidateInput, so any method that alerts or runs script through it must
    /// run after that call in the same request.
    /// </summary>
    MinoLix.Javascript.JavaScriptAdapter JavaScriptManage;

    /// <summary>
    /// Created with the page and used only by SaveUser to reach the user and role manager.
    /// </summary>
    private AccessROServer serAcc = new AccessROServer();

    /// <summary>
    /// Public so the markup can read them; each initializer is the text shown if the language calls
    /// in Page_Load leave the field unchanged.
    /// </summary>
    public string StrTitle = "增加用户";
    public string StrUserID = "用户编号";
    public string StrUserName = "用户名称";
    public string StrLoginName = "登录名称";
    public string StrPassWord = "登录密码";
    public string StrConfirmPassWord = "确定密码";
    public string StrSave = "保存";
    public string StrClose = "关闭";
    public string StrSaveAndAdd = "保存新增";
    public string StrSaveAndAddTit = "保存新增";
    public string StrSaveAndClose = "保存关闭";
    public string StrSaveAndCloseTit = "保存关闭";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // StrUserID is passed for both ref slots, so whatever the call writes to either slot lands
        // in the same field.
        GetEMLanguageRef(606, ref StrUserID, ref StrUserID);
        GetEMLanguageRef(601, ref StrUserName, ref StrUserName);
        GetEMLanguageRef(602, ref StrLoginName, ref StrLoginName);
        GetEMLanguageRef(604, ref StrPassWord, ref StrPassWord);
        GetEMLanguageRef(605, ref StrConfirmPassWord, ref StrConfirmPassWord);
        GetEMLanguageRef(101, ref StrSave, ref StrSave);
        GetEMLanguageRef(124, ref StrClose, ref StrClose);
        // Here the two ref slots differ: one field receives the button text and the other its
        // title, both starting from the same default.
        GetEMLanguageRef(2010014, ref StrSaveAndAdd, ref StrSaveAndAddTit);
        GetEMLanguageRef(2010015, ref StrSaveAndClose, ref StrSaveAndCloseTit);

    }
    /// <summary>
    /// 将用户信息存入数据库
    /// </summary>
    /// <param name="UserID">用户ID</param>
    /// <param name="UserName">用户名称</param>
    /// <param name="PassWord">密码</param>
    /// <param name="LogoName">用户登陆名</param>
    /// <param name="CloseAfterSave">保存后是否关闭页面</param>
    private void SaveUser(string UserID,string UserName,string PassWord,string LogoName,bool CloseAfterSave)
    {
        String MsgStr = "";

        string strMsg;

        // Only the MD5 form of the password is sent; on failure strMsg carries the reason, which
        // the else branch turns into a text key.
        if (serAcc.GetUserAndRoleManager().AddNewUser(UserID, UserName, Encryptor.MD5Encrypt(PassWord), LogoName, out strMsg))
        {
            GetEMLanguageRef(608, ref MsgStr, ref MsgStr);  //添加成功!//
            // Runs in both save modes, so the parent page's user/role list shows the new account
            // before the dialog is hidden or cleared.
            JavaScriptManage.Excute("window.parent.RefurbishUserOrRoleList();");
            if (CloseAfterSave)
            {
                JavaScriptManage.Excute("window.parent.HideYM();");   //隐藏父层容器
            }
            else
            {
                // Save-and-add mode: every input is blanked so the next user can be entered in the
                // same dialog without the previous password carrying over.
                userIDTxt.Value = "";
                loginNameTxt.Value = "";
                loginPasswordTxt.Value = "";
                confirmPasswordTxt.Value = "";
                userNameTxt.Value = "";
            }
        }
        else
        {
            // The failure message is expected to be a whole-number key; int.Parse turns it into
            // the lookup number, and text that is not a number raises an exception instead of an
            // alert.
            GetEMLanguageRef(int.Parse(strMsg), ref MsgStr, ref MsgStr);
            JavaScriptManage.Alert( MsgStr);
        }
    }

    /// <summary>
    /// 验证输入数据是否合理
    /// </summary>
    /// <returns></returns>
    private bool ValidateInput()
    {
        Boolean IsInputCorrect = true;
        // Fetched and bound to this Response before any check, because every failing branch below,
        // and SaveUser afterwards, writes script through it.
        JavaScriptManage = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        JavaScriptManage.Initiator = Response;
        // Checks run in a fixed order and return at the first failure, so only one alert appears
        // per postback; an empty login name together with a 3-character password reports only the
        // login name.
        if (string.IsNullOrEmpty(userIDTxt.Value.Trim()))
        {
            //请选择要添加的用户!//
            string MsgStr = "请选择要添加的用户";
            GetEMLanguageRef(101036, ref MsgStr, ref MsgStr);
            JavaScriptManage.Alert(MsgStr);
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        if (string.IsNullOrEmpty(loginNameTxt.Value.Trim()))
        {
            //登录名称不能为空！//
            string MsgStr = "登录名称不能为空";
            GetEMLanguageRef(612, ref MsgStr, ref MsgStr);
            JavaScriptManage.Alert(MsgStr);
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        // Length is measured without trimming, so three letters followed by three spaces count as
        // 6 and pass, unlike the user ID and login name checks above, which trim.
        if ((loginPasswordTxt.Value).Length < 6)
        {
            //登录密码长度不应小于六位！//
            string MsgStr = "登录密码长度不应小于六位";
            GetEMLanguageRef(101007, ref MsgStr, ref MsgStr);
            JavaScriptManage.Alert(MsgStr);
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        // Exact, case-sensitive comparison of the untrimmed values.
        if (loginPasswordTxt.Value != confirmPasswordTxt.Value)
        {
            //登录密码与确认密码不一致！//
            string MsgStr = "登录密码与确认密码不一致";
            GetEMLanguageRef(101008, ref MsgStr, ref MsgStr);
            JavaScriptManage.Alert(MsgStr);
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        // The number passed identifies which field the alert is about; it becomes the first half
        // of the message.
        if (!SpecialInputValidate(loginNameTxt.Value , 603))
        {
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        if (!SpecialInputValidate(loginPasswordTxt.Value, 604))
        {
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        if (!SpecialInputValidate(confirmPasswordTxt.Value, 605))
        {
            IsInputCorrect = false;
            return IsInputCorrect;
        }
        return IsInputCorrect;
    }

    /// <summary>
    /// 保存并关闭
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SaveAndClose(object sender, EventArgs e)
    {
        if (ValidateInput())
        {
            SaveUser(userIDTxt.Value, userNameTxt.Value, loginPasswordTxt.Value, loginNameTxt.Value, true);
        }
    }

    /// <summary>
    /// 保存并新增
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SaveAndAdd(object sender, EventArgs e)
    {
        if (ValidateInput())
        {
            SaveUser(userIDTxt.Value, userNameTxt.Value, loginPasswordTxt.Value, loginNameTxt.Value, false);
        }
    }

    /// <summary>
    /// Rejects any value containing &lt;, &gt; or &amp;. RemindType is a text key for the field's
    /// name, joined in front of a shared message key, so one method serves all three inputs.
    /// </summary>
    private bool SpecialInputValidate(string Value, int RemindType)
    {
        if (Value.Contains("<") || Value.Contains(">") || Value.Contains("&"))
        {
            //登录密码不能含有特殊字符!<,>,&是系统保留字符，请从新输入!//
            string MsgStr1 = "";
            GetEMLanguageRef(RemindType, ref MsgStr1, ref MsgStr1);
            string MsgStr2 = "";
            GetEMLanguageRef(101009, ref MsgStr2, ref MsgStr2);
            JavaScriptManage.Alert(MsgStr1 + MsgStr2);
            return false;
        }
        else
        {
            return true;
        }
    }
}

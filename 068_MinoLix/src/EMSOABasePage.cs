/*
 * Base page for the site's Web Forms pages. On load it parses an optional XmlParam query-string
 * value into a WFUrlParamTransition, disables page caching, adds a hidden input with ID
 * message_tag, and registers a script that suppresses the browser context menu. It also offers
 * NLog logging, a keyed script registration helper, caption lookups that map the user's
 * LoginLanguage onto an EMWorkFlowLanguage instance, and a byte-width truncation helper. The
 * caption lookups depend on Page_Load having created WfLanguage and on UserEntity having been set
 * beforehand.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using QueryString = System.Collections.Specialized.NameValueCollection;
using NLog;
using MinoLix.Common;
using MinoLix.OperateGUID;

/// <summary>
///EMSOABasePage 统一用此类继承Page
/// </summary>
public class EMSOABasePage : System.Web.UI.Page
{
    #region 统一日志服务

    /// <summary>
    /// 统一写日志服务对象
    /// </summary>
    public Logger Logger
    {
        get
        {
            // Asks LogManager for the logger on every access instead of keeping it in a field.
            return LogManager.GetCurrentClassLogger();
        }
    }

    /// <summary>
    /// 统一的写日志方法
    /// </summary>
    /// <param name="errorInfo">错误消息</param>
    protected void WriteLog(string errorInfo)
    {
        Logger.Error(errorInfo); 
    }
    #endregion

    /// <summary>
    /// Must be assigned before either GetEMLanguageRef overload is called, since both read
    /// LoginLanguage from it.
    /// </summary>
    UILanguageUserEntity userEntity;
    public UILanguageUserEntity UserEntity
    {
        get
        {
            return userEntity;
        }
        set
        {
            userEntity = value;
        }
    }
    //实例化
    EMWorkFlowLanguage WfLanguage;


    /// <summary>
    /// XML参数传递类型的属性变量
    /// </summary>
    MinoLix.UrlUtil.WFUrlParamTransition _urlPara;

    /// <summary>
    /// XML参数传递类型
    /// </summary>
    public MinoLix.UrlUtil.WFUrlParamTransition XmlParam
    {
        get
        {
            // Stays null when the request carried no XmlParam value.
            return _urlPara;
        }
        set
        {
            this._urlPara = value;
        }
    }
    #region 属性
    /// <summary>
    /// 数据连接字符串
    /// </summary>
    string dbconnstr;
    /// <summary>
    /// 数据库连接字符串
    /// </summary>
    public String DBConnStr
    {
        get
        {
            return dbconnstr;
        }
        set
        {
            dbconnstr = value;
        }
    }

    #endregion
    /// <summary>
    /// 获取数据库连接字符串
    /// </summary>
    void InitDBConnStr()
    {


    }

    /// <summary>
    /// 实例化页面验证脚本注册
    /// 解决脚本注册problem
    /// </summary>
    /// <param name="Key">在页面中注册的脚本唯一标识符</param>
    /// <param name="ContentScript">完整脚本字符串代码</param>
    public void ClientScriptBlockRegister(string Key, string ContentScript)
    {
        if (!this.ClientScript.IsClientScriptBlockRegistered(Key))
        {
            // RegisterStartupScript places the script at the end of the form, so it runs after the
            // page markup has loaded.
            this.ClientScript.RegisterStartupScript(typeof(string), Key, ContentScript);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {


        // Created on every load. The GetEMLanguageRef overloads set its language and read through
        // it, so calling them before this line runs fails with a null reference.
        WfLanguage = new EMWorkFlowLanguage();
        //跳转URL的XmlParam

        string fieldListXml = Request.QueryString["XmlParam"];
        if (!string.IsNullOrEmpty(fieldListXml))
        {
            // ASP.NET has already URL-decoded the query-string value before it is parsed here.
            XmlParam = new MinoLix.UrlUtil.WFUrlParamTransition(fieldListXml);
        }
        // Expires = 0 tells browsers not to reuse a cached copy of the page.
        Response.Expires = 0;
        System.Web.UI.HtmlControls.HtmlInputHidden Inputhidden = new System.Web.UI.HtmlControls.HtmlInputHidden();
        Inputhidden.ID = "message_tag";
        //增加回调隐藏域

        this.Page.Controls.Add(Inputhidden);

        System.Text.StringBuilder xBuilder = new System.Text.StringBuilder();
        //屏蔽页面右键
        xBuilder.Append("document.oncontextmenu = function(){return false;};");
        // The fixed key lets the registration helper recognise this block by name on the same
        // page.
        ClientScriptBlockRegister("Functiononcontextmenu", "<script type=\"text/javascript\" language=\"javascript\">" + xBuilder.ToString() + "</script>");

    }
    private void GetContidionPageUrl(HttpContext context, string alertMsg )
    {
        ContidionSoaWorkFlow cw = new ContidionSoaWorkFlow();
        // Hands the current context and message to ContidionSoaWorkFlow; this method adds no logic
        // of its own.
        cw.ExectueContidionSOA(context,  alertMsg);
        
    }
    #region 获取多语言解决方案
    #region 获取多语言解决方案-带refers  参数是数据库ID
    /// <summary>
    /// 获取多语言解决方案-带refers  参数是数据库ID
    /// </summary>
    public void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
    {
        // A LoginLanguage other than the three listed leaves WfLanguage's language as it was
        // before this call.
        switch (userEntity.LoginLanguage)
        {
            case "Chinese":
                //简体
                WfLanguage._Language = EMWorkFlowLanguage.Language.Chinese;
                break;
            case "English":
                //美国
                WfLanguage._Language = EMWorkFlowLanguage.Language.English;
                break;
            case "FanTi":
                //繁体
                WfLanguage._Language = EMWorkFlowLanguage.Language.FanTi;
                break;
        }
        // Passed by ref so the lookup can overwrite the caller's caption and title strings.
        WfLanguage.getLanguageref(iID, ref  strCaption, ref  strTitle);
    }
    #endregion
    #region 获取多语言解决方案-不带refers  参数是数据库ID
    /// <summary>
    /// 获取多语言解决方案-不带refers  参数是数据库ID
    /// </summary>
    public void GetEMLanguageRef(int iID, ref string strCaption)
    {

        // Uses the same language mapping as the two-output overload, but fills in only the
        // caption.
        switch (userEntity.LoginLanguage)
        {
            case "Chinese":
                //简体
                WfLanguage._Language = EMWorkFlowLanguage.Language.Chinese;
                break;
            case "English":
                //美国
                WfLanguage._Language = EMWorkFlowLanguage.Language.English;
                break;
            case "FanTi":
                //繁体
                WfLanguage._Language = EMWorkFlowLanguage.Language.FanTi;
                break;
        }
        WfLanguage.getLanguageref(iID, ref  strCaption);
    }
    #endregion
    #endregion
    /// <summary>
    /// Cuts stepName so its width never exceeds length. A character counts as 2 if Encoding.Default
    /// encodes it in more than one byte, otherwise as 1. Example: with a default encoding that
    /// stores Chinese in two bytes, "审批AB" with length 4 gives widths 2, 4, 5 and returns "审批";
    /// with length 5 all four characters fit.
    /// </summary>
    public string GetAbleUserStr(string stepName, int length)
    {
        int length1 = 0;//转换中文为双字节时的长度(超出时自动截取)
        System.Text.StringBuilder unitUser = new System.Text.StringBuilder();
        for (int i = 0; i < stepName.Length; i++)
        {
            byte[] byte_len = System.Text.Encoding.Default.GetBytes(stepName.Substring(i, 1));
            if (byte_len.Length > 1)
            {
                length1 += 2;
            }
            else
            {
                length1 += 1;
            }
            // The character that would pass the limit is dropped along with everything after it.
            if (length1 > length)
            {
                break;
            }
            unitUser.Append(stepName[i]);
        }
        return unitUser.ToString();
    }
}

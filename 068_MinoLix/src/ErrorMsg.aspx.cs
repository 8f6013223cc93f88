/*
 * Shows an error message page. On load it sets the window title. When the current request's
 * Context.Items holds a non-empty ErrorInfo entry, it writes that text into the error div.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

/// <summary>
/// 错误提示页面
/// </summary>
public class ErrorMsg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlGenericControl divErrorInfo;
    protected HtmlForm form1;

    #region 利于VS开发使用，可以不使用Session对象的代理属性
    /// <summary>
    /// Hides the base Profile with the current context's profile cast to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //在此处放置用户代码以初始化页面
        this.Page.Title = "西岭科技--协同合同管理平台";
        if (this.Context.Items["ErrorInfo"] != null && !string.IsNullOrEmpty(this.Context.Items["ErrorInfo"].ToString()))
        {
            // InnerText encodes the message, so any markup in it is shown as text rather than
            // rendered.
            this.divErrorInfo.InnerText = this.Context.Items["ErrorInfo"].ToString();
        }
    }
}

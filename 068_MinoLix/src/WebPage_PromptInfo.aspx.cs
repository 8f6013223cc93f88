/*
 * Shows a prompt message page. On load it sets the title. When Context.Items holds a PromptInfo
 * entry for this request, it shows the text in divPromptInfo and copies it to the hidden close_tag
 * field.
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
/// 提示信息页面
/// </summary>
public class WebPage_PromptInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden close_tag;
    protected HtmlGenericControl divPromptInfo;
    protected HtmlForm form1;

    #region 利于VS开发使用，可以不使用Session对象的代理属性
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

    /// <summary>
    /// 页面载入事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.Page.Title = "西岭科技--提示信息";
        // An empty string is still written here; only a missing entry leaves both targets
        // unchanged.
        if (this.Context.Items["PromptInfo"] != null)
        {
            this.divPromptInfo.InnerText = this.Context.Items["PromptInfo"].ToString();
            this.close_tag.Value = this.Context.Items["PromptInfo"].ToString();
        }
    }

}

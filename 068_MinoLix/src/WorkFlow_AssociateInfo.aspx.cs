/*
 * Shows a workflow prompt message in a box of fixed height. It copies the PromptInfo item from
 * Context.Items into the display div and the hidden close_tag. When appResult is also present, it
 * records the approval result in HidappResult, and it exposes any ExecFlag item as the public
 * ExecFlag field.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

/// <summary>
/// 工作流提示信息页面
/// </summary>
public class WorkFlow_AssociateInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlInputHidden close_tag;
    protected HtmlInputHidden HidappResult;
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

    public bool ExecFlag = false;
    /// <summary>
    /// 页面载入事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        this.Page.Title = "西岭科技--提示信息";
        //调整界面中的提示信息框的高度
        int midHeight = 525;
        divPromptInfo.Style["height"] = midHeight + "px";
        if (this.Context.Items["PromptInfo"] != null)
        {
            this.divPromptInfo.InnerText = this.Context.Items["PromptInfo"].ToString();
            this.close_tag.Value = this.Context.Items["PromptInfo"].ToString();

            //如果是审批提示信息，记录是否审批同意
            if (this.Context.Items.Contains("appResult"))
            {
                // Only an exact match with the literal sets "true"; any other text sets "false".
                // appResult is only read when PromptInfo is present.
                if (this.Context.Items["appResult"].ToString() == "终审同意")
                {
                    this.HidappResult.Value = "true";
                }
                else
                {
                    this.HidappResult.Value = "false";
                }
            }
        }

        if (this.Context.Items.Contains("ExecFlag"))
        {
            // Convert.ToBoolean accepts a bool or the strings "True" and "False" in any case, and
            // gives false for a null entry. Any other text throws a FormatException.
            ExecFlag = Convert.ToBoolean(this.Context.Items["ExecFlag"]);
        }
    }

}

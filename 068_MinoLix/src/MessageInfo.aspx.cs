/*
 * Shows the text passed in Context.Items under "PromptInfo", which lasts only for one request such
 * as a Server.Transfer. The text goes into a 525-pixel-high area and is copied into close_tag.
 * With no entry, both keep their markup content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MessageInfo : System.Web.UI.Page
{
    public bool ExecFlag;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Title = "prilelor--提示信息";
        int height = 525;
        divPromptInfo.Style["height"] = height + "px";
        if (Context.Items["PromptInfo"] != null)
        {
            divPromptInfo.InnerText = Context.Items["PromptInfo"].ToString();
            close_tag.Value = Context.Items["PromptInfo"].ToString();
        }
    }
}

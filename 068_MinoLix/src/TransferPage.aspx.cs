/*
 * Reads the GUID and Flag query-string values on each load, storing GUID on the base page and Flag
 * in a public field. If either parameter is missing, the indexer returns null and the ToString
 * call throws.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;



public partial class WebPage_UserAndRoleManager_TransferPage : EMSessionPage, IRequiresSessionState
{
    public string flag;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.GUID = Request.QueryString["GUID"].ToString();
        flag = Request.QueryString["Flag"].ToString();
    }
	protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
	protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}

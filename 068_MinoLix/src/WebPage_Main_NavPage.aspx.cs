/*
 * Copies the page's GUID into the txtGUID hidden field after the base page setup has run.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class WebPage_Main_NavPage : EMSessionPage
{	
	protected void Page_Load(object sender, EventArgs e)
	{
        base.Page_Load(sender,e);
        this.txtGUID.Value = this.GUID;
    }
}

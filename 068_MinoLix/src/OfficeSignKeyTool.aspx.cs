/*
 * After the base page setup, copies the current user ID into userType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class WebPage_Office_OfficeSignKeyTool : EMSessionPage
{
	protected string userType = "";
	protected void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		this.userType = base.EMSessionBaseInfo.CurrentUserID;
	}
}

/*
 * After the base load runs, copies the signed-in user's ID and department ID from the session base
 * page into public fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class WebPage_UserAndRoleManagerSL_UserManagerSL : EMSessionPage
{
    public string UserCode;
    public string DepartmentID;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        UserCode = UserID;
        DepartmentID = this.EMSessionBaseInfo.DepartmentID;
    }
}

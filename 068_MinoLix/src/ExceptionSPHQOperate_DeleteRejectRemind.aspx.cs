/*
 * Copies recordID, GNID, sourceID and userID from the query string into public fields on every
 * request, and a missing key leaves its field null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WorkFlow_ExceptionSPHQOperate_DeleteRejectRemind : System.Web.UI.Page
{
    public string recordID;
    public string GNID;
    public string sourceID;
    public string userID;
    protected void Page_Load(object sender, EventArgs e)
    {
        recordID = Request.QueryString["recordID"];
        GNID= Request.QueryString["GNID"];
        sourceID=Request.QueryString["sourceID"];
        userID = Request.QueryString["userID"];
    }
}

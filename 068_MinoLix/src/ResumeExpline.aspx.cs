/*
 * Page_Load is empty, so the page does no server-side work and any output comes from its markup
 * alone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.SessionState;
using MinoLix.DataBaseClient;
using System.Data.Common;

public partial class WorkFlow_WorkFlow_ResumeExpline : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}

/*
 * Copies GNID, exceMode, sourceID and UserID from the query string into hidden fields on every
 * request, so on a postback these values replace whatever the browser posted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Language;

public partial class WorkFlow_ExceptionSPHQOperate_LoadPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        HidGnid.Value = Request.QueryString["GNID"];
        HidType.Value = Request.QueryString["exceMode"];
        HidKeyValue.Value = Request.QueryString["sourceID"];
        HidUserID.Value = Request.QueryString["UserID"];
    }
}

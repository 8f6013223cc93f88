/*
 * Shows an error message taken from the errorInfo request value. The value is URL-decoded and
 * placed as plain text in divInfo; a missing value shows empty text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util;
using MinoLix.Util.Xml;

public partial class ErrorInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string info =HttpUtility.UrlDecode(Request["errorInfo"] ?? string.Empty);
        divInfo.InnerText = info;
    }
}

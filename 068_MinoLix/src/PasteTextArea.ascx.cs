/*
 * Holds width, height, client instance name and value as plain string properties for the control's
 * markup, with no load-time logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WorkFlow_UserControls_PasteTextArea : System.Web.UI.UserControl
{
    private string width;
    private string height;
    private string clientInstanceName;
    private string val;

    public string Width
    {
        get { return width; }
        set { width = value; }
    }
    public string Height
    {
        get { return height; }
        set { height = value; }
    }
    public string ClientInstanceName
    {
        get { return clientInstanceName; }
        set { clientInstanceName = value; }
    }
    public string Value
    {
        get { return val; }
        set { val = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}

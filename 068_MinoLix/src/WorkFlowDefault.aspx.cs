/*
 * A page with no load-time logic: it declares the head, the form and two hidden inputs named for
 * width and height, and exposes typed Profile and ApplicationInstance accessors.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class WorkFlowDefault : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlInputHidden HidWidth;
    protected HtmlInputHidden HidHeight;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected new DefaultProfile Profile {
        get {
        return ((DefaultProfile) (Context.Profile));
    }
}

    protected new HttpApplication ApplicationInstance {
        get {
        return this.Context.ApplicationInstance;
    }
}
}

/*
 * Reads the opening parameters and the current user for the page, on every request including
 * postbacks. The base Page_Load runs first, and then OpenType, Module, KeyValue and FunCode are
 * copied from XmlParam. The user id is stored in UserCode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;



public partial class WebPage_GanttSL_GanttChartSL : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    public string KeyValue;
    public string FunCode;
    public string Module;
    public string UserCode;
    public string OpenType;

    /// <summary>
    /// Hides the inherited member. The cast throws if Context.Profile is not a DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);


        OpenType = XmlParam.GetParamValue("OpenType");
        Module = XmlParam.GetParamValue("Module");
        KeyValue = XmlParam.GetParamValue("KeyValue");
        FunCode = XmlParam.GetParamValue("FunCode");
        UserCode = this.UserID;
        
    }
}

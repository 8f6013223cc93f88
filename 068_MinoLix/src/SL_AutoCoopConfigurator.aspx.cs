/*
 * Exposes the current user's ID and the CfgTbl parameter as public strings, read during page load,
 * for the page markup to use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
 

public partial class WebPage_SL_AutoCoopConfigurator : EMSessionPage
{
    public string strUserID = "";
    public string strCfgTable = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        strUserID = EMSessionBaseInfo.CurrentUserID;
        strCfgTable = XmlParam.GetParamValue("CfgTbl").EMToString();
    }
}

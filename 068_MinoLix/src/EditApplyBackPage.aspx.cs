/*
 * Fills the apply-back edit form from request parameters on the first request only. The values go
 * into visible text inputs and hidden fields, where client script and later form posts can read
 * them. On postbacks nothing is reloaded, so the posted field values stand.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using MinoLix.Javascript;

using System.Data.SqlClient;
using MinoLix.Util;

public partial class WebPage_ApplyBack_EditApplyBackPage : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        if (!this.Page.IsPostBack)
        {
            txtZRR.Value = XmlParam.GetParamValue("FKMan");
            txtLimitTime.Value = XmlParam.GetParamValue("timeLimit");
            txtApplyTarget.Value = XmlParam.GetParamValue("applyTarget");
            // Alongside the IDs passed in the request, the hidden fields also carry the page's own
            // GUID.
            HidGUID.Value = this.GUID;
            HidSourceID.Value = XmlParam.GetParamValue("sourceID");
            HidGnid.Value = XmlParam.GetParamValue("Gnid");

            HidPrincipalID.Value = XmlParam.GetParamValue("PrincipalID");
            HidApplyBackID.Value = XmlParam.GetParamValue("ApplyBackID");
            HidFKManID.Value = XmlParam.GetParamValue("FKManID");

            HidFromWhere.Value = XmlParam.GetParamValue("fromWhere");
            HidsubMitTextName.Value = XmlParam.GetParamValue("subMitTextName"); 

        }
    }
}

/*
 * Translates the captions of the page for entering an explanation when submitting a reversal,
 * doing so only on the first request, while sourceID is read on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Language;
using MinoLix.Javascript;

public partial class WebPage_Auditing_FanAuditExpline : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    #region *fields*
    public string sourceID = "";
    public string SubmitExplain = "提交说明";
    public string Submit = "提交";
    public string Close = "关闭";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = this.XmlParam.GetParamValue("sourceID");
        if (!this.Page.IsPostBack)
        {
            string temp = string.Empty;
            // Each caption is passed in both ref slots, so its Chinese default goes to the lookup
            // and is replaced by whatever the lookup writes back.
            GetEMLanguageRef(122223, ref SubmitExplain, ref SubmitExplain);
            GetEMLanguageRef(524, ref Submit, ref Submit);
            GetEMLanguageRef(124, ref Close, ref Close);
        }

    }
}

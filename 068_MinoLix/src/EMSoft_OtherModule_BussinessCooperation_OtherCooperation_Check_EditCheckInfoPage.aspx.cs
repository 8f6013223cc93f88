/*
 * Prepares the page where a reviewer records a result and an opinion for a cooperation record. It
 * reads sourceID on every request and, on the first request, translates the captions and registers
 * two client warning texts.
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

public partial class EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_EditCheckInfoPage : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    #region *fields*

    public string sourceID;
    public string execMode;
    //对外业务合作审核结果
    public string resultCaption = "审核结果";
    //意见
    public string suggestionCaption = "意见";
    /// <summary>
    /// The agree and disagree captions have no default text, so they show only what the lookups
    /// write into them.
    /// </summary>
    public string agreeCaption = "";
    public string disagreeCaption = "";
    public string saveCaption = "保存";
    public string saveTitle = "";
    public string closeCaption ="关闭";
    public string closeTitle = "";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = this.XmlParam.GetParamValue("sourceID");
        string language = this.EMSessionBaseInfo.Language;
        // Captions are translated only on the first request. A postback builds a new page
        // instance, so it renders the field initializers instead.
        if (!this.Page.IsPostBack)
        {
            Translate(language);
            this.LoadRemindInfo();
        }
    }

    private void Translate(string language)
    {
        string temp = string.Empty;
        GetEMLanguageRef(527, ref resultCaption, ref temp);
        GetEMLanguageRef(528, ref suggestionCaption, ref temp);
        GetEMLanguageRef(529, ref agreeCaption, ref temp);
        GetEMLanguageRef(530, ref disagreeCaption, ref temp);
        GetEMLanguageRef(101, ref saveCaption, ref saveTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
       }

    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo info = new EMLanguageRemindInfo();

        string remindInfo1 = "意见不能为空";
        // The default goes into both ref slots, and the same numeric key is reused for the client
        // entry below.
        GetEMLanguageRef(1104, ref remindInfo1, ref remindInfo1);
        string remindInfo2 = "审核失败";
        GetEMLanguageRef(1030, ref remindInfo2, ref remindInfo2);

        info.Add(1104, remindInfo1);
        info.Add(1030, remindInfo2);

        this.ClientScriptBlockRegister("remind_Info", info.JsRemindInfo());
    }
}

/*
 * Code-behind for the page that adds a new 催办 entry for one source record. On the first load it
 * stores the GUID, source ID and current user in hidden fields. It fills the type drop-down from
 * XML returned by GetBindDataSelect, then translates the labels and registers the client message
 * strings.
 */
using MinoLix.CommonService;
using MinoLix.TalbeVik;
using MinoLix.Language;
using MinoLix.Util.Xml;
using System;
using System.Web.UI;
using System.Xml;

public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_Hasten_EditHastenPage : EMSessionPage
{
    public string sourceID;
    public string execMode;
    public string addHasten = "新增业务催办";
    public string hastenedEmployeeID = "催办人";
    public string hastenCategory = "催办类型";
    public string hastenSubject = "催办主题";
    public string save = "保存";
    public string saveTitle;
    public string close = "关闭";
    public string closeTitle;
    public string qualificationTooltip;
    public string submitFailed;
    public string typeEmptyTooltip;
    public string employeeEmptyTooltip;
    public string currentUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The source ID and current user are read on every request, while the hidden fields are
        // filled only on the first load.
        this.sourceID = XmlParam.GetParamValue("sourceID");
        this.currentUser = EMSessionBaseInfo.CurrentUserID;
        if (!IsPostBack)
        {
            this.hidGUID.Value = GUID;
            hidSourceID.Value = sourceID;
            hidcurrentuser.Value = EMSessionBaseInfo.CurrentUserID;
            string language = EMSessionBaseInfo.Language;
            TalbeVikServer hasten = new TalbeVikServer();
            string methodReturnResult = hasten.GetBindDataSelect();
            // The XML is parsed, and every node named 催办类型 becomes one drop-down item whose text
            // and value are both the node's inner text, so duplicate nodes yield duplicate items.
            XmlDocument doc = XmlOperator.Load(methodReturnResult);
            XmlNodeList nodeList = XmlOperator.GetNodeList(doc, "催办类型");
            foreach (XmlNode node in nodeList)
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem(node.InnerText, node.InnerText);
                selHastenType.Items.Add(li);
            }
            // Translate runs after the drop-down is filled and before the client messages are
            // registered.
            Translate(language);
            LoadRemindInfo();
        }
    }

    private void Translate(string language)
    {
        string cssClassTitle = string.Empty;
        GetEMLanguageRef(594, ref this.addHasten, ref this.addHasten);
        // cssClassTitle only receives the title output for these three labels, and its value is
        // never used.
        GetEMLanguageRef(569, ref this.hastenedEmployeeID, ref cssClassTitle);  //569:催办人
        GetEMLanguageRef(570, ref this.hastenCategory, ref cssClassTitle);  //570:催办类型
        GetEMLanguageRef(571, ref this.hastenSubject, ref cssClassTitle);  //571:催办主题
        GetEMLanguageRef(101, ref this.save, ref this.saveTitle);
        GetEMLanguageRef(124, ref this.close, ref this.closeTitle);
    }

    #region 信息集合

    /// <summary>
    /// Registers five client messages, each with a language ID and a default Chinese text.
    /// RegisterLanguageVariableOperator resolves them against the page's UI language entity and
    /// language. The resulting JavaScript variable list is then registered under the key
    /// remind_Info.
    /// </summary>
    private void LoadRemindInfo()
    {
        MinoLix.Language.LanguageBase LanguageBase = new MinoLix.Language.LanguageBase();
        LanguageBase.Add(593, "催办人不存在该催办业务,请核实");
        LanguageBase.Add(862, "提交失败");
        LanguageBase.Add(1427, "输入长度超出范围");
        LanguageBase.Add(791, "主题不能为空！");
        LanguageBase.Add(597, "催办人员不能为空");
        RegisterLanguageVariableOperator operator2 = new RegisterLanguageVariableOperator(LanguageBase, this.UILanguageEntity, this.Language);
        this.ClientScriptBlockRegister("remind_Info", operator2.GetJsVarList());
    }
    #endregion
}

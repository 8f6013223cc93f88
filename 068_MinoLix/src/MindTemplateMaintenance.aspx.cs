/*
 * Adds a new opinion template or edits an existing one. On the first request, the user ID and the
 * "sign" parameter go into hidden fields, and "modify" also fills in the template ID, type and
 * content. Postbacks skip this step, so saving depends on those values coming back from the
 * browser. The save button runs AddMindTemplateData for "add" or ModifyMindTemplateData for
 * "modify". Either way, the result reaches the browser only as a startup call to
 * SaveMindSuccessHandle or SaveMindfailedHandle.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;


public partial class WebPage_WorkFlow_MindTemplateMaintenance : EMSOABasePage
{

    private WorkFlowClientAdapter workFlowClientAdapter = new WorkFlowClientAdapter();

    public string mindType = "";

    public string mindContent = "";

    public string Save = "";

    public string Close = "";

    /// <summary>
    /// Reads the user's language entity from AppDomain data stored under userID, then fills the
    /// captions passed by reference.
    /// </summary>
    private void InitTranslate(string userID)
    {
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);
        GetEMLanguageRef(308, ref mindType);//类型
        GetEMLanguageRef(284, ref mindContent);
        GetEMLanguageRef(187, ref Save);//保存
        string intializeSuccess = "";
        string intializeFailed = "";
        string contentIsNull = "";
        GetEMLanguageRef(4, ref Close);//关闭
        GetEMLanguageRef(309, ref intializeSuccess);
        GetEMLanguageRef(310, ref intializeFailed);
        GetEMLanguageRef(311, ref mindContent);
        GetEMLanguageRef(312, ref contentIsNull);
        // The four reminder texts go to client script under the numbers they were looked up with,
        // 309 to 312.
        MinoLix.Language.EMLanguageRemindInfo emLanguageRemindInfo = new MinoLix.Language.EMLanguageRemindInfo();
        emLanguageRemindInfo.Add(309, intializeSuccess);
        emLanguageRemindInfo.Add(310, intializeFailed);
        emLanguageRemindInfo.Add(311, mindContent);
        emLanguageRemindInfo.Add(312, contentIsNull);
        ClientScriptBlockRegister("remind_Info1", emLanguageRemindInfo.JsRemindInfo());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }

    }


    #region 事件

    /// <summary>
    /// 页面保存修改单提交按钮
    /// </summary>
    protected void btnSaveMind_Click(object sender, EventArgs e)
    {
        try
        {
            // If the adapter or Convert throws, the message is logged and no startup script is
            // registered, so neither client handler runs.
            SaveMindDada();
        }

        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }


    #endregion

    #region 初始化
    //初始化iUser 相关数据
    private void InitPage()
    {
        // This only runs on the first request; postbacks keep the values the browser sends back in
        // the hidden fields and inputs.
        if (!IsPostBack)
        {
            Title = "意见维护模板";
            this.hidUesrId.Value = XmlParam.GetParamValue("UserID");
            InitTranslate(hidUesrId.Value);
            this.hidOperateSign.Value = XmlParam.GetParamValue("sign");
            // A sign other than "modify" leaves the ID, type and content empty.
            if (this.hidOperateSign.Value == "modify")
            {
                this.hidMindId.Value = XmlParam.GetParamValue("mindId");
                this.txtMindType.Value = XmlParam.GetParamValue("mindtype");
                this.ValueHidd.Value = XmlParam.GetParamValue("mind");
            }
        }
    }
    #endregion

    #region 保存修改单信息


    private void SaveMindDada()
    {
        // A sign that is neither "add" nor "modify" makes a save do nothing.
        switch (hidOperateSign.Value)
        {
            case "add":
                AddMind();
                break;
            case "modify":
                ModifyMind();
                break;
            default:
                break;
        }


    }


    private void AddMind()
    {
        string errMsg = string.Empty;
        // If XmlParam is null, the template is added with an empty user ID. errMsg is dropped, so
        // the client only learns success or failure.
        if (workFlowClientAdapter.AddMindTemplateData(XmlParam == null ? "" : XmlParam.GetParamValue("UserID"), txtMindType.Value, ValueHidd.Value, out errMsg))
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "SaveMindSuccessHandle();", true);
        }
        else
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "SaveMindfailedHandle();", true);
        }
    }

    private void ModifyMind()
    {
        string errMsg = string.Empty;
        // An empty or non-numeric hidMindId makes Convert.ToInt32 throw FormatException, which
        // btnSaveMind_Click catches and logs.
        if (workFlowClientAdapter.ModifyMindTemplateData(Convert.ToInt32(hidMindId.Value),
            txtMindType.Value, ValueHidd.Value, out errMsg))
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "SaveMindSuccessHandle();", true);
        }
        else
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "SaveMindfailedHandle();", true);
        }
    }
    #endregion
}

/*
 * Lets the current user choose approvers for a free-form workflow step and submit them as a new
 * node. On first load, it restores the workflow parameters from the request into ViewState and
 * loads translated labels and client reminder text. It also saves a selection condition that
 * leaves out the principal and the current user. On postbacks, it reads the parameters back from
 * ViewState. Submitting checks the time limit, asks WorkFlowClientAdapter to create the node,
 * records the outcome in Context.Items["ExecFlag"], and passes a message to ContidionSoaWorkFlow.
 */
using System;
using System.Web;
using MinoLix.UrlUtil;
using MinoLix.Language;
using MinoLix.Util.XmlCondition;

public partial class WebPage_WorkFlow_ChooseFreeWorkFlowEmp : EMSOABasePage
{
    /// <summary>
    /// Used both to create the node and to look up a missing principal ID.
    /// </summary>
    private WorkFlowClientAdapter workFlowClientAdapter = new WorkFlowClientAdapter();
    /// <summary>
    /// Rebuilt on every request by InitPage, so the click handler depends on Page_Load having run
    /// InitPage first.
    /// </summary>
    private WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();

    /// <summary>
    /// Public label text that the page reads; each starts as Chinese text and InitTranslate
    /// replaces it with the user's language.
    /// </summary>
    public string appUserID = "审签人编号";
    public string appTime = "审签时限";
    public string Hour = "小时";
    public string AppUserName = "审签人姓名";
    public string SubmitExpline = "提交说明";
    public string Submit = "提交";
    public string Close = "关闭";
    public string AppMootExpline = "审批会签说明";
    /// <summary>
    /// These two start empty and only get text from InitTranslate.
    /// </summary>
    public string AppMootContent = "";
    public string SubmitAppMoot = "";


    #region 页面初始化及加载
    private void InitPage()
    {
        if (!IsPostBack)
        {
            //显示或隐藏审签限定时间
            bool showAppLimit = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["showAppLimit"]);
            if (showAppLimit == false)
            {
                this.spanlimit.Style["display"] = "none";
            }
            // Must run before InitTranslate and SetSelCondition, because both read WFHP.UserID and
            // WFHP.PrincipalID.
            WorkFlowUtil.SetViewStateAndWFHP(this.ViewState, WFHP, this.Context);
            // Keeps the request's appType in a hidden field so InitTranslate can pick a label by
            // it and CreateWFNode can send it on postback.
            this.HidAppType.Value = Request["appType"];
            InitTranslate();
            //审批意见默认加上“请审批”
            this.txtNote.Value = "请审批";
            SetSelCondition();
            // Runs after SetSelCondition, so a principal ID looked up there is included; for
            // example, principal "A01" and user "B02" give "A01,B02".
            HidExcludeEmpIDList.Value = WFHP.PrincipalID + "," + WFHP.UserID;
            HidCurrentUserID.Value = WFHP.UserID;
        }
        else
        {
            // On postbacks, WFHP comes only from the values saved in ViewState on the first load.
            WorkFlowUtil.SetWFHP(WFHP, this.ViewState);
        }
    }

    #endregion

    #region 创建审批流程节点

    private void CreateWFNode()
    {
        string strClientMsg = string.Empty ;
        // An empty time limit is sent as "0".
        if (string.IsNullOrEmpty(this.txtTimeLimit.Value))
        {
            this.txtTimeLimit.Value = "0";
        }
        int timeLimit;
        // Any integer below 1000 passes, negatives included; "abc" or "1000" shows the translated
        // alert from HidAlertTime and returns without creating a node.
        if (!int.TryParse(this.txtTimeLimit.Value, out timeLimit) || timeLimit >= 1000)
        {
            this.Response.Write("<script>alert('" + this.HidAlertTime.Value + "');</script>");
            return;
        }

        // Sends the raw text of txtTimeLimit, not the parsed number; strClientMsg is only used
        // when the call returns false.
        if (this.workFlowClientAdapter.CreateFreeWorkFlowNode(this.WFHP, this.HidAppType.Value, this.txtAppEmpIdList.Value,
            this.ValueHidd.Value, this.txtTimeLimit.Value, "", "", out strClientMsg))
        {
            // Context.Items.Add throws if "ExecFlag" is already present; SubmitAppEmp_Click would
            // then only log the error.
            this.Context.Items.Add("ExecFlag", true);
            // Joins the translated end text, the next-approver label, the chosen names and a full
            // stop, in that order.
            string strNextUser = HidExecEnd.Value + this.HidNextAppUser.Value + this.txtEmpNameList.Value + ".";
            GetContidionPageUrl(this.Context, strNextUser);
        }
        else
        {
            this.Context.Items.Add("ExecFlag", false);
            GetContidionPageUrl(this.Context, strClientMsg);
        }
    }

    #endregion

    #region 私有方法
    /// <summary>
    /// 得到根部条件跳转页面
    /// </summary>
    /// <param name="context">HttpContext</param>
    /// <param name="alertMsg">AlertMessage</param>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        // A new instance is made for each call; the message is passed to it together with the
        // request context.
        ContidionSoaWorkFlow cc = new ContidionSoaWorkFlow();
        cc.ExectueContidionSOA(context,alertMsg);
    }

    #region 设置流程分支条件
    private void SetSelCondition()
    {
        SetPreCondition();
        SetAftCondition();
    }
    private void SetPreCondition()
    {
        // The pre-condition is always cleared; only the after-condition is built.
        HidGuidPreCondition.Value = "";
    }
    private void SetAftCondition()
    {
        string result = string.Empty;
        string message = string.Empty;
        XmlConditionBuilder xmlConditionBuilder = new XmlConditionBuilder();
        string principalID;
        // The principal is looked up by GNID and PKInfo only when missing; if the lookup fails,
        // PrincipalID stays empty and the message is dropped.
        if (string.IsNullOrEmpty(WFHP.PrincipalID))
        {
            if (workFlowClientAdapter.GetPrincipalId(WFHP.GNID, WFHP.PKInfo, out principalID, out message))
            {
                WFHP.PrincipalID = principalID;
            }
        }

        // All four conditions are in group 1 and joined with AND: 员工编号 not the principal, 员工编号 not
        // the current user, 在职标志 = 1, and 是否参与审签 = 1.
        xmlConditionBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotIn, EnumFieldDataType.String, EnumConditionType.Value, WFHP.PrincipalID, 1, EnumLinkLogic.AND);
        xmlConditionBuilder.AppendSelCondition(1, "员工编号", EnumOperator.NotIn, EnumFieldDataType.String, EnumConditionType.Value, WFHP.UserID, 1, EnumLinkLogic.AND);
        xmlConditionBuilder.AppendSelCondition(1, "在职标志", EnumOperator.Equal, EnumFieldDataType.Int, EnumConditionType.Value, "1", 1, EnumLinkLogic.AND);
        xmlConditionBuilder.AppendSelCondition(1, "是否参与审签", EnumOperator.Equal, EnumFieldDataType.Int, EnumConditionType.Value, "1", 1, EnumLinkLogic.AND);
        // The built condition XML is saved through a fresh adapter, and the returned result is put
        // in HidGuidAftCondition for the client.
        new WorkFlowClientAdapter().GetCommonModel().SaveXmlConditionToDB(xmlConditionBuilder.GetXmlCondition(), out result, out message);
        HidGuidAftCondition.Value = result;
    }
    #endregion


    #endregion

    #region 事件触发
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception exp)
        {
            // The log gets only the message, but the full exception text is passed on for display.
            WriteLog(exp.Message);
            GetContidionPageUrl(this.Context, exp.ToString());
        }
    }

    /// <summary>
    /// 提交创建节点
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SubmitAppEmp_Click(object sender, EventArgs e)
    {
        try
        {
            // Errors here are only logged, with no redirect, so the page renders again.
            CreateWFNode();
        }
        catch (Exception exp)
        {
            WriteLog(exp.Message);
        }
    }
    #endregion

    #region 页面多语言
    //载入多语言
    private void InitTranslate()
    {
        //初始化页面语言
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(WFHP.UserID);

        // Each call passes the same field as both ref arguments; the number picks which translated
        // text is loaded.
        GetEMLanguageRef(48, ref appTime, ref appTime);
        GetEMLanguageRef(47, ref  appUserID, ref appUserID);
        GetEMLanguageRef(49, ref Hour, ref Hour);
        GetEMLanguageRef(42, ref AppUserName, ref AppUserName);
        GetEMLanguageRef(50, ref SubmitExpline, ref SubmitExpline);
        GetEMLanguageRef(51, ref Submit, ref Submit);
        GetEMLanguageRef(4, ref Close, ref Close);
        GetEMLanguageRef(52, ref AppMootExpline, ref AppMootExpline);
        GetEMLanguageRef(53, ref AppMootContent, ref AppMootContent);

        //设置验证内容
        //下一步审签人姓名
        string userExist = "";
        // HidNextAppUser, HidAlertTime and HidExecEnd carry translated text to the postback, where
        // CreateWFNode reads it.
        GetEMLanguageRef(13, ref userExist, ref userExist);
        HidNextAppUser.Value = userExist;
        //类似的不能输入大于三位的时效,默认为0
        string alertTimeLimit = "";
        GetEMLanguageRef(54, ref alertTimeLimit, ref alertTimeLimit);
        HidAlertTime.Value = alertTimeLimit;
        string execEnd = "";
        GetEMLanguageRef(46, ref execEnd, ref execEnd);
        HidExecEnd.Value = execEnd;
        // An appType of "审批" picks key 22; any other value, including a missing one, picks key 23.
        if (HidAppType.Value == "审批")
        {
            GetEMLanguageRef(22, ref  SubmitAppMoot, ref SubmitAppMoot);
        }
        else
        {
            GetEMLanguageRef(23, ref  SubmitAppMoot, ref SubmitAppMoot);
        }
        string plsSelectTransacter = "";
        GetEMLanguageRef(15, ref plsSelectTransacter, ref plsSelectTransacter);
        // Keys 54 and 15 are registered as client-side reminder text under the script name
        // "remind_Info1".
        EMLanguageRemindInfo remindInfo = new EMLanguageRemindInfo();
        remindInfo.Add(54, alertTimeLimit);
        remindInfo.Add(15, plsSelectTransacter);
        this.ClientScriptBlockRegister("remind_Info1", remindInfo.JsRemindInfo());
    }

    #endregion
}

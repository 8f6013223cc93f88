/*
 * Shows the approval and countersign history and the current result for one workflow item, and
 * offers the actions the user is allowed to take on it. On first load InitPage copies request
 * parameters into ViewState and WFHP, translates labels, and reads the state objects found in
 * Context.Items (operate state, workflow type, next-node employee XML, button permissions,
 * template ID). It then fills the prompt text, button visibility, the history table, the
 * change-request status and the undo buttons, in that order. On postback only WFHP is restored
 * from ViewState, and the button handlers call WorkFlowClientAdapter and report each outcome
 * through GetContidionPageUrl or Server.Transfer to another page. Translated text reaches
 * postbacks only through hidden fields such as HidAppPerson, because InitTranslate runs on first
 * load only.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Web;
using MinoLix.DataModel.WorkFlow;
using System.Web.SessionState;
using MinoLix.Util.Xml;
using MinoLix.WorkFlowClient.UI;

public partial class WorkFlowResult : EMSOABasePage, IRequiresSessionState
{
    /// <summary>
    /// Casts the context profile to DefaultProfile, so reading this throws InvalidCastException if
    /// the configured profile is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// Returns the HttpApplication handling the current request.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    #region 页面变量定义
    //页面参数类
    private WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();      //提交审批的工作流参数
    /// <summary>
    /// Single adapter instance used for every workflow call this page makes, on first load and on
    /// postbacks.
    /// </summary>
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();     //工作流客户端适配器
    /// <summary>
    /// Set only on first load from Context.Items, and read by InitPagePromptInfo to choose the
    /// prompt text. On postback it keeps its default enum value.
    /// </summary>
    private WorkFlowOperateState WFOS;                                          //设置当前审批处理状态
    /// <summary>
    /// Replaced on first load by the ExecOperation found in Context.Items before SetBtnVisibleStyle
    /// reads its permission flags.
    /// </summary>
    private ExecOperation execOperation = new ExecOperation();                 //按钮的可操作权限
    /// <summary>
    /// Filled by InitWfAppResultPanel with the approval history parsed from the adapter's XML, then
    /// rewritten in place by ChangeNewAppResultDs.
    /// </summary>
    private DataSet WFTempableDS = new DataSet();                               //工作流临时表的数据


    //工作流的类型，可选值为：固定工作流,自由工作流
    private string WorkFlowType = string.Empty;                                 //工作流类型

    #region 多语言提示信息
    /// <summary>
    /// Labels for the two submit purposes. They stay null until InitTranslate fills them through
    /// the two-argument GetEMLanguageRef overload, and TranslateSubmitAim returns them as they are.
    /// </summary>
    private string app;
    private string moot;
    /// <summary>
    /// These literals are the starting values that InitTranslate passes by reference to
    /// GetEMLanguageRef. On a postback InitTranslate does not run, so handlers such as
    /// FinishWorkFlow use these literals as written.
    /// </summary>
    private string fixedApproveComplate = "固定流程审批会签已经结束!";
    private string freeWFApproveComplate = "自由流程审批会签已经结束!";
    private string workFlowOverrule = "方案已被否决，审批会签流程终止!";
    private string endAgree = "终审同意";
    private string endNotAgree = "终审不同意";
    private string annex = "附件";
    private string download = "点击下载附件";
    private string remind = "意见";
    private string appMootResult = "审签结果";
    private string appMootName = "审签人姓名";
    private string submitTime = "提交时间";
    private string appMootTime = "审签时间";
    private string stopSucess = "流程终审成功！";
    private string exectueSccuess = "执行完毕";
    /// <summary>
    /// These start empty, so TranslateAppValue yields empty text for every result until
    /// InitTranslate has filled them.
    /// </summary>
    private string agree = "";                                                  //意见结果：同意
    private string disAgree = "";                                               //意见结果：不同意
    private string modify = "";                                                 //意见结果：修改
    private string Unhandled = "";                                               //意见结果: 未处理

    private string lang_ElapsedWorkHours = "耗费工时";
    private string lang_OverflowWorkHours = "超出工时";
    private string lang_SubmitToNextNode = "提交到下一节点";
    #endregion

    #endregion

    #region 页面控件
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidWFOperateState;
    /// <summary>
    /// XML posted back from the employee chooser. ExecResumeWF, ReStartUpApproveMoot and
    /// ExecChangeAppEmp parse it with LoadXml, so it must hold well-formed XML when those handlers
    /// run.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidEmpInfo;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidBolChoose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidKeyName;
    /// <summary>
    /// Holds the form template ID from Context.Items, and InitPagePromptInfo passes it to
    /// GetWFInstanceInfo.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidWFTemplateID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidFirstUserID;
    protected System.Web.UI.WebControls.HiddenField HidAppType;
    /// <summary>
    /// Next-node employee XML from Context.Items. It is also stored in Application state, and
    /// ShowChooseEmpPage parses it, which requires a Root/IsPositionApp node.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HidNextNodeEmpInfo;
    protected System.Web.UI.WebControls.HiddenField HidNote;
    /// <summary>
    /// Opinion text sent with ReApproveByActiveNode when approval continues.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSubmitExpline;
    /// <summary>
    /// Translated label for person mode, filled in InitTranslate. As a hidden input it survives the
    /// postback, where ExecResumeWF and ReStartUpApproveMoot put it in front of the chosen names in
    /// the success message.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidAppPerson;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidAppPost;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidResumeWFAlert;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidLoginUserID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidWFType;
    /// <summary>
    /// Workflow application sequence number written by InitWfAppResultPanel. ButtonVisible and both
    /// undo handlers parse it as an integer.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSequenceNo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divAppMootHistory;
    protected System.Web.UI.HtmlControls.HtmlButton SrvBtnSubmitApproveMoot;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdSumbitAppMoot;
    protected System.Web.UI.HtmlControls.HtmlGenericControl BtnSubmitApproveMoot;
    protected System.Web.UI.HtmlControls.HtmlButton SrvbtnSubmitApp;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdSumbitApp;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnSubmitApp;
    protected System.Web.UI.HtmlControls.HtmlButton SrvbtnSubmitMoot;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdSumbitMoot;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnSubmitMoot;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnLookInnerFlow;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdSubmitToNextNode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnSubmitToNextNode;
    protected System.Web.UI.HtmlControls.HtmlButton SrvbtnResumeWF;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdResumeWF;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnResumeWF;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdReApprpve;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnReApp;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdContineApp;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnContinueApp;
    protected System.Web.UI.HtmlControls.HtmlButton SrvbtnFinishWF;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdWFEnd;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnFinishWF;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnChangAppEmp;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdRemindResult;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnShowExpMindHistory;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdApplyAppChange;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnApplyAppChange;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdExportAppMootForm;
    protected System.Web.UI.HtmlControls.HtmlGenericControl BtnExportPdf;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divPrevious_resUser;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divPrevious_resMind;
    protected System.Web.UI.HtmlControls.HtmlButton btnPrevious_resUser;
    protected System.Web.UI.HtmlControls.HtmlButton btnPrevious_resMind;
    protected System.Web.UI.WebControls.Button btnResumeWFExec;
    protected System.Web.UI.WebControls.Button btnChangeEmpExec;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnReStartWorkFlow;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnServerContinueApp;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdShowAppImage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divShowAppImage;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divPromptInfo;
    protected System.Web.UI.HtmlControls.HtmlAnchor aHistoryApp;
    protected System.Web.UI.HtmlControls.HtmlAnchor aDeleteApp;
    protected System.Web.UI.HtmlControls.HtmlGenericControl liDelAppMoot;
    protected System.Web.UI.HtmlControls.HtmlGenericControl WorkFlowResultDiv;
    /// <summary>
    /// Its inner HTML, stripped of the outer table tags, is the row template given to
    /// WFHistoryListView.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl AppResultListViewTpl;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion

    #region 委托初始化协调一致的代码
    /// <summary>
    /// Runs the whole first-load setup, and the order matters. InitTranslate must come before
    /// InitPagePromptInfo, which uses the translated end-result texts. WFOS, WorkFlowType and
    /// execOperation must be read before InitPagePromptInfo and SetBtnVisibleStyle use them.
    /// InitWfAppResultPanel must fill HidSequenceNo before ButtonVisible parses it. A missing
    /// Context.Items entry makes ToString throw, and Page_Load only logs that message.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitPage()
    {
        // Context.Items holds these values only for the request that received them, so the setup
        // runs once and postbacks fall back to ViewState.
        if (!IsPostBack)
        {
            //将接收到的参数放到ViewState ， WorkFlowHandleParameter对象中
            WorkFlowUtil.SetViewStateAndWFHPAndHid(ViewState, WFHP, Page, this.Context);
            //页面默认赋值
            this.HidLoginUserID.Value = WFHP.UserID;
            // Sets UserEntity and every translated string that the following prompt and history
            // steps read.
            InitTranslate();
            //当前流程操作状态
            WFOS = (WorkFlowOperateState)Context.Items["WorkFlowOperateState"];
            //工作流类型
            WorkFlowType = Context.Items["WorkFlowType"].ToString();
            // Copies the type to a hidden input so the client can read it. The private
            // WorkFlowType field itself is not restored on postback.
            HidWFType.Value = WorkFlowType;
            //获取下一节点信息
            this.HidNextNodeEmpInfo.Value = Context.Items["WorkFlowNextNodeEmpInfo"].ToString();
            // Stores the next-node XML in application-wide state under a fresh GUID key, and
            // HidKeyName gives that key to the client so the XML can be looked up by key instead
            // of being carried in full.
            System.Guid EmpInfo = System.Guid.NewGuid();
            string EmpInfoKeyName = EmpInfo.ToString();
            Application.Set(EmpInfoKeyName, this.HidNextNodeEmpInfo.Value);
            HidKeyName.Value = EmpInfoKeyName;
            //页面按钮权限信息
            execOperation = (ExecOperation)Context.Items["ExecOperation"];
            //当前工作流表单模板ID
            HidWFTemplateID.Value = Context.Items["wfTempId"].ToString();
            //流程发起人UserID
            HidFirstUserID.Value = Request.QueryString["FirstUserID"];
            //根据流程状态设置页面的提示信息（审批结果）
            InitPagePromptInfo();
            //设置页面button的可见性
            SetBtnVisibleStyle();
            //初始化流程节点信息历史
            InitWfAppResultPanel();


            //判断变更状态
            WorkFlowClientAdapter adapter = new WorkFlowClientAdapter();
            // Query XML naming the function ID and source record, with an empty applicant element.
            // For example, GNID "G1" and PKInfo "42" give
            // <root><Gnid>G1</Gnid><SourceID>42</SourceID><ApplyerID></ApplyerID></root>.
            string sql = "<root><Gnid>" + WFHP.GNID + "</Gnid>" + "<SourceID>" + WFHP.PKInfo + "</SourceID>" + "<ApplyerID></ApplyerID></root>";
            string returnChangeAppXMLString = ""; string returnChangeAppTypeXML = "";
            adapter.GetChangeAppData(sql, out returnChangeAppXMLString, out returnChangeAppTypeXML);
            // Only the first returned XML is used. The type XML returned alongside it is not read
            // here.
            DataSet dsChangeApp = DSXmlConvertor.GetDSFromXml(returnChangeAppXMLString);
            // If any change record has 变更状态 equal to 0, the change-request button is hidden with
            // CSS. This needs the column to exist in the first table, or Select throws.
            if (dsChangeApp.Tables[0].Select("变更状态=0").Length > 0)
            {
                btnApplyAppChange.Style["display"] = "none";
            }
            //按钮的操作处理放到最下面进行处理
            ButtonVisible();

        }
        else
        {
            // Postback path. Only WFHP and the context are rebuilt from ViewState, and hidden
            // inputs carry the other values the handlers read.
            WorkFlowUtil.SetWFHPAndContext(WFHP, this.Context, this.ViewState);
        }
    }
    #endregion

    #region 初始化工作流结果面板
    /// <summary>
    /// 初始化页面显示小页面
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InitWfAppResultPanel()
    {
        // Fetches the approval history for WFHP, rewrites its result and purpose columns into
        // display text, and renders it into WorkFlowResultDiv through WFHistoryListView. An empty
        // history hides the change-request button. When GetApproveResult returns false, nothing
        // here changes and HidSequenceNo stays as it was.
        StringBuilder PrintInfo = new StringBuilder();
        string resultXml = string.Empty; string errMsg = string.Empty;

        //获取工作流审批结果
        if (WFAdapter.GetApproveResult(WFHP, out resultXml, out errMsg))
        {
            WFTempableDS = DSXmlConvertor.GetDSFromXml(resultXml);
            // Translation must run before the rows are mapped to ApproveRecord, so the list
            // carries the display text rather than the raw values.
            ChangeNewAppResultDs(WFTempableDS);

            if (WFTempableDS.Tables[0].Rows.Count > 0)
            {
                List<ApproveRecord> appList = WFTempableDS.Tables[0].EMToDataModelList<ApproveRecord>();
                // The view receives GetEMLanguageRef as a delegate, so its column captions use the
                // same language lookup as the page.
                MinoLix.WorkFlowClient.UI.WFHistoryListView view = new MinoLix.WorkFlowClient.UI.WFHistoryListView(GetEMLanguageRef);
                WorkFlowResultDiv.InnerHtml = view.GetHtmlTable(appList, AppResultListViewTpl.InnerHtml.Replace("<table width='100%'>", "").Replace("</table>", ""));
            }
            else
            {
                // With no history rows there is nothing to change, so the change-request button is
                // hidden.
                btnApplyAppChange.Style["display"] = "none";
            }

            //序列号赋值
            WorkFlowAssistantBLL WorkFLowAssistant = new WorkFlowAssistantBLL();
            // The sequence number is looked up from GNID and PKInfo. It is set only when the
            // history call succeeds.
            string sequenceNo = WorkFLowAssistant.GetWorkFlowAppID(WFHP.GNID, WFHP.PKInfo).ToString();
            this.HidSequenceNo.Value = sequenceNo.ToString();
        }
    }
    #endregion

    #region 获取附件下载按钮
    /// <summary>
    /// Builds the markup of one attachment download button whose click calls the client Download
    /// function with the key, table, key field, file field and attachment name. A null or empty
    /// annexName gives an empty string. For example, keyValue "7" and annexName "a.doc" give an
    /// input with id "7" and onclick Download('7',tableName,keyFeild,imageFeild,'a.doc'), labelled
    /// with the annex text and titled with the download text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string GetDownLoadBtn(string keyFeild, string tableName, string keyValue, string imageFeild, string annexName)
    {
        StringBuilder btnInfo = new StringBuilder();
        if (!string.IsNullOrEmpty(annexName))
        {
            btnInfo.Append(string.Format("<input id=\"{0}\" value=\"{5}\" class=\"btn\" "
                    + "style=\"width:35px;height:18px;cursor:hand;text-align:center;padding-top:4px\" "
                    + "onclick=\"Download('{0}','{1}','{2}','{3}','{4}')\" title=\"{6}\"/>",
                    keyValue, tableName, keyFeild, imageFeild, annexName, annex, download));
        }
        return btnInfo.ToString();
    }
    #endregion

    #region 重新处理结果返回的dataset，把工作流的审批结果转化成文字说明
    /// <summary>
    /// Adds the 审签结论 column if it is missing and fills it from 审批结果, then overwrites 提交目的 in place
    /// with its display label. The first table must have both source columns. AcceptChanges
    /// afterwards marks the edited rows as unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ChangeNewAppResultDs(DataSet ds)
    {
        DataTable dt = ds.Tables[0];

        if (!dt.Columns.Contains("审签结论"))
        {
            dt.Columns.Add("审签结论");
        }

        foreach (DataRow changeDr in dt.Rows)
        {
            // Raw values pass through ToString, so a DBNull result becomes an empty string and
            // takes the fallback branch of TranslateAppValue.
            changeDr["审签结论"] = TranslateAppValue(changeDr["审批结果"].ToString());
            changeDr["提交目的"] = TranslateSubmitAim(changeDr["提交目的"].ToString());
        }

        dt.AcceptChanges();
    }
    #endregion

    #region 将审批结果的数值转化成中文说明
    /// <summary>
    /// Matches exact strings only. "同意", "不同意" and "未处理" map to their own labels, and anything
    /// else, including an empty string or a value with extra spaces, maps to the modify label.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string TranslateAppValue(string AppResult)
    {
        string appTypeResult = "";
        if (AppResult == "同意")
        {
            appTypeResult = agree;
        }
        else if (AppResult == "不同意")
        {
            appTypeResult = disAgree;
        }
        else if (AppResult == "未处理")
        {
            appTypeResult = Unhandled;
        }
        else
        {
            appTypeResult = modify;
        }
        return appTypeResult;
    }
    #endregion

    #region 将提交目的类型的数值转化成程序中文说明
    /// <summary>
    /// Only the exact value "审批" maps to app. "会签", an empty string or any other value maps to
    /// moot.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string TranslateSubmitAim(string submitAim)
    {
        string aimType = "";
        if (submitAim == "审批")
        {
            aimType = app;
        }
        else
        {
            aimType = moot;
        }
        return aimType;
    }
    #endregion

    #region 初始化页面显示信息
    /// <summary>
    /// Sets divPromptInfo for finished or stopped workflows and, when the config key showExportPDF
    /// equals "1", shows the PDF export button. Every other state returns without changing the
    /// page.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitPagePromptInfo()
    {
        switch (WFOS)
        {
            //流程终审，告知终审结论
            case WorkFlowOperateState.FINISH_WF:
                // The final decision is read from the first row of the instance info. If that
                // table has no rows, Rows[0] throws.
                string tempableXml = string.Empty; string errMsg = string.Empty;
                bool ret = WFAdapter.GetWFInstanceInfo(WFHP.GNID, WFHP.PKInfo, HidWFTemplateID.Value, out tempableXml, out errMsg);
                string endResult = "";
                if (ret)
                {
                    DataSet resultEndDs = DSXmlConvertor.GetDSFromXml(tempableXml);
                    // "同意" shows endAgree and any other non-null decision shows endNotAgree. A
                    // DBNull decision or a failed call leaves endResult empty, so only the
                    // completion sentence is shown.
                    if (resultEndDs.Tables[0].Rows[0]["最终结论"] != DBNull.Value)
                    {
                        endResult = resultEndDs.Tables[0].Rows[0]["最终结论"].ToString();
                        if (endResult == "同意")
                        {
                            endResult = this.endAgree;
                        }
                        else
                        {
                            endResult = this.endNotAgree;
                        }
                    }
                }
                btnApplyAppChange.Visible = false;
                // The completion sentence depends on the workflow type, and the decision label is
                // appended directly. For a fixed workflow that ended with "同意", the result is
                // fixedApproveComplate followed by endAgree.
                divPromptInfo.InnerText = GetFlowCompleteInfo(WorkFlowType) + endResult;
                // A missing config key counts as "0", which keeps the export button hidden.
                string showExportPDF = EMWebCommonTool.GetWebconfigKeyObj("showExportPDF") == null ? "0" : EMWebCommonTool.GetWebconfigKeyObj("showExportPDF").ToString();
                if (showExportPDF == "1")
                {
                    BtnExportPdf.Style["display"] = "inline";
                }

                break;

            //流程方案被否决，终止
            case WorkFlowOperateState.STOP_WF:
                // A stopped workflow shows only the overrule message, with no decision label
                // appended.
                divPromptInfo.InnerText = this.workFlowOverrule;
                btnApplyAppChange.Visible = false;
                string showExportPDF2 = EMWebCommonTool.GetWebconfigKeyObj("showExportPDF") == null ? "0" : EMWebCommonTool.GetWebconfigKeyObj("showExportPDF").ToString();
                if (showExportPDF2 == "1")
                {
                    BtnExportPdf.Style["display"] = "inline";
                }
                break;
            default:
                return;

        }
    }
    #endregion

    #region 根据处理状态以及权限设置页面Button的显示样式
    /// <summary>
    /// Sets each action button's visibility from the ExecOperation permission flags. It then asks
    /// the adapter for pending consultation and change requests: if there are any, the
    /// change-request button is hidden, and for non-fixed workflows the delete link is shown. If
    /// there are none, the delete link is shown only when a delete permission is set. When that
    /// query fails, its message is passed to GetContidionPageUrl.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetBtnVisibleStyle()
    {
        btnSubmitToNextNode.Visible = execOperation.EnableSubmitToNextNode;  //提交到下一节点审批
        // The process diagram cell is shown only for the type value "固定工作流", and every other value
        // hides it.
        if (WorkFlowType != "固定工作流")
        {
            divShowAppImage.Style["display"] = "none";
        }
        btnSubmitApp.Visible = execOperation.IsAbleSuBmitApp;
        btnSubmitMoot.Visible = execOperation.IsAbleSuBmitMoot;
        btnLookInnerFlow.Visible = execOperation.IsAbleLookInnerFlow;
        btnResumeWF.Visible = execOperation.IsAbleResumeFlow;
        btnReApp.Visible = execOperation.IsAbleReSrartFlow;
        btnContinueApp.Visible = execOperation.IsAbleContinueFlow;

        string informationText = "";
        string inputSql = "";
        //获取流程中的征询请示与申请  如果存在则隐藏申请按钮
        bool resultSPHQExp = WFAdapter.GetAllExpSPHQApplay(WFHP, out inputSql, out informationText);
        if (resultSPHQExp)
        {
            DataSet resultDsSPHQExp = DSXmlConvertor.GetDSFromXml(inputSql);
            if (resultDsSPHQExp.Tables[0].Rows.Count > 0)
            {
                btnApplyAppChange.Visible = false;
                if (WorkFlowType != "固定工作流")
                {
                    liDelAppMoot.Style["display"] = "block";
                }
            }
            else
            {
                if (execOperation.IsAbleDeleteApp || execOperation.IsAbleDeleteMoot)
                {
                    liDelAppMoot.Style["display"] = "block";
                }
            }

        }
        else
        {
            GetContidionPageUrl(Context, informationText);
        }


        btnFinishWF.Visible = execOperation.IsAbleFinishFlow;
        btnChangAppEmp.Visible = execOperation.IsAbleChangeAppEmp;
        btnShowExpMindHistory.Visible = execOperation.IsShowExpMindHistory;

        // Only the principal may apply for a change. When the logged-in user differs from
        // PrincipalID, the button is hidden whatever was decided above.
        if (WFHP.UserID != WFHP.PrincipalID)
        {
            btnApplyAppChange.Visible = false;
        }
    }
    #endregion

    #region 获取工作流提交之后的提示信息
    //获取条件界面的Url
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        // Every outcome message on this page, success text or error XML, goes through this call
        // together with the current HttpContext.
        ContidionSoaWorkFlow ContidionSoaWorkFlow = new ContidionSoaWorkFlow();
        ContidionSoaWorkFlow.ExectueContidionSOA(context, alertMsg);
    }
    #endregion

    #region 工作流操作：流程审批终止
    //流程终审
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FinishWorkFlow()
    {
        // Ends the workflow for WFHP. On success it reports stopSucess, and on failure it reports
        // the adapter's error text.
        string errXml = string.Empty;

        if (WFAdapter.FinishWorkFlow(WFHP, out errXml))
        {
            GetContidionPageUrl(Context, this.stopSucess);
        }
        else
        {
            GetContidionPageUrl(Context, errXml);
        }
    }
    #endregion

    #region 工作流操作：审批继续
    //继续审批
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ContinueApp()
    {
        // Continues approval from the active node with the opinion posted in HidSubmitExpline,
        // then reports exectueSccuess or the adapter's error text.
        string errXml = string.Empty;

        //获取活动节点的审批意见
        if (WFAdapter.ReApproveByActiveNode(WFHP, HidSubmitExpline.Value, out errXml))
        {
            GetContidionPageUrl(Context, this.exectueSccuess);
        }
        else
        {
            GetContidionPageUrl(Context, errXml);
        }
    }
    #endregion
    /// <summary>
    /// Picks the completion sentence. Only the exact value "固定工作流" selects the fixed-workflow text,
    /// and an empty or other type selects the free-workflow text.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string GetFlowCompleteInfo(string workFlowType)
    {
        if (workFlowType == "固定工作流")
        {
            return this.fixedApproveComplate;
        }
        else
        {
            return this.freeWFApproveComplate;
        }
    }


    #region 工作流操作：恢复工作流
    //恢复工作流
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowChooseEmpPage()
    {
        // Parses the next-node XML held in HidNextNodeEmpInfo. A missing Root/IsPositionApp node
        // makes InnerText throw, and Convert.ToBoolean accepts only text such as "True" or
        // "False".
        XmlDocument newdoc = new XmlDocument();
        newdoc.LoadXml(HidNextNodeEmpInfo.Value);

        bool showEmpChooseForm = false;
        XmlNodeList xmlNodeList = MinoLix.Util.Xml.XmlOperator.GetNodeList(newdoc, "员工个数");
        XmlNode tempIsPostion = newdoc.SelectSingleNode("Root/IsPositionApp");
        bool IsPostion = Convert.ToBoolean(tempIsPostion.InnerText);
        if (showEmpChooseForm)//不显示用户选择界面
        {
            ExecResumeWF(IsPostion); //设置流程审批用户
        }
        else//显示用户选择界面
        {
            // Stores the XML under a new GUID key on each click, so repeated clicks add separate
            // Application entries.
            System.Guid EmpInfo = System.Guid.NewGuid();
            string EmpInfoKeyName = EmpInfo.ToString();
            Application.Set(EmpInfoKeyName, this.HidNextNodeEmpInfo.Value);
            // The startup script opens the client-side chooser with the key and the principal's
            // ID. The chosen employees come back in HidEmpInfo for btnResumeWFExec_Click.
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "ChooseEmpForFixWF('" + EmpInfoKeyName + "','" + WFHP.PrincipalID + "');", true);
        }
    }

    /// <summary>
    /// Resumes the workflow with the employees chosen in HidEmpInfo. If the XML has a
    /// Root/IsPositionApp node, its value replaces the tempIsPostion argument and the node is
    /// removed before conversion. The remaining rows are joined into comma lists, and
    /// CreateWorkFlowNode receives the ID lists.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExecResumeWF(bool tempIsPostion)
    {
        string errXml = string.Empty;

        XmlDocument retuernDoc = new XmlDocument();
        retuernDoc.LoadXml(HidEmpInfo.Value);

        XmlNode tempIsPostion1 = retuernDoc.SelectSingleNode("Root/IsPositionApp");
        if (tempIsPostion1 != null)
        {
            //移除上一个节点的岗位员工选项
            retuernDoc.FirstChild.RemoveChild(tempIsPostion1);
            tempIsPostion = Convert.ToBoolean(tempIsPostion1.InnerText);
        }

        // Removing the flag first leaves only the employee rows in the XML that becomes the first
        // table.
        DataSet recontinueFactApproveDs = DSXmlConvertor.GetDSFromXml(retuernDoc.InnerXml);

        string empIDs = string.Empty;    //员工编号字符串
        string postIDs = string.Empty;   //岗位编号字符串
        string empNames = string.Empty;  //员工姓名
        string postNames = string.Empty; //岗位姓名

        // Each row appends its value and a comma. Rows (E1,P1) and (E2,P2) give "E1,E2," and
        // "P1,P2," before trimming, and zero rows leave every list empty.
        foreach (DataRow empInfoDr in recontinueFactApproveDs.Tables[0].Rows)
        {
            empIDs = empIDs + empInfoDr["员工编号"].ToString() + ",";
            postIDs = postIDs + empInfoDr["岗位编号"].ToString() + ",";
            empNames = empNames + empInfoDr["姓名"].ToString() + ",";
            postNames = postNames + empInfoDr["岗位名称"].ToString() + ",";
        }
        empIDs = empIDs.TrimEnd(',');
        postIDs = postIDs.TrimEnd(',');
        empNames = empNames.TrimEnd(',');
        postNames = postNames.TrimEnd(',');

        if (WFAdapter.CreateWorkFlowNode(WFHP, empIDs, postIDs, out errXml))
        {
            string successMsg = this.exectueSccuess;
            // In person mode every chosen name is listed. In position mode only the first post
            // name is shown, so "Manager,Director" displays as "Manager".
            if (tempIsPostion == false)
            {
                successMsg = successMsg + HidAppPerson.Value + empNames + ".";
            }
            else
            {
                successMsg = successMsg + HidAppPost.Value + postNames.Split(',')[0] + ".";
            }
            GetContidionPageUrl(Context, successMsg);
        }
        else
        {
            GetContidionPageUrl(Context, errXml);
        }
    }
    #endregion

    #region 工作流操作：变更审批人
    //变更审批人
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void ExecChangeAppEmp()
    {
        // Changes the approver to the 员工编号 read from HidEmpInfo through XmlOperator, then reports
        // success or the adapter's error text.
        string errXml = string.Empty;

        string empinfo = HidEmpInfo.Value;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(empinfo);
        string empId = XmlOperator.GetInnerText(doc, "员工编号");

        if (WFAdapter.AfterChangeAppEmp(WFHP, empId, out errXml))
        {
            GetContidionPageUrl(Context, exectueSccuess);
        }
        else
        {
            GetContidionPageUrl(Context, errXml);
        }
    }
    #endregion

    #region 工作流操作：提交审批会签
    //提交审批会签开始流程
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void StartUpApproveMoot()
    {
        // Hands the request to the workflow-type chooser, passing the initiator's ID from
        // HidFirstUserID in the query string.
        Server.Transfer("ChooseWorkFlowType.aspx?firstUserID=" + this.HidFirstUserID.Value);
    }
    #endregion

    #region 工作流操作：重新开始审批
    //重新审批
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReStartUpApproveMoot()
    {
        // Restarts approval with the employees chosen in HidEmpInfo. It follows the same parsing
        // and comma-joining as ExecResumeWF, but IsPostion defaults to false and is read before
        // the flag node is removed. ReStartUpWorkFlow receives the ID lists.
        string errXml = string.Empty;

        XmlDocument retuernDoc = new XmlDocument();
        retuernDoc.LoadXml(HidEmpInfo.Value);

        XmlNode tempIsPostion = retuernDoc.SelectSingleNode("Root/IsPositionApp");
        bool IsPostion = false;
        if (tempIsPostion != null)
        {
            IsPostion = Convert.ToBoolean(tempIsPostion.InnerText);
            // The flag node must be a direct child of the first node, or RemoveChild throws.
            retuernDoc.FirstChild.RemoveChild(tempIsPostion);
        }

        DataSet recontinueFactApproveDs = DSXmlConvertor.GetDSFromXml(retuernDoc.InnerXml);

        string empIDs = string.Empty;    //员工编号字符串
        string postIDs = string.Empty;   //岗位编号字符串
        string empNames = string.Empty;  //员工姓名
        string postNames = string.Empty; //岗位姓名


        foreach (DataRow empInfoDr in recontinueFactApproveDs.Tables[0].Rows)
        {
            empIDs = empIDs + empInfoDr["员工编号"].ToString() + ",";
            postIDs = postIDs + empInfoDr["岗位编号"].ToString() + ",";
            empNames += empInfoDr["姓名"].ToString() + ",";
            postNames = postNames + empInfoDr["岗位名称"].ToString() + ",";
        }
        empIDs = empIDs.TrimEnd(',');
        postIDs = postIDs.TrimEnd(',');
        empNames = empNames.TrimEnd(',');
        postNames = postNames.TrimEnd(',');

        if (WFAdapter.ReStartUpWorkFlow(WFHP, empIDs, postIDs, out errXml))
        {
            string successMsg = this.exectueSccuess;
            if (IsPostion == false)
            {
                successMsg = successMsg + HidAppPerson.Value + empNames + ".";
            }
            else
            {
                // Position mode reports only the first post name, as in ExecResumeWF.
                successMsg = successMsg + HidAppPost.Value + postNames.Split(',')[0] + ".";
            }
            GetContidionPageUrl(Context, successMsg);
        }
        else
        {
            GetContidionPageUrl(Context, errXml);
        }
    }
    #endregion

    //根据提交审批会签的不同提交不同的值
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void GoToChooseEmp(string appType)
    {
        // appType is the literal passed by the calling handler, "审批" or "会签", and it reaches the
        // chooser page unencoded in the query string.
        Server.Transfer("ChooseFreeWorkFlowEmp.aspx?appType=" + appType);
    }

    #region 页面单元格单击事非事件处理
    //页面加载
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the base page load before InitPage. Any exception is reduced to its message in the
        // log, and the page still renders with whatever was set before the failure.
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }

    //变更审批人
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnChangeEmpExec_Click(object sender, EventArgs e)
    {
        try
        {

            // Each handler below wraps one operation so that its exceptions are only logged.
            // Errors reported by the adapter itself still reach the user through
            // GetContidionPageUrl.
            ExecChangeAppEmp();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //方案继续审批
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnContinueApp_Click(object sender, EventArgs e)
    {
        try
        {

            ContinueApp();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //工作流程终审操作
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnFinishWF_Click(object sender, EventArgs e)
    {
        try
        {

            FinishWorkFlow();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //工作流程恢复之前的审批人员
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnResumeWF_Click(object sender, EventArgs e)
    {
        try
        {

            // The first step only opens the employee chooser. The resume itself happens in
            // btnResumeWFExec_Click after the choice is posted back.
            ShowChooseEmpPage();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //工作流程恢复之前的审批人员
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnResumeWFExec_Click(object sender, EventArgs e)
    {
        try
        {

            // false means person mode, unless HidEmpInfo carries a Root/IsPositionApp flag that
            // overrides it.
            ExecResumeWF(false);
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //提交审批会签----固定工作流
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void BtnSubmitApproveMoot_Click(object sender, EventArgs e)
    {
        try
        {
            StartUpApproveMoot();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //重新审批
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnReApp_Click(object sender, EventArgs e)
    {
        try
        {

            ReStartUpApproveMoot();
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //提交审批---- 自由工作流
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnSubmitApp_Click(object sender, EventArgs e)
    {
        try
        {

            // The literal becomes appType on the free-workflow chooser page, and
            // btnSubmitMoot_Click passes the other value.
            GoToChooseEmp("审批");
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    //提交会签---- 自由工作流
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void btnSubmitMoot_Click(object sender, EventArgs e)
    {
        try
        {
            GoToChooseEmp("会签");
        }
        catch (Exception err)
        {
            WriteLog(err.Message);
        }
    }
    #endregion

    #region 翻译页面语言
    /// <summary>
    /// Fills every translated label and message. UserEntity is loaded from AppDomain data stored
    /// under the user's ID before any lookup. Each control label starts from a local default, is
    /// passed by reference to GetEMLanguageRef with a numeric ID, and is then written to its
    /// control. The person and post labels go into hidden inputs so that postbacks can use them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitTranslate()
    {
        string lang_personnelPerson = "";
        string lang_personnelPost = "";

        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(WFHP.UserID);
        //审批结果
        GetEMLanguageRef(293, ref this.agree, ref agree);
        GetEMLanguageRef(294, ref this.disAgree, ref disAgree);
        GetEMLanguageRef(295, ref this.modify, ref modify);


        string divAppMootHistoryText = "审批会签历史";
        GetEMLanguageRef(20, ref divAppMootHistoryText, ref divAppMootHistoryText);
        this.divAppMootHistory.InnerText = divAppMootHistoryText;
        string tdSumbitAppMootText = "提交审批会签";
        GetEMLanguageRef(21, ref tdSumbitAppMootText, ref tdSumbitAppMootText);
        this.tdSumbitAppMoot.InnerText = tdSumbitAppMootText;

        string tdSumbitAppText = "提交审批";
        GetEMLanguageRef(22, ref tdSumbitAppText, ref tdSumbitAppText);
        this.tdSumbitApp.InnerText = tdSumbitAppText;

        string tdSumbitMootText = "提交会签";
        GetEMLanguageRef(23, ref tdSumbitMootText, ref tdSumbitMootText);
        this.tdSumbitMoot.InnerText = tdSumbitMootText;

        string tdResumeWFText = "恢复流程";
        GetEMLanguageRef(24, ref tdResumeWFText, ref tdResumeWFText);
        this.tdResumeWF.InnerText = tdResumeWFText;

        string tdReApprpveText = "从头审批";
        GetEMLanguageRef(25, ref tdReApprpveText, ref tdReApprpveText);
        this.tdReApprpve.InnerText = tdReApprpveText;

        string tdContineAppText = "继续审批";
        GetEMLanguageRef(26, ref tdContineAppText, ref tdContineAppText);
        this.tdContineApp.InnerText = tdContineAppText;

        string tdWFEndText = "流程终审";
        GetEMLanguageRef(27, ref tdWFEndText, ref tdWFEndText);
        this.tdWFEnd.InnerText = tdWFEndText;

        string TdRemindResultText = "征询意见结果";
        GetEMLanguageRef(28, ref TdRemindResultText, ref TdRemindResultText);
        this.tdRemindResult.InnerText = TdRemindResultText;

        string tdApplyAppChangeText = "申请审批变更";
        GetEMLanguageRef(29, ref tdApplyAppChangeText, ref tdApplyAppChangeText);
        this.tdApplyAppChange.InnerText = tdApplyAppChangeText;

        string tdExportAppMootFormText = "输出审签单";
        GetEMLanguageRef(30, ref tdExportAppMootFormText, ref tdExportAppMootFormText);
        this.tdExportAppMootForm.InnerText = tdExportAppMootFormText;

        string lble_AppHistoryText = "审签历史";
        GetEMLanguageRef(31, ref lble_AppHistoryText, ref lble_AppHistoryText);
        this.aHistoryApp.InnerText = lble_AppHistoryText;

        string tdShowAppImageText = "工作流程图";
        GetEMLanguageRef(16, ref tdShowAppImageText, ref tdShowAppImageText);
        this.tdShowAppImage.InnerText = tdShowAppImageText;

        string aDeleteAppText = "删除审批会签";
        GetEMLanguageRef(32, ref aDeleteAppText, ref aDeleteAppText);
        this.aDeleteApp.InnerText = aDeleteAppText;


        // These two start empty and are stored in hidden inputs, because the success messages
        // built on postback read them from there.
        GetEMLanguageRef(13, ref lang_personnelPerson, ref lang_personnelPerson);
        HidAppPerson.Value = lang_personnelPerson;
        GetEMLanguageRef(14, ref lang_personnelPost, ref lang_personnelPost);
        HidAppPost.Value = lang_personnelPost;


        // The two-argument overload is used here, and these fields start as null.
        GetEMLanguageRef(210, ref app);
        GetEMLanguageRef(211, ref moot);
        GetEMLanguageRef(33, ref fixedApproveComplate, ref fixedApproveComplate);
        GetEMLanguageRef(34, ref freeWFApproveComplate, ref freeWFApproveComplate);
        GetEMLanguageRef(35, ref workFlowOverrule, ref workFlowOverrule);
        GetEMLanguageRef(36, ref endNotAgree, ref endNotAgree);
        GetEMLanguageRef(37, ref endAgree, ref endAgree);
        GetEMLanguageRef(38, ref this.annex, ref annex);
        GetEMLanguageRef(39, ref this.download, ref download);
        GetEMLanguageRef(40, ref this.remind, ref remind);
        GetEMLanguageRef(41, ref this.appMootResult, ref appMootResult);
        GetEMLanguageRef(42, ref this.appMootName, ref appMootName);
        GetEMLanguageRef(43, ref this.submitTime, ref submitTime);
        GetEMLanguageRef(44, ref this.appMootTime, ref appMootTime);
        GetEMLanguageRef(45, ref this.stopSucess, ref stopSucess);
        GetEMLanguageRef(46, ref this.exectueSccuess, ref exectueSccuess);
        GetEMLanguageRef(94, ref this.Unhandled, ref Unhandled);

        GetEMLanguageRef(322, ref this.lang_ElapsedWorkHours, ref lang_ElapsedWorkHours);
        GetEMLanguageRef(323, ref this.lang_OverflowWorkHours, ref lang_OverflowWorkHours);
        GetEMLanguageRef(324, ref this.lang_SubmitToNextNode, ref lang_SubmitToNextNode);

        // Set after the lookup so the cell shows the translated text rather than the initialiser.
        this.tdSubmitToNextNode.InnerText = this.lang_SubmitToNextNode;

        //多语言提示语变量
        string alertInfo = "";
        // The same alert text goes into hidResumeWFAlert and into a client script block registered
        // under the key "remind_Info1".
        GetEMLanguageRef(15, ref alertInfo);
        hidResumeWFAlert.Value = alertInfo;
        MinoLix.Language.EMLanguageRemindInfo remindInfo = new MinoLix.Language.EMLanguageRemindInfo();
        remindInfo.Add(15, alertInfo);
        ClientScriptBlockRegister("remind_Info1", remindInfo.JsRemindInfo());
    }


    //撤销审批
    protected void btnPrevious_resUser_Click(object sender, EventArgs e)
    {
        // Undoes the user's last verification in "重新选人" mode, and only when HidSequenceNo is
        // non-empty. The int round trip normalises the text, so "007" is sent as "7", and a
        // non-numeric value throws because this handler has no try block. On success the written
        // script alerts and reloads the parent window.
        WorkFlowAssistantBLL _workFlowAssistantBLL = new WorkFlowAssistantBLL();
        if (!string.IsNullOrEmpty(HidSequenceNo.Value))
        {
            if (_workFlowAssistantBLL.PreviousVerify(WFHP.UserID, WFHP.GNID, WFHP.PKInfo, Convert.ToInt32(HidSequenceNo.Value).ToString(), "重新选人"))
            {
                Response.Write("<script>window.alert('撤销成功！');window.parent.location.reload();</script>");
                // Recomputes whether the undo panels should be shown after the undo.
                ButtonVisible();
            }
        }
    }

    /// <summary>
    /// 撤销征询意见
    /// </summary>
    /// <param name="e"></param>
    protected void btnPrevious_resMind_Click(object sender, EventArgs e)
    {
        // Same as the handler above but in "重新意见" mode, and on success it only shows an alert
        // without reloading.
        WorkFlowAssistantBLL _workFlowAssistantBLL = new WorkFlowAssistantBLL();
        if (!string.IsNullOrEmpty(HidSequenceNo.Value))
        {
            if (_workFlowAssistantBLL.PreviousVerify(WFHP.UserID, WFHP.GNID, WFHP.PKInfo, Convert.ToInt32(HidSequenceNo.Value).ToString(), "重新意见"))
            {
                Response.Write("<script>window.alert('撤销成功！');</script>");
            }
        }
    }

    /// <summary>
    /// 判断是否展示撤销按钮
    /// </summary>
    private void ButtonVisible()
    {
        // Shows or hides both undo panels together, based on GetNodeVerify for the user, the
        // function, the record and the sequence number. HidSequenceNo must hold an integer string
        // here, or Convert.ToInt32 throws and Page_Load logs the message.
        WorkFlowAssistantBLL _workFlowAssistantBLL = new WorkFlowAssistantBLL();
        if (_workFlowAssistantBLL.GetNodeVerify(WFHP.UserID, WFHP.GNID, WFHP.PKInfo, Convert.ToInt32(HidSequenceNo.Value).ToString()))
        {
            divPrevious_resUser.Style["display"] = "block";
            divPrevious_resMind.Style["display"] = "block";
        }
        else
        {
            divPrevious_resUser.Style["display"] = "none";
            divPrevious_resMind.Style["display"] = "none";
        }
    }
    #endregion
}

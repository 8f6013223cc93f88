/*
 * Drives a workflow approval page. On the first request it reads the workflow handle parameters
 * and the operation flags left in Context.Items and ViewState. It then fills the result drop-down,
 * shows or hides buttons, and loads the approval history, the latest opinion, a flow diagram and
 * two stored search conditions. On postbacks it restores the handle parameters from ViewState, and
 * the click handlers submit the chosen result through WorkFlowClientAdapter.ExecuteWorkFlowNode,
 * branching on fixed or free workflow. Each outcome ends in one of three ways: a Server.Transfer
 * to a follow-up page, a startup script that opens an employee chooser, or GetContidionPageUrl
 * with a message plus an ExecFlag entry in Context.Items.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.XmlCondition;
using MinoLix.WorkFlowClient.UI;
using MinoLix.Translate;
using MinoLix.DataModel;
using MinoLix.DataModel.WorkFlow;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class OperatWorkFlow : EMSOABasePage
{
    /// <summary>
    /// Adapter for most workflow service calls on this page. SetPreCondition and SetAftCondition
    /// save their conditions through fresh adapters, and GetSysmodulist goes through
    /// WFAccessROServer instead.
    /// </summary>
    private WorkFlowClientAdapter WFAdapter;

    /// <summary>
    /// Handle parameters for the current document. They are empty after construction and are only
    /// filled inside InitPage, so anything that reads them must run after Page_Load has called
    /// InitPage. Click handlers meet this because they fire after Page_Load.
    /// </summary>
    private WorkFlowHandleParameter WFHP;

    /// <summary>
    /// When this equals "1", ExecFixWorkFlow opens the chooser that receives the employee list
    /// without inspecting that list's XML. A missing setting leaves it null, which never equals
    /// "1".
    /// </summary>
    private string AutoSubmitValue;

    /// <summary>
    /// Hides the upload row on the first request when false.
    /// </summary>
    private bool ShowUpload;

    private string ShowLimit;

    /// <summary>
    /// Out-buffers shared by successive adapter calls in InitPage and CreateWFImage. Each call
    /// overwrites them, so a result must be read right after the call that filled it.
    /// </summary>
    private string outXml, errMsg;

    public string SubmitExpline;

    /// <summary>
    /// string.Format template whose {0} lands inside a single-quoted JavaScript string as is. It is
    /// only used with the constant warning below.
    /// </summary>
    private string jsAlertTemplate;

    /// <summary>
    /// Alert text shown when isAllAssistCompleted reports that assistance rows still exist, meaning
    /// the user has pending assistance.
    /// </summary>
    private string warn_ExistNotCompletedAssitance;

    public OperatWorkFlow()
    {
        SubmitExpline = "";
        WFAdapter = new WorkFlowClientAdapter();
        WFHP = new WorkFlowHandleParameter();
        jsAlertTemplate = "alert('{0}');";
        warn_ExistNotCompletedAssitance = "存在未完成的审批协助！";
        // AppSettings returns null for a missing key. Here that only turns the auto-submit branch
        // off.
        AutoSubmitValue = ConfigurationManager.AppSettings["AutoSubmitApp"];
        // Convert.ToBoolean returns false for a null string, so a missing showUpload key hides the
        // upload row. Text other than true or false throws while the page is being constructed.
        ShowUpload = System.Convert.ToBoolean(ConfigurationManager.AppSettings["showUpload"]);
        // Unlike the two settings above, showAppLimit must exist: calling ToString on a missing
        // key throws, and the page cannot even be constructed.
        ShowLimit = ConfigurationManager.AppSettings["showAppLimit"].ToString();
    }
    /// <summary>
    /// Does all first-request setup and, on postbacks, only restores WFHP. The order matters: WFHP
    /// must be filled before InitTranslate reads WFHP.UserID, and InitTranslate must run before the
    /// drop-down items get their translated texts.
    /// </summary>
    private void InitPage()
    {
        if (!Page.IsPostBack)
        {
            // Starts as "审批" (approval). It is switched to "会签" only for a non-collateral moot
            // step, and ExecFreeWorkFlow reads it to choose the IsMoot flag of the transfer.
            HidAppType.Value = "审批";
            if (!ShowUpload)
            {
                trUpload.Style["display"] = "none";
            }
            HidShowLimit.Value = ShowLimit;
            // Fills WFHP and the hidden fields. Every later step of this branch reads WFHP.
            WorkFlowUtil.SetViewStateAndWFHPAndHid(ViewState, WFHP, Page, Context);
            InitTranslate();
            HidLoginUserID.Value = WFHP.UserID;

            // Each item's Value is a fixed Chinese key, and DplAppResult.Value passes it to
            // ExecuteWorkFlowNode. The Text is the translated label. The index layout that later
            // code relies on is 0 = agree, 1 = modify, and 2 = disagree once AddListItem has run.
            DplAppResult.Items.Add(new ListItem(agree, "同意"));
            DplAppResult.Items.Add(new ListItem(modify, "修改"));
            // The calling page must have put WorkFlowOperateState, WorkFlowType, ExecOperation and
            // wfTempId into Context.Items. A missing one throws, and Page_Load only logs the
            // exception, leaving the page half set up.
            WorkFlowOperateState WFOperateState = (WorkFlowOperateState)Context.Items["WorkFlowOperateState"];

            HidWorkFlowType.Value = Context.Items["WorkFlowType"].ToString();

            // A new GUID is issued on every first load, and postbacks keep it in the hidden field.
            HidGUID.Value = Guid.NewGuid().ToString();
            // Any workflow type other than fixed, for example free, in SubmitApp state offers
            // disagree and the consult button. The show-mind button is hidden when there are no
            // expert opinion rows.
            if (HidWorkFlowType.Value != "固定工作流")
            {
                if (WFOperateState == WorkFlowOperateState.SubmitApp)
                {
                    AddListItem();
                    btnConsultMind.Style["display"] = "inline";
                    DataSet ds = new DataSet();
                    if (WFAdapter.GetExpertMindInfo(WFHP, out outXml, out errMsg))
                    {
                        ds = DSXmlConvertor.GetDSFromXml(outXml);
                        if (DataSetUtil.IsEmptyRows(ds))
                        {
                            btnShowMind.Style["display"] = "none";
                        }
                    }
                }
            }

            // The flags on this object decide most of the optional buttons below.
            ExecOperation execOperation = (ExecOperation)Context.Items["ExecOperation"];

            txtSubmitExpline.Value = execOperation.SubmintExpline;
            btnInsertAppNode.Visible = execOperation.IsInsertAppNode;
            btnMoveAppPerson.Visible = execOperation.IsMoveAppPerson;
            if (HidWorkFlowType.Value == "固定工作流")
            {
                // A positive NextMootNode is kept in HidExecNodeID for the client. Zero or a
                // negative value leaves the moot-position button as it is in the markup.
                if (execOperation.NextMootNode > 0)
                {
                    HidExecNodeID.Value = execOperation.NextMootNode.ToString();
                    btnModifyMootPostion.Style["display"] = "display";
                }
                trSubmitExpline.Style["display"] = "none";
                // For a fixed workflow in SubmitApp state, submit-and-stop is hidden, and disagree
                // is added only when IsCanAgainst is set.
                if (WFOperateState == WorkFlowOperateState.SubmitApp)
                {
                    btnSubmitAndStop.Style["display"] = "none";
                    if (execOperation.IsCanAgainst)
                    {
                        AddListItem();
                    }
                    if (execOperation.IsCanChangeFlow)
                    {
                        btnChangeWorkFlow.Style["display"] = "inline";
                    }
                }
                if (execOperation.IsAbleConsultMind && HidWorkFlowType.Value == "固定工作流")
                {
                    btnConsultMind.Style["display"] = "block";
                }
                if (execOperation.IsChangeFreeWF)
                {
                    btnSubmitChangeFreeWF.Style["display"] = "block";
                }
            }

            // A second check, over all of the user's expert opinions. It may hide btnShowMind
            // again. The AnTa check further down can show it afterwards, and the last assignment
            // wins.
            DataSet dsExpertMind = new DataSet();
            if (WFAdapter.GetAllExpertMindInfoByUId(WFHP, out outXml, out errMsg))
            {
                dsExpertMind = DSXmlConvertor.GetDSFromXml(outXml);
                if (DataSetUtil.IsEmptyRows(dsExpertMind))
                {
                    btnShowMind.Style["display"] = "none";
                }
            }
            GetSysmodulist();
            // In a moot step, disagree is offered unless the step is collateral and IsCanAgainst
            // is false. AddListItem runs at most once per request because the SubmitApp and
            // SubApproveMoot branches exclude each other.
            if (WFOperateState == WorkFlowOperateState.SubApproveMoot)
            {
                if (!execOperation.IsCollateralApp || execOperation.IsCanAgainst)
                {
                    AddListItem();
                    if (!execOperation.IsCollateralApp)
                    {
                        HidAppType.Value = "会签";
                        // The last item is the disagree entry just added. Only its text changes,
                        // so its value stays "不同意".
                        DplAppResult.Items[DplAppResult.Items.Count - 1].Text = adviseEndContract;
                    }
                }

                HidCollateralApp.Value = execOperation.IsCollateralApp.ToString();
            }
            // Rewrites items 1 and 2, so at least three items must exist by now. With only agree
            // and modify, this throws ArgumentOutOfRangeException, which Page_Load logs.
            if (execOperation.IsSpecialNode)
            {
                DplAppResult.Items[1].Text = notAcceptMootMind;
                DplAppResult.Items[2].Text = acceptMootMind;
            }

            HidWFTemplateID.Value = Context.Items["wfTempId"].ToString();
            btnLookInnerFlow.Visible = execOperation.IsAbleLookInnerFlow;
            // InitWfAppResultPanel fills WFTempableDS, and InitWFAppResultData then reads it.
            // Swapping these two calls would leave the early-final-approval button hidden.
            InitTxtMind();
            InitWfAppResultPanel();
            InitWFAppResultData();

            // Must follow WorkFlowUtil setup, because the conditions are built from
            // WFHP.PrincipalID and WFHP.UserID.
            SetSelCondition();

            // For the AnTa variant only, the show-mind button is shown again whenever finance
            // opinion rows exist, overriding the earlier hides.
            if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
            {
                if (WFAdapter.GetAllFinanceMind(WFHP, out outXml, out errMsg))
                {
                    if (!DataSetUtil.IsEmptyRows(DSXmlConvertor.GetDSFromXml(outXml)))
                    {
                        btnShowMind.Style["display"] = "block";
                    }
                }
            }

            CreateWFImage(WFHP.PKInfo, WFHP.GNID);
        }
        else
        {
            // On postback the controls come back from ViewState, and only WFHP and Context need to
            // be rebuilt for the click handlers.
            WorkFlowUtil.SetWFHPAndContext(WFHP, Context, ViewState);
        }
        // Runs on every request, including postbacks. ListItemCollection.Remove matches an item by
        // both Text and Value. The item added by AddListItem takes its text from ClientConstant,
        // while disAgree is only filled by InitTranslate on the first request. A second call
        // removes a second matching item if there is one.
        if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.WorkFlow207)
        {
            DplAppResult.Items.Remove(new ListItem(disAgree, "不同意"));
            DplAppResult.Items.Remove(new ListItem(disAgree, "不同意"));
        }
    }

    /// <summary>
    /// Approval history loaded by InitWfAppResultPanel and read by InitWFAppResultData in the same
    /// request. It stays empty if the history call fails.
    /// </summary>
    DataSet WFTempableDS = new DataSet();
    /// <summary>
    /// Shows the early-final-approval button only when the step of the latest history row has
    /// 允许提前终审 set to true. Every early return leaves the button hidden.
    /// </summary>
    private void InitWFAppResultData()
    {
      cmd_sumbitAndFinalWf.Style.Add("display", "none");
      if (DataSetUtil.IsEmptyRows(WFTempableDS))
      {
        return;
      }
      // Uses the last history row. With three rows, for example, Rows[2] supplies the workflow id
      // and step id.
      DataRow curr_dr = WFTempableDS.Tables[0].Rows[WFTempableDS.Tables[0].Rows.Count - 1];
      String WorkFlowId = curr_dr["流程编号"].ToString();
      String WorkFlowNodeId = curr_dr["流程步骤编号"].ToString();
      // An empty step id becomes 0, and non-numeric text makes Int32.Parse throw.
      DataSet ds_data = (new WFStateBLL()).GetWorkFlowStepData(WorkFlowId, (string.IsNullOrEmpty(WorkFlowNodeId) ?0: Int32.Parse(WorkFlowNodeId)));
      if (DataSetUtil.IsEmptyRows(ds_data))
      {
        return;
      }
      DataRow dr = ds_data.Tables[0].Rows[0];
      if (dr["允许提前终审"]==DBNull.Value)
      {
        return;
      }
      // Boolean.Parse accepts "True" or "False" in any letter case and throws on other text. The
      // DBNull case has already returned above.
      if  (Boolean.Parse(dr["允许提前终审"].ToString()))
      {
        cmd_sumbitAndFinalWf.Style.Add("display", "block");
      }
    }

    /// <summary>
    /// Appends the disagree choice with the fixed value "不同意", so the server-side key stays the
    /// same whatever the label's language.
    /// </summary>
    private void AddListItem()
    {
        ListItem list = new ListItem();
        list.Value = "不同意";
        list.Text = ClientConstant.OperateAppResult.DisAgree;
        DplAppResult.Items.Add(list);
    }

    /// <summary>
    /// SetPreCondition runs first because it may fill WFHP.PrincipalID, which SetAftCondition then
    /// uses.
    /// </summary>
    private void SetSelCondition()
    {
        SetPreCondition();
        SetAftCondition();
    }

    private void SetPreCondition()
    {
        string msg = string.Empty;
        string result = string.Empty;
        XmlConditionBuilder xmlConditionBuild = new XmlConditionBuilder();
        string returnEmpId;
        // The principal is looked up only when WFHP has none, and it is written back only if the
        // lookup succeeds. On failure the condition is still built with an empty principal id.
        if (string.IsNullOrEmpty(WFHP.PrincipalID) && WFAdapter.GetPrincipalId(WFHP.GNID, WFHP.PKInfo, out returnEmpId, out result))
        {
            WFHP.PrincipalID = returnEmpId;
        }

        // Two equality conditions on 员工编号 in group 1, joined with AND: one for the principal and
        // one for the current user.
        xmlConditionBuild.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value
           , WFHP.PrincipalID, 1, EnumLinkLogic.AND);
        xmlConditionBuild.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value
            , WFHP.UserID, 1, EnumLinkLogic.AND);
        var wfAdapter = new WorkFlowClientAdapter();
        // The msg out value is kept in HidGuidPreCondition for the client to refer to the stored
        // condition. The result text is not checked.
        wfAdapter.GetCommonModel().SaveXmlConditionToDB(xmlConditionBuild.GetXmlCondition(), out msg, out result);
        HidGuidPreCondition.Value = msg;
    }

    private void SetAftCondition()
    {
        string msg = string.Empty;
        string result = string.Empty;
        XmlConditionBuilder xmlConditionBuild = new XmlConditionBuilder();

        xmlConditionBuild.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value
            , WFHP.PrincipalID, 1, EnumLinkLogic.AND);
        xmlConditionBuild.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value
            , WFHP.UserID, 1, EnumLinkLogic.AND);
        // Adds a third condition on 在职标志 with EqualNull and the value "1" typed as Int. Apart from
        // that it matches SetPreCondition, and its key goes to HidGuidAftCondition.
        xmlConditionBuild.AppendSelCondition(1, "在职标志", EnumOperator.EqualNull, EnumFieldDataType.Int, EnumConditionType.Value
          , "1", 1, EnumLinkLogic.AND);
        var wfAdapter = new WorkFlowClientAdapter();
        wfAdapter.GetCommonModel().SaveXmlConditionToDB(xmlConditionBuild.GetXmlCondition(), out msg, out result);
        HidGuidAftCondition.Value = msg;
    }

    /// <summary>
    /// 初始化审批情况
    /// </summary>
    public void InitWfAppResultPanel()
    {
        string outputApproveResult = string.Empty;
        string errorString = string.Empty;
        // If the call fails, WFTempableDS stays empty and the history area keeps its markup
        // content.
        if (WFAdapter.GetApproveResult(WFHP, out outputApproveResult, out errorString))
        {
           
            WFTempableDS = DSXmlConvertor.GetDSFromXml(outputApproveResult);

            // ChangeNewAppResultDs indexes Tables[0] before the table check on the next line, so
            // the returned XML must yield at least one table.
            ChangeNewAppResultDs(WFTempableDS);
            if (WFTempableDS.Tables.Count > 0 && WFTempableDS.Tables[0].Rows.Count > 0)
            {
              // Rows are mapped to ApproveRecord objects. The row markup template is
              // AppResultListViewTpl with its table tags stripped, so GetHtmlTable can wrap it
              // itself.
              List<ApproveRecord> listAppRecords = WFTempableDS.Tables[0].EMToDataModelList<ApproveRecord>();
              WFHistoryListView view = new WFHistoryListView(GetEMLanguageRef);
              divAppHistory.InnerHtml = view.GetHtmlTable(listAppRecords, AppResultListViewTpl.InnerHtml.Replace("<table>", "").Replace("</table>", ""));
            }
            else
            {
                // With no history rows there is nothing to change, so the change-request button is
                // hidden.
                btnApplyAppChange.Style["display"] = "none";
            }
        }
    }

    /// <summary>
    /// Returns an input element whose click calls Download with the key value, table, key field,
    /// image field and file name. The annex and download labels supply its caption and tooltip. An
    /// empty annexName gives an empty string.
    /// </summary>
    private string GetDownLoadBtn(string keyFeild, string tableName, string keyValue, string imageFeild, string annexName)
    {
        StringBuilder btn = new StringBuilder();
        if (!string.IsNullOrEmpty(annexName))
        {
            btn.Append(string.Format("<input id=\"{0}\" value=\"{5}\" class=\"btn\" style=\"width:35px;height:18px;cursor:hand;text-align:center;padding-top:4px\" onclick=\"Download('{0}','{1}','{2}','{3}','{4}')\" title=\"{6}\"/>", keyValue, tableName, keyFeild, imageFeild, annexName,annex,download));
        }
        return btn.ToString();
    }

    /// <summary>
    /// Adds the 审签结论 column when it is missing and fills it from 审批结果. It also translates 提交目的 in
    /// place, so that column must exist. AcceptChanges then marks the edits as unchanged rows.
    /// </summary>
    private void ChangeNewAppResultDs(DataSet ds)
    {
        DataTable dt = ds.Tables[0];

        if (!dt.Columns.Contains("审签结论"))
        {
            dt.Columns.Add("审签结论");
        }

        foreach (DataRow dr in dt.Rows)
        {
            dr["审签结论"] = TranslateAppValue(dr["审批结果"].ToString());
            dr["提交目的"] = TranslateSubmitAim(dr["提交目的"].ToString());
        }

        dt.AcceptChanges();
    }

    /// <summary>
    /// Maps the stored result keys to translated labels. Any other value, including an empty one or
    /// "修改", falls through to the modify label.
    /// </summary>
    private string TranslateAppValue(string AppResult)
    {
        string returnValue = "";
        if (AppResult == "同意")
        {
            returnValue = agree;
        }
        else if (AppResult == "不同意")
        {
            returnValue = disAgree;
        }
        else if (AppResult == "未处理")
        {
            returnValue = Unhandled;
        }
        else
        {
            returnValue = modify;
        }
        return returnValue;
    }

    /// <summary>
    /// "审批" maps to the approval label. Any other submit aim, "会签" included, maps to the moot
    /// label.
    /// </summary>
    private string TranslateSubmitAim(string submitAim)
    {
        string returnValue = "";
        if (submitAim == "审批")
        {
            returnValue = app;
        }
        else
        {
            returnValue = moot;
        }
        return returnValue;
    }

    /// <summary>
    /// Returns false only when 审批工时 is not DBNull and 审批时限 is earlier than the value that EMGet
    /// returns for 审批时间, which is called with DateTime.Now as its second argument. Otherwise it
    /// returns true.
    /// </summary>
    public bool IsBeforeAppDeadline(DataRow dr)
    {
        bool canAppType = true;
        if (dr["审批工时"] != DBNull.Value && dr.EMGet<DateTime>("审批时限") < dr.EMGet<DateTime>("审批时间", DateTime.Now))
        {
            canAppType = false;
        }
        return canAppType;
    }

    private void InitTxtMind()
    {
        // Picks the latest handled opinion from the mind history into ValueHidd, which the submit
        // paths send to ExecuteWorkFlowNode as the opinion text. A failed call is logged, and an
        // empty answer leaves ValueHidd unchanged.
        string outXml, errorString;
        DataSet dsMindHistory = new DataSet();
        if (!WFAdapter.GetMindHistory(WFHP, out outXml, out errorString))
        {
            WriteLog(errorString);
            return;
        }
        if (string.IsNullOrEmpty(outXml))
        {
            return;
        }
        dsMindHistory = DSXmlConvertor.GetDSFromXml(outXml);
        // Rows whose 意见内容 is '未处理' are skipped, and the rest are sorted by 内部流程序号 ascending. With
        // sequence numbers 1, 2, 3 where row 3 is unhandled, row 2's text is taken.
        DataRow[] dr = dsMindHistory.Tables[0].Select("意见内容<>'未处理'", "内部流程序号");
        if (dr.Length > 0)
        {
            ValueHidd.Value = dr[dr.Length - 1]["意见内容"].ToString();
        }
    }

    private void SubmitAppResult()
    {
        // Only the exact type "自由工作流" goes the free way. Every other type value, including an
        // empty one, is handled as a fixed workflow.
        if (HidWorkFlowType.Value == "自由工作流")
        {
            ExecFreeWorkFlow();
        }
        else
        {
            ExecFixWorkFlow(false);
        }
    }

    /// <summary>
    /// True when the assistance service returns no rows for this document and user. An adapter
    /// failure throws with its message, and the calling click handler logs it. The lookup uses the
    /// WFHP field.
    /// </summary>
    bool isAllAssistCompleted(WorkFlowHandleParameter wfhp)
    {
        string strAssistanceData = null;
        string errMsg;
        if (WFAdapter.GetAssistanceData(WFHP.GNID, WFHP.PKInfo, WFHP.UserID, out strAssistanceData, out errMsg))
        {
            DataSet assistanceData = new DataSet();
            assistanceData.LoadFromXML(strAssistanceData);
            if (assistanceData.Tables.Count > 0 && assistanceData.Tables[0].Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            throw new Exception(errMsg);
        }

    }

    /// <summary>
    /// The temp flag is passed straight to ExecuteWorkFlowNode. The submit button passes false, and
    /// submit-and-stop passes true.
    /// </summary>
    private void ExecFixWorkFlow(bool temp)
    {
        string result = string.Empty;
        string appEmployee = string.Empty;
        string errorString = string.Empty;
        string postName = string.Empty;               
        int applimit = 0;

        // An empty limit box gives 0, and any other text is converted with EMTo<int>.
        if (!string.IsNullOrEmpty(txtModifyLimit.Value.ToString()))
        {
            applimit = txtModifyLimit.Value.EMTo<int>();
        }

        // Pending assistance blocks the submit: only an alert is registered, and nothing is sent
        // to the workflow service.
        if (!isAllAssistCompleted(WFHP))
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), string.Format(jsAlertTemplate, warn_ExistNotCompletedAssitance), true);
            return;           
        }

        // Sends the fixed result key, the opinion from ValueHidd, the selected label, the uploaded
        // file GUID and name, and the limit. It requires a selected item, because SelectedIndex is
        // used as an index.
        if (WFAdapter.ExecuteWorkFlowNode(DplAppResult.Value, ValueHidd.Value, DplAppResult.Items[DplAppResult.SelectedIndex].Text, txtFileGUID.Value, txtFileName.Value,
            applimit, temp, WFHP, out result, out postName, out appEmployee, out errorString))
        {
            // Context.Items is a Hashtable, and Add throws on a duplicate key, so ExecFlag may be
            // added only once per request.
            Context.Items.Add("ExecFlag", true);
            // "已处理" means a next approver must be chosen when appEmployee is not empty. "修改挂起" and
            // "完成" end with a message. Any other result only leaves ExecFlag set.
            if (result == "已处理")
            {
                if (!string.IsNullOrEmpty(appEmployee))
                {
                    // The candidate list goes into application-wide state under a fresh GUID, and
                    // only that key is sent to the browser in HidKeyName. The entry is not removed
                    // here.
                    Guid key = Guid.NewGuid();
                    string keyName = key.ToString();
                    Application.Set(keyName, appEmployee);
                    HidBolChoose.Value = true.ToString().ToLower();                   
                    HidKeyName.Value = keyName;

                    if (AutoSubmitValue == "1")
                    {
                        ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "ShowChooseEmployee1('" + keyName + "','" + HttpUtility.JavaScriptStringEncode(WFHP.PrincipalID) + "','" + HttpUtility.JavaScriptStringEncode(appEmployee) + "');", true);
                    }
                    else
                    {
                        // appEmployee must be valid XML here, since LoadXml throws otherwise. The
                        // IsPositionApp or 是否同步节点 flags select the chooser that also receives the
                        // list. Without them, only the key and principal are passed.
                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(appEmployee);
                        bool isPositonApp = XmlOperator.GetInnerText(xml, "IsPositionApp").EMTo<bool>();
                        if (isPositonApp || XmlOperator.GetInnerText(xml, "是否同步节点").EMTo<bool>())
                        {
                            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "ShowChooseEmployee1('" + keyName + "','" + HttpUtility.JavaScriptStringEncode(WFHP.PrincipalID) + "','" + HttpUtility.JavaScriptStringEncode(appEmployee) + "');", true);
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "ShowChooseEmployee0('" + keyName + "','" + HttpUtility.JavaScriptStringEncode(WFHP.PrincipalID) + "');", true);
                        }
                    }
                }
                else
                {
                    // With no candidates, the step is reported as finished.
                    string endRemindInfo = "执行完毕";
                    GetContidionPageUrl(Context, endRemindInfo);
                }

            }
            else if (result == "修改挂起")
            {
                GetContidionPageUrl(Context, "执行完毕");
            }
            else if (result == "完成")
            {
                string reset = "执行完毕";
                // Stores postName for whatever GetContidionPageUrl uses from the context.
                Context.Items.Add("appResult", postName);
                GetContidionPageUrl(Context, reset);
            }
        }
        else
        {
            Context.Items.Add("ExecFlag", false);
            GetContidionPageUrl(Context, errorString);
        }

    }

    /// <summary>
    /// Hands the context and message to ContidionSoaWorkFlow.ExectueContidionSOA. Every result path
    /// on this page ends in this call, unless it transfers or registers a script instead.
    /// </summary>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow contidion = new ContidionSoaWorkFlow();
        contidion.ExectueContidionSOA(context, alertMsg);
    }

    /// <summary>
    /// Same guards as ExecFixWorkFlow, with three differences: the limit goes through
    /// Convert.ToInt32, temp is always false, and the outcome is routed differently.
    /// </summary>
    private void ExecFreeWorkFlow()
    {
        string result = string.Empty;
        string appEmployee = string.Empty;
        string errorString = string.Empty;
        string postName = string.Empty;
        int applimit = 0;

        if (!string.IsNullOrEmpty(txtModifyLimit.Value.ToString()))
        {
            applimit = Convert.ToInt32(txtModifyLimit.Value);
        }

        if (!isAllAssistCompleted(WFHP))
        {
            ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), string.Format(jsAlertTemplate, warn_ExistNotCompletedAssitance), true);
            return;           
        }

        if (WFAdapter.ExecuteWorkFlowNode(DplAppResult.Value, ValueHidd.Value, DplAppResult.Items[DplAppResult.SelectedIndex].Text, txtFileGUID.Value, txtFileName.Value,
            applimit, false, WFHP, out result, out postName, out appEmployee, out errorString))
        {
            Context.Items.Add("ExecFlag", true);
            if (result == "已处理")
            {
                // IsMoot=1 is used only when InitPage marked this as a non-collateral moot step,
                // and 0 otherwise.
                string resultType = "0";
                if (HidAppType.Value == "会签")
                {
                    resultType = "1";
                }

                // Context.Items survives Server.Transfer because the same HttpContext is used, so
                // ExecFlag reaches FreeWorkFlowTrans.aspx. Code after Transfer does not run.
                Server.Transfer("FreeWorkFlowTrans.aspx?IsMoot=" + resultType);
            }
            else
            {
                // Unlike the fixed path, postName goes out as a response header named appResult
                // and not into Context.Items.
                Context.Response.AppendHeader("appResult", postName);
                GetContidionPageUrl(Context, "执行完毕");
            }
        }
        else
        {
            Context.Items.Add("ExecFlag", false);
            GetContidionPageUrl(Context, errorString);
        }
    }

    /// <summary>
    /// Called after the chooser posts its selection back in HidEmpInfo. It creates the next node
    /// with comma-joined employee and post ids, then reports either the chosen names or the error.
    /// </summary>
    private void ChooseWfEmp()
    {
        string errorString = string.Empty;
        string empIDList = string.Empty;
        string empNameList = string.Empty;
        string empPostList = string.Empty;
        string empPostNameList = string.Empty;
        bool tempIsPostion = false;

        GetAppUserList(HidEmpInfo.Value, out empIDList, out empNameList, out empPostList, out empPostNameList, out tempIsPostion);

        if (WFAdapter.CreateWorkFlowNode(WFHP, empIDList, empPostList, out errorString))
        {
            string remindInfo = "执行完毕";
            if (!tempIsPostion)
            {
                // For example, "执行完毕" + HidAppPerson + "Zhang,Li" + ".". The names come joined
                // with commas from GetAppUserList.
                remindInfo = remindInfo + HidAppPerson.Value + empNameList + ".";
            }
            else
            {
                // When approving by position, only the first post name is shown, even if several
                // were chosen.
                remindInfo = remindInfo + HidAppPost.Value + empPostNameList.Split(',')[0] + ".";
            }
            GetContidionPageUrl(Context, remindInfo);
        }
        else
        {
            GetContidionPageUrl(Context, errorString);
        }
    }

    /// <summary>
    /// Expects XML under Root with an optional IsPositionApp flag. The flag is read and removed, so
    /// the remaining rows convert to a table with 姓名, 岗位名称, 员工编号 and 岗位编号 columns.
    /// </summary>
    private void GetAppUserList(string userXml, out string empIDList, out string empNameList, out string empPostList, out string empPostNameList, out bool tempIsPostion)
    {
        empNameList = string.Empty;
        empPostNameList = string.Empty;
        empIDList = string.Empty;
        empPostList = string.Empty;

        XmlDocument userDoc = new XmlDocument();
        userDoc.LoadXml(userXml);
        XmlNode isPostion = userDoc.SelectSingleNode("Root/IsPositionApp");
        tempIsPostion = false;
        if (isPostion != null)
        {
            tempIsPostion = Convert.ToBoolean(isPostion.InnerText);
            // The flag node must go before the conversion, or it would be part of the XML passed
            // to GetDSFromXml.
            userDoc.FirstChild.RemoveChild(isPostion);
        }
        if (!string.IsNullOrEmpty(userDoc.InnerXml))
        {
            // Each row appends a value plus a comma to all four lists, so two rows A and B give
            // "A,B," before trimming. With no rows, the lists stay empty.
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(userDoc.InnerXml).Tables[0].Rows)
            {
                empNameList = empNameList + dr["姓名"].ToString() + ",";
                empPostNameList = empPostNameList + dr["岗位名称"].ToString() + ",";
                empIDList = empIDList + dr["员工编号"].ToString() + ",";
                empPostList = empPostList + dr["岗位编号"].ToString() + ",";
            }
        }
        // TrimEnd only strips the trailing separators left by the loop above.
        empNameList = empNameList.TrimEnd(',');
        empPostNameList = empPostNameList.TrimEnd(',');
        empIDList = empIDList.TrimEnd(',');
        empPostList = empPostList.TrimEnd(',');
    }

    /// <summary>
    /// Setup errors are caught and only their message is logged, so the page still renders with
    /// whatever was already set.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            InitPage();
            CreateSignBtn();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    /// <summary>
    /// InsertNode.aspx receives the insert position through the query string, and the current
    /// Context travels with the transfer.
    /// </summary>
    protected void InsertNodePre_Click(object sender, EventArgs e)
    {
        Server.Transfer("InsertNode.aspx?InsertPos=Pre");
    }

    protected void InsertNodePAft_Click(object sender, EventArgs e)
    {
        Server.Transfer("InsertNode.aspx?InsertPos=Aft");
    }

    protected void btnChooseEmp_ServerClick(object sender, EventArgs e)
    {
        try
        {
            ChooseWfEmp();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    /// <summary>
    /// On success, the message shown is the translated HidExecAlert text that InitTranslate stored
    /// on the first request. Otherwise the service error is shown.
    /// </summary>
    protected void btnRefuseApp_Click(object sender, EventArgs e)
    {
        string errMsg = string.Empty;
        try
        {
            if (WFAdapter.RefuseApprove(WFHP, out errMsg))
            {
                GetContidionPageUrl(Context, HidExecAlert.Value);
            }
            else
            {
                GetContidionPageUrl(Context, errMsg);
            }
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void BtnSubmitAppResult_Click(object sender, EventArgs e)
    {
        try
        {
            SubmitAppResult();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    /// <summary>
    /// Runs the fixed-workflow path with temp set to true, whatever the workflow type.
    /// </summary>
    protected void btnSubmitAndStop_Click(object sender, EventArgs e)
    {
        try
        {
            ExecFixWorkFlow(true);
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void SubmitMindpEmp_Click(object sender, EventArgs e)
    {

    }

    protected void ChoseWorkFlow_Click(object sender, EventArgs e)
    {
        try
        {
            Server.Transfer("ChooseGDWorkFlow.aspx");
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    /// <summary>
    /// After sending, the recipient id and name boxes are cleared, while the remind text is kept.
    /// </summary>
    protected void btnCommitRemind_Click(object sender, EventArgs e)
    {
        try
        {
            WFAdapter.SendRemind(WFHP, txtRemindID.Value, txtRemindContext.Value);
            txtRemindID.Value = "";
            txtRemindName.Value = "";
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    /// <summary>
    /// Shows the remind button only when the module row's 允许审批人给他人发提醒 is true. A DBNull value hides
    /// it, a failed call leaves the markup default, and an empty result table makes Rows[0] throw.
    /// </summary>
    public void GetSysmodulist()
    {
        string sysModuleProperity = "";
        string errorString = "";
        if (new WFAccessROServer().GetCommonModel().GetSysModuleById(WFHP.GNID, out sysModuleProperity, out errorString))
        {
          DataSet ds = DSXmlConvertor.GetDSFromXml(sysModuleProperity);
          object feild = ds.Tables[0].Rows[0]["允许审批人给他人发提醒"];
          btnRemind.Visible = false;
          if (feild != DBNull.Value)
          {
            bool allowRemind = Convert.ToBoolean(feild);
            if (allowRemind)
            {
              btnRemind.Visible = true;
            }
          }
        }
    }

  /// <summary>
  /// Submits with AheadFinishWF and temp set to true. Unlike the other submit paths, it has no
  /// pending-assistance check and no exception handler.
  /// </summary>
  protected void BtnSumbitAndFinalWF_click(object sender, EventArgs e)
  {
    string result = string.Empty;
    string appEmployee = string.Empty;
    string errorString = string.Empty;
    string postName = string.Empty;
    WFHP.AheadFinishWF = true;
    int applimit = 0;

    if (!string.IsNullOrEmpty(txtModifyLimit.Value.ToString()))
    {
      applimit = Convert.ToInt32(txtModifyLimit.Value);
    }

    if (WFAdapter.ExecuteWorkFlowNode(DplAppResult.Value, ValueHidd.Value, DplAppResult.Items[DplAppResult.SelectedIndex].Text, txtFileGUID.Value, txtFileName.Value,
        applimit, true, WFHP, out result, out postName, out appEmployee, out errorString))
    {
      Context.Items.Add("ExecFlag", true);
      GetContidionPageUrl(Context, "终审同意！");
    }
    else
    {
      Context.Items.Add("ExecFlag", false);
      GetContidionPageUrl(Context, errorString);
    }
  }

  protected void btnSubmitFreeWF_Click(object sender, EventArgs e)
  {
    string result = string.Empty;
    string appEmployee = string.Empty;
    string errorString = string.Empty;
    string postName = string.Empty;
    int applimit = 0;

    if (!string.IsNullOrEmpty(txtModifyLimit.Value.ToString()))
    {
      applimit = Convert.ToInt32(txtModifyLimit.Value);
    }

    //--将流程模式变为自由流
    WorkFlowAssistantBLL bllWFA = new WorkFlowAssistantBLL();
    // The document is switched to a free workflow before the node is executed. If
    // ExecuteWorkFlowNode then fails, this handler does not undo the switch.
    bllWFA.ModifyAppWFType(WFHP.GNID, WFHP.PKInfo, "自由工作流");

    if (WFAdapter.ExecuteWorkFlowNode(DplAppResult.Value, ValueHidd.Value, DplAppResult.Items[DplAppResult.SelectedIndex].Text, txtFileGUID.Value, txtFileName.Value,
        applimit, true, WFHP, out result, out postName, out appEmployee, out errorString))
    {
      Context.Items.Add("ExecFlag", true);
      // Same routing as the fixed path, except that "已处理" goes straight to the free-workflow page
      // as a non-moot step.
      if (result == "已处理")
      {
        Server.Transfer("FreeWorkFlowTrans.aspx?IsMoot=0");
      }
      else if (result == "修改挂起")
        {
            GetContidionPageUrl(Context, "执行完毕");
        }
        else if (result == "完成")
        {
            string reset = "执行完毕";
            Context.Items.Add("appResult", postName);
            GetContidionPageUrl(Context, reset);
        }
    }
    else
    {
      Context.Items.Add("ExecFlag", false);
      GetContidionPageUrl(Context, errorString);
    }
  }

    /// <summary>
    /// 创建工作流图片
    /// </summary>
    private void CreateWFImage(string sourceID, int gnID)
    {
        // Fetches the approval records and node templates as two XML documents. The diagram is
        // only added when both yield a table, while the workflow name is set whenever the call
        // succeeds.
        string nodeXml = "";
        string gnName = "";
        string nodeTemplateXml = "";
        if (WFAdapter.GetWFRunImage(gnID, sourceID, out gnName, out nodeXml, out nodeTemplateXml, out errMsg))
        {
            var dsAppRec = DSXmlConvertor.GetDSFromXml(nodeXml);
            var dsNodeTpl = DSXmlConvertor.GetDSFromXml(nodeTemplateXml);
            if (dsAppRec.Tables.Count > 0 && dsNodeTpl.Tables.Count > 0)
            {
                List<ApproveRecord> list_AppRecords = dsAppRec.Tables[0].EMToDataModelList<ApproveRecord>();
                List<WorkFlowNodeTemplate> list_WFNodeTpls = dsNodeTpl.Tables[0].EMToDataModelList<WorkFlowNodeTemplate>();
                divMain.Controls.Add(createWFImageTable(list_AppRecords, list_WFNodeTpls));
            }
            spanWFName.InnerText = gnName;
        }
    }

    /// <summary>
    /// Builds one sign button per configuration row that has a non-empty name in the chosen
    /// language column. With lang fixed to "Chinese", that column is BtnChineseName. Each button
    /// calls parent.cmd_SignWord with the row's SignField and SaveNameField.
    /// </summary>
    private void CreateSignBtn()
    {
        OfficeSignOp signOp = new OfficeSignOp();
        DataSet btnSignConfig = signOp.GetSignBtnConfig(WFHP.UserID, WFHP.GNID);
        if (!DataSetUtil.IsNullOrEmpty(btnSignConfig) && !DataSetUtil.IsEmptyRows(btnSignConfig))
        {
            string lang = "Chinese";

            string btnNameField = "BtnChineseName";//默认前台浏览简体
            if (lang == "FanTi")
            {
                btnNameField = "BtnFanTiName";
            }
            else if (lang == "English")
            {
                btnNameField = " BtnEnglishName";
            }
            StringBuilder btnBuilder = new StringBuilder();
            for (int i = 0; i < btnSignConfig.Tables[0].Rows.Count; i++)
            {
                DataRow dataRow = btnSignConfig.Tables[0].Rows[i];
                if (dataRow[btnNameField].ToString().Length >0)
                {
                    // The arguments are JavaScript-encoded for the string literal and then
                    // attribute-encoded for the onclick attribute, and the caption is
                    // HTML-encoded. A fresh GUID keeps each id distinct.
                    btnBuilder.Append("<button id='cmd_" + Guid.NewGuid() + "'style='height:28px;' class=\"WFInlineBtn\"  name='btnSign' onclick=\"parent.cmd_SignWord('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dataRow["SignField"].ToString())) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dataRow["SaveNameField"].ToString())) + "')\" >" +
                                   HttpUtility.HtmlEncode(dataRow[btnNameField].ToString()) + "</button>");
                }
            }
            div_signBtnList.InnerHtml = btnBuilder.ToString();
        }
    }

    #region 图片工作流图形展示

    /// <summary>
    /// Spacer cell, 40 wide, holding the arrow image placed between diagram nodes.
    /// </summary>
    HtmlTableCell getArrowTD()
    {
        return new HtmlTableCell()
        {
            Width = "40",
            InnerHtml = "<img src='../images/arrow.gif'/>",
        };
    }


    /// <summary>
    /// Builds one diagram cell from the WFRunningThumbTpl markup for an approval record, and
    /// returns null for any other submit aim. The status is Doing while the result is "未处理" and
    /// Done otherwise. An empty node name is shown as "自由工作流".
    /// </summary>
    public HtmlTableCell getApproveFlowHImage(ApproveRecord appRec, string nodeName)
    {
        if (appRec.SubmitPurpose != "审批")
            return null;

        var tdCell = new HtmlTableCell();
        string nodeTpl = WFRunningThumbTpl.InnerHtml;
        string appState = appRec.FlowStepState;
        string wfNodeName = string.IsNullOrEmpty(nodeName) ? "自由工作流" : nodeName;
        StringBuilder htmlEditor = new StringBuilder();

        if (appRec.AppResult == "未处理")
        {
            nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "Doing");
        }
        else
        {
            nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "Done");
        }

        // These lines form the hover title, with each value HTML-encoded and lines split by <br>.
        htmlEditor.Append("节点名称：" + HttpUtility.HtmlEncode(wfNodeName) + "<br>");
        htmlEditor.Append("审批人：" + HttpUtility.HtmlEncode(appRec.ApproverName) + "<br>");
        htmlEditor.Append("部 门：" + HttpUtility.HtmlEncode(appRec.ApproveDepartment) + "<br>");
        htmlEditor.Append("审批结果：" + HttpUtility.HtmlEncode(appRec.AppResult) + "<hr>");

        if (appState == "废弃")
        {
            nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "Done");
        }

        // String.Replace swaps every occurrence, so the first replacement of each placeholder
        // fills all of its places in the template.
        nodeTpl = nodeTpl.Replace("{@NodeTplNodeType}", "divNode");
        nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", htmlEditor.ToString());
        // The visible name goes through EMCutOverflowEnd with 20 and "..." before encoding.
        nodeTpl = nodeTpl.Replace("{@NodeTplNodeName}", HttpUtility.HtmlEncode(wfNodeName.EMCutOverflowEnd(20, "...")));
        nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", HttpUtility.HtmlEncode(wfNodeName));

        tdCell.InnerHtml = nodeTpl;

        return tdCell;
    }

    /// <summary>
    /// Moot counterpart of getApproveFlowHImage. It lists every record in one combined title and
    /// uses the divMootNode style with a limit of 10 for the visible name. It returns null for a
    /// null or empty list, or when the first record is not "会签".
    /// </summary>
    public HtmlTableCell getMootFlowHImage(List<ApproveRecord> list_appRecs, string nodeName)
    {
        if (list_appRecs == null || list_appRecs.Count == 0 || list_appRecs[0].SubmitPurpose != "会签")
            return null;

        var tdCell = new HtmlTableCell();
        string nodeTpl = WFRunningThumbTpl.InnerHtml;
        string wfNodeName = string.IsNullOrEmpty(nodeName) ? "自由工作流" : nodeName;
        StringBuilder htmlEditor = new StringBuilder();

        bool isAllAppCompleted = true;
        foreach (var appRec in list_appRecs)
        {
            htmlEditor.Append("节点名称：" + HttpUtility.HtmlEncode(wfNodeName) + "<br>");
            htmlEditor.Append("会签人：" + HttpUtility.HtmlEncode(appRec.ApproverName) + "<br>");
            htmlEditor.Append("部 门：" + HttpUtility.HtmlEncode(appRec.ApproveDepartment) + "<br>");
            htmlEditor.Append("会签结果：" + HttpUtility.HtmlEncode(appRec.AppResult) + "<hr>");

            if (appRec.AppResult == "未处理")
            {
                isAllAppCompleted = false;
            }
        }
        // Done when no record is "未处理", or when the first record's step state is "废弃". Otherwise
        // Doing.
        if (isAllAppCompleted || (list_appRecs[0].FlowStepState == "废弃"))
        {
            nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "Done");
        }
        else
        {
            nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "Doing");
        }

        nodeTpl = nodeTpl.Replace("{@NodeTplNodeType}", "divMootNode");
        nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", htmlEditor.ToString());
        nodeTpl = nodeTpl.Replace("{@NodeTplNodeName}", HttpUtility.HtmlEncode(wfNodeName.EMCutOverflowEnd(10, "...")));
        nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", HttpUtility.HtmlEncode(wfNodeName));

        tdCell.InnerHtml = nodeTpl;

        return tdCell;
    }

    HtmlTable createWFImageTable(List<ApproveRecord> list_AppRecords, List<WorkFlowNodeTemplate> list_WFNodeTpls)
    {
        HtmlTable restbl = new HtmlTable();
        restbl.Attributes.Add("class", "StepTable");

        /*1.获取统计信息*/
        int maxCreatedFlowID = list_AppRecords.Count == 0 ? 0 : list_AppRecords.Max(apprec => apprec.FlowNodeID);
        // maxCreatedFlowID, the highest node id with a record or 0 when there are none, splits
        // reached nodes from not-yet-reached ones. Records are consumed in CurrentFlowNum order as
        // the templates are drawn.
        var list_AppSorted = list_AppRecords.OrderBy(ar => ar.CurrentFlowNum).ToList();
        var processedFlowTemplateIDs = new Dictionary<int, bool>();
        var addedWFNodeTpls = list_WFNodeTpls;

        var possibleExistNodeTemplates = new List<WorkFlowNodeTemplate>();

        // Collects one template per matching record, so a node with two records is listed twice
        // and gets a cell for each record.
        foreach (var appRec in list_AppSorted)
        {
            addedWFNodeTpls = list_WFNodeTpls.Where(wfnodetpl => wfnodetpl.WorkFlowNodeID == appRec.FlowNodeID).ToList();
            foreach (var wfNodeTemplate in addedWFNodeTpls)
            {
                possibleExistNodeTemplates.Add(wfNodeTemplate);
            }
        }
        // With at least two templates, positions 0 and last are dropped, along with templates that
        // already matched records. Matched start or end nodes come back through the list collected
        // above. This mutates the list passed in.
        if (list_WFNodeTpls.Count >= 2)
        {
            list_WFNodeTpls.RemoveAt(0);//移除开始节点
            list_WFNodeTpls.RemoveAt(list_WFNodeTpls.Count - 1);//移除结束节点
            foreach (var wfTemplateExists in possibleExistNodeTemplates)
            {
                list_WFNodeTpls.Remove(wfTemplateExists);
            }
        }

        // Example: templates 1 to 5 with records at 2 and 3 gives [2, 3] plus the remaining [4],
        // sorted by id to [2, 3, 4].
        foreach (var wfTemplateRemain in list_WFNodeTpls)
        {
            possibleExistNodeTemplates.Add(wfTemplateRemain);
        }

        list_WFNodeTpls = possibleExistNodeTemplates.OrderBy(tmpwfTpl => tmpwfTpl.WorkFlowNodeID).ToList();
        /*3.输出表格*/
        int totalNodes = list_WFNodeTpls.Count;
        int beginIndex = 0;
        // Four nodes per row, with rows numbered 0 to totalNodes / 4. Six nodes give row 0
        // (indices 0–3) and row 1 (4–5). Eight nodes give a third pass with no nodes.
        int totalRows = 4;//一行显示的节点数量。
        for (int lineIndex = 0; lineIndex <= totalNodes / totalRows; lineIndex++)
        {
            var tempWFNodeTpls = new List<WorkFlowNodeTemplate>();
            // beginIndex equals lineIndex on every pass, so each row takes the indices from
            // lineIndex * 4 up to lineIndex * 4 + 3.
            for (int index = beginIndex * totalRows; index < (lineIndex + 1) * totalRows; index++)
            {
                if (index < list_WFNodeTpls.Count)
                    tempWFNodeTpls.Add(list_WFNodeTpls[index]);
            }
            var tableRow = new HtmlTableRow();
            foreach (var wfNodeTemplate in tempWFNodeTpls)
            {
                HtmlTableCell currTd = null;
                // Takes the earliest remaining record for this node and removes it, so a repeated
                // template takes the next record. isHasAppHistory is true when other records still
                // follow it.
                var queriedAppRec = list_AppSorted.Where(ar => ar.FlowNodeID == wfNodeTemplate.WorkFlowNodeID).ToList();
                bool isHasAppHistory = false;//当前节点是否完成及后面是否包含未审批节点
                ApproveRecord appRec = new ApproveRecord();

                if (queriedAppRec.Count > 0)
                {
                    appRec = queriedAppRec[0];
                    if (appRec != list_AppSorted.Last())
                    {
                        isHasAppHistory = true;
                    }
                    list_AppSorted.Remove(appRec);
                }

                // Templates without a name produce no cell and no arrow.
                if (wfNodeTemplate.NodeName != null && wfNodeTemplate.NodeName.Length > 0)
                {
                    // An approval record gets its own cell. Anything else goes to the moot branch,
                    // which is built once per MootGroupNum from that group's first record alone.
                    // getMootFlowHImage returns null unless that record is "会签".
                    if (appRec.SubmitPurpose == "审批")
                    {
                        currTd = getApproveFlowHImage(appRec, wfNodeTemplate.NodeName);
                    }
                    else if (!processedFlowTemplateIDs.ContainsKey(appRec.MootGroupNum))//会签实例创建比审批快，所以，在已处理会签列表中当前的会签组没有被处理的情况下生成会签节点
                    {
                        var tempApprecs = new List<ApproveRecord>();
                        tempApprecs.Add(appRec);
                        currTd = getMootFlowHImage(tempApprecs, wfNodeTemplate.NodeName);
                        processedFlowTemplateIDs.Add(appRec.MootGroupNum, true);
                    }

                    if (null != currTd)
                    {
                        tableRow.Controls.Add(currTd);

                        // An arrow follows the cell when more records remain, or when this row
                        // holds any unreached node that is neither a start nor an end node.
                        var etcSubmittedNodes = tempWFNodeTpls.Where(p => p.WorkFlowNodeID > maxCreatedFlowID);
                        if (isHasAppHistory || etcSubmittedNodes.Where(p => p.NodeType != "开始节点" && p.NodeType != "结束节点").OrderBy(p => p.WorkFlowNodeID).Count() > 0)
                        {
                            tableRow.Controls.Add(getArrowTD());
                        }
                    }
                }
            }

            // Unreached nodes in this row, meaning ids above maxCreatedFlowID excluding start and
            // end, are drawn as UnDo cells listing the approving posts. Arrows go between them,
            // but not after the last.
            var unfilledNodes = tempWFNodeTpls.Where(p => p.WorkFlowNodeID > maxCreatedFlowID).Where(p => p.NodeType != "开始节点" && p.NodeType != "结束节点").OrderBy(p => p.WorkFlowNodeID);
            foreach (var unfilledNode in unfilledNodes)
            {
                var newTd = new HtmlTableCell();
                string nodeTpl = WFRunningThumbTpl.InnerHtml;
                StringBuilder htmlEditor = new StringBuilder();
                htmlEditor.Append("节点名称：" + HttpUtility.HtmlEncode(unfilledNode.NodeName) + "<br>");
                htmlEditor.Append("审批岗位：" + HttpUtility.HtmlEncode(unfilledNode.AppPostNameList) + "<br>");
                htmlEditor.Append("审批结果：未处理<hr>");

                nodeTpl = nodeTpl.Replace("{@NodeTplStatus}", "UnDo");
                nodeTpl = nodeTpl.Replace("{@NodeTplNodeType}", "divNode");
                nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", htmlEditor.ToString());
                nodeTpl = nodeTpl.Replace("{@NodeTplNodeName}", HttpUtility.HtmlEncode(unfilledNode.NodeName.EMCutOverflowEnd(20, "...")));
                nodeTpl = nodeTpl.Replace("{@NodeTplHtmlTitle}", HttpUtility.HtmlEncode(unfilledNode.NodeName));

                newTd.InnerHtml = nodeTpl;

                tableRow.Controls.Add(newTd);

                if (unfilledNode != unfilledNodes.Last())
                {
                    tableRow.Controls.Add(new HtmlTableCell()
                    {
                        InnerHtml = "<img src='../images/arrow.gif'/>",
                        Width = "40"
                    });
                }
            }

            beginIndex++;
            // Adds an arrow leading to the next row when this row had unreached nodes, another row
            // follows, and the total is not a multiple of four. With six nodes, row 0 qualifies
            // because 1 ≤ 1 and 6 % 4 = 2.
            if ((unfilledNodes.Count() > 0) && (beginIndex <= totalNodes / totalRows) && (totalNodes % 4 != 0))
            {
                tableRow.Controls.Add(new HtmlTableCell()
                {
                    InnerHtml = "<img src='../images/arrow.gif'/>",
                    Width = "40"
                });
            }
            restbl.Controls.Add(tableRow);
        }
        return restbl;
    }

    #endregion

    /// <summary>
    /// translate the chinese of wfhistory header and other label to another language .
    /// </summary>
    private void InitTranslate()
    {
        // Loads the user's language entity from AppDomain data keyed by user id. Each following
        // GetEMLanguageRef call fills the label, and where a second ref is given, the tooltip, for
        // its numeric key.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(WFHP.UserID);
        GetEMLanguageRef(210, ref app);
        GetEMLanguageRef(211, ref moot);
        GetEMLanguageRef(318, ref acceptMootMind);
        GetEMLanguageRef(319, ref notAcceptMootMind);

        string applyAppChange = "申请审批变更";
        string applyAppChangeToolTips = "申请审批变更";
        GetEMLanguageRef(29, ref applyAppChange, ref applyAppChangeToolTips);
        // GetAbleUserStr is applied with 8 to the button captions, while the full text goes to the
        // title attribute.
        tdApplyAppChange.InnerText = GetAbleUserStr(applyAppChange, 8);
        tdApplyAppChange.Attributes["title"] = applyAppChangeToolTips;

        string approveHistory = "审签历史";
        string approveHistoryToolTips = "";
        GetEMLanguageRef(31, ref approveHistory, ref approveHistoryToolTips);
        tdApproveHistory.InnerText = GetAbleUserStr(approveHistory, 8) + "▼";
        tdApproveHistory.Attributes["title"] = approveHistoryToolTips;

        string seekOpinion = "征询意见";
        string seekOpinionToolTips = "";
        GetEMLanguageRef(64, ref seekOpinion, ref seekOpinionToolTips);
        tdSeekOpinion.InnerText = GetAbleUserStr(seekOpinion, 8);
        tdSeekOpinion.Attributes["title"] = seekOpinionToolTips;

        string sendRemind = "发送提醒";
        string sendRemindToolTips = "";
        GetEMLanguageRef(65, ref sendRemind, ref sendRemindToolTips);
        tdSendRemind.InnerText = GetAbleUserStr(sendRemind, 8);
        tdSendRemind.Attributes["title"] = sendRemindToolTips;

        string showMind = "查看意见";
        string showMindToolTips = "";
        GetEMLanguageRef(66, ref showMind, ref showMindToolTips);
        tdShowMind.InnerText = GetAbleUserStr(showMind, 8);
        tdShowMind.Attributes["title"] = showMindToolTips;

        string submitExpline = "提交说明";
        GetEMLanguageRef(50, ref submitExpline, ref submitExpline);
        tdSubmitExpline.InnerText = submitExpline + "：";

        GetEMLanguageRef(40, ref appMootResult, ref appMootResult);
        tdAppMootResult.InnerText = appMootResult + "：";

        string pleChoose = "请选择";
        GetEMLanguageRef(67, ref pleChoose, ref pleChoose);
        opSelect.Text = pleChoose;

        string chooseMind = "选择意见";
        string chooseMindToolTips = "";
        GetEMLanguageRef(68, ref chooseMind, ref chooseMindToolTips);
        btnChooseMind.Value = chooseMind;
        btnChooseMind.Attributes["title"] = chooseMindToolTips;

        string appRemind = "审签意见";
        GetEMLanguageRef(69, ref appRemind, ref appRemind);
        tdAppRemind.InnerText = appRemind + "：";

        string upAnnex = "";
        GetEMLanguageRef(70, ref upAnnex, ref upAnnex);
        tdUpAnnex.InnerText = upAnnex + "：";

        string upLoadFile = "";
        string upLoadFileToolTips = "";
        GetEMLanguageRef(80, ref upLoadFile, ref upLoadFileToolTips);
        btnUploadFile.Value = upLoadFile;
        btnUploadFile.Attributes["title"] = upLoadFileToolTips;
        btnOpinionUp.Value = upLoadFile;
        btnOpinionUp.Attributes["title"] = upLoadFileToolTips;

        string changeWF = "";
        string changeWFToolTips = "";
        GetEMLanguageRef(90, ref changeWF, ref changeWFToolTips);
        tdChangeWF.InnerText = GetAbleUserStr(changeWF, 8);
        tdChangeWF.Attributes["title"] = changeWFToolTips;

        string submit = "提交";
        GetEMLanguageRef(51, ref submit, ref submit);
        tdSubmit.InnerText = submit;
        tdOpintion.InnerText = submit;
        tdSubmitRemind.InnerText = submit;

        string close = "";
        GetEMLanguageRef(4, ref close, ref close);
        tdClose.InnerText = close;
        tdOpintionClose.InnerText = close;
        tdCloseRemind.InnerText = close;

        string wfName = "";
        GetEMLanguageRef(91, ref wfName, ref wfName);
        tdWFName.InnerText = wfName + "：";

        string treated = "";
        GetEMLanguageRef(92, ref treated, ref treated);
        tdTreated.InnerText = treated;

        string treatIng = "";
        GetEMLanguageRef(93, ref treatIng, ref treatIng);
        tdTreatIng.InnerText = treatIng;

        string unTreat = "";
        GetEMLanguageRef(94, ref unTreat, ref unTreat);
        tdUnTreat.InnerText = unTreat;

        string seekOpinionObj = "";
        GetEMLanguageRef(95, ref seekOpinionObj, ref seekOpinionObj);
        spanSeekOpinionObj.InnerText = seekOpinionObj;

        string opinionUserID = "";
        GetEMLanguageRef(96, ref opinionUserID, ref opinionUserID);
        tdOpinionUserID.InnerText = opinionUserID + "：";

        string opinionUserName = "";
        GetEMLanguageRef(97, ref opinionUserName, ref opinionUserName);
        tdOpinionUserName.InnerText = opinionUserName + "：";

        string opinionLimit = "";
        GetEMLanguageRef(98, ref opinionLimit, ref opinionLimit);
        tdOpinionLimit.InnerText = opinionLimit + "：";

        string timeUnit = "";
        GetEMLanguageRef(49, ref timeUnit, ref timeUnit);
        spanTime.InnerText = "(" + timeUnit + ")";

        string opinionAnex = "";
        GetEMLanguageRef(99, ref opinionAnex, ref opinionAnex);
        tdOpinionAnex.InnerText = opinionAnex + "：";

        string opinionExpline = "";
        GetEMLanguageRef(100, ref opinionExpline, ref opinionExpline);
        tdOpinionExpline.InnerText = opinionExpline + "：";

        string remindTitle = "";
        GetEMLanguageRef(101, ref remindTitle, ref remindTitle);
        spanRemind.InnerText = remindTitle;

        string remindUserID = "";
        GetEMLanguageRef(102, ref remindUserID, ref remindUserID);
        tdRemindUserID.InnerText = remindUserID + "：";

        string remindUserName = "";
        GetEMLanguageRef(103, ref remindUserName, ref remindUserName);
        tdRemindUserName.InnerText = remindUserName + "：";

        string remindContent = "";
        GetEMLanguageRef(104, ref remindContent, ref remindContent);
        tdRemindContent.InnerText = remindContent;

        string str106 = "";
        string str107 = "";
        string str108 = "";
        string str109 = "";
        string str110 = "";
        string str111 = "";
        string str112 = "";
        string str113 = "";
        string str114 = "";
        string str115 = "";
        string str116 = "";


        string appPersonText = string.Empty;
        GetEMLanguageRef(13, ref appPersonText, ref appPersonText);
        HidAppPerson.Value = appPersonText;

        string appPostText = string.Empty;
        GetEMLanguageRef(14, ref appPostText, ref appPostText);
        HidAppPost.Value = appPostText;

        string execAlertText = string.Empty;
        GetEMLanguageRef(105, ref execAlertText, ref execAlertText);
        HidExecAlert.Value = execAlertText;
        string resumeWFAlert = string.Empty;
        GetEMLanguageRef(15, ref resumeWFAlert, ref resumeWFAlert);
        hidResumeWFAlert.Value = resumeWFAlert;

        // The texts for keys 106 to 116 and 281 are collected and registered once as the script
        // block remind_Info1 for client-side messages.
        EMLanguageRemindInfo languageRemind = new EMLanguageRemindInfo();
        GetEMLanguageRef(106, ref str106, ref str106);
        GetEMLanguageRef(107, ref str107, ref str107);
        GetEMLanguageRef(108, ref str108, ref str108);
        GetEMLanguageRef(109, ref str109, ref str109);
        GetEMLanguageRef(110, ref str110, ref str110);
        GetEMLanguageRef(111, ref str111, ref str111);
        GetEMLanguageRef(112, ref str112, ref str112);
        GetEMLanguageRef(113, ref str113, ref str113);
        GetEMLanguageRef(114, ref str114, ref str114);
        GetEMLanguageRef(115, ref str115, ref str115);
        GetEMLanguageRef(116, ref str116, ref str116);

        string chooseMindEmp = "";
        GetEMLanguageRef(18, ref chooseMindEmp, ref chooseMindEmp);
        btnChooseMindEmp.Value = chooseMindEmp;

        string resumeWFRemind = "";
        GetEMLanguageRef(281, ref resumeWFRemind, ref resumeWFRemind);


        string submitFreeWF = "";
        GetEMLanguageRef(320, ref submitFreeWF);
        tdSubmitAndStop.InnerText = submitFreeWF;

        languageRemind.Add(106, str106);
        languageRemind.Add(107, str107);
        languageRemind.Add(108, str108);
        languageRemind.Add(109, str109);
        languageRemind.Add(110, str110);
        languageRemind.Add(111, str111);
        languageRemind.Add(112, str112);
        languageRemind.Add(113, str113);
        languageRemind.Add(114, str114);
        languageRemind.Add(115, str115);
        languageRemind.Add(116, str116);
        languageRemind.Add(281, resumeWFRemind);

        ClientScriptBlockRegister("remind_Info1", languageRemind.JsRemindInfo());

        GetEMLanguageRef(38, ref annex, ref annex);
        GetEMLanguageRef(39, ref download, ref download);
        GetEMLanguageRef(40, ref remind, ref remind);
        GetEMLanguageRef(41, ref appMootResult, ref appMootResult);
        GetEMLanguageRef(42, ref appMootName, ref appMootName);
        GetEMLanguageRef(43, ref submitTime, ref submitTime);
        GetEMLanguageRef(44, ref appMootTime, ref appMootTime);

        // These fill the result labels that TranslateAppValue and the drop-down use. They run only
        // on the first request, so on postbacks the fields keep their initial values.
        GetEMLanguageRef(293, ref agree);
        GetEMLanguageRef(294, ref disAgree);
        GetEMLanguageRef(295, ref modify);
        GetEMLanguageRef(94, ref Unhandled);

        GetEMLanguageRef(316, ref adviseEndContract);

        GetEMLanguageRef(322, ref lang_ElapsedWorkHours, ref lang_ElapsedWorkHours);
        GetEMLanguageRef(323, ref lang_OverflowWorkHours, ref lang_OverflowWorkHours);
    }
    /// <summary>
    /// Translated result labels. They are empty until InitTranslate runs, and InitPage reads them
    /// only after that call.
    /// </summary>
    private string agree = "" ;
    private string disAgree = "";
    private string modify = "";
    private string Unhandled = "";


    /// <summary>
    /// Submit-aim labels used by TranslateSubmitAim, and null until InitTranslate fills them.
    /// </summary>
    private string app;
    private string moot;

    /// <summary>
    /// Labels with Chinese initial values, which InitTranslate passes by ref for its lookup.
    /// </summary>
    private string annex = "附件";
    private string download = "点击下载附件";
    private string remind = "意见";
    private string appMootResult = "审签结果";
    private string appMootName = "审签人姓名";
    private string submitTime = "提交时间";
    private string appMootTime = "审签时间";

    /// <summary>
    /// Replaces the disagree text in non-collateral moot steps.
    /// </summary>
    private string adviseEndContract = "" ;

    /// <summary>
    /// Texts placed on drop-down items 1 and 2 for special nodes.
    /// </summary>
    private string acceptMootMind = "";
    private string notAcceptMootMind = "";

    /// <summary>
    /// Work-hour labels, passed by ref for keys 322 and 323 in InitTranslate.
    /// </summary>
    private string lang_ElapsedWorkHours = "耗费工时";
    private string lang_OverflowWorkHours = "超出工时";
}

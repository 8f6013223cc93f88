/*
 * Backs the page for adding a step to a workflow. On load it reads the workflow id, selected step
 * id, row type, user id and a height from the query string, fills a reference-field dropdown,
 * loads translated captions and reminder text, and proposes the new step number and insert
 * position. Every service call goes through one RoServer instance, whose results come back as XML
 * and are parsed into DataSets. The public string fields hold captions, and two public methods
 * turn service data into HTML table rows; GetSynFlowStep reads the workflowID and flowstepID that
 * Page_Load stores, so it depends on Page_Load having run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using MinoLix.Util.Xml;
using MinoLix.Translate;
using MinoLix.Language;


public partial class WorkFlow_WorkFlowConfig_AddFlowStep : EMSOABasePage
{

    /// <summary>
    /// Default caption texts for the page, left as they are unless InitTranslate's lookups replace
    /// them.
    /// </summary>
    public string FlowStepIDInfo = "流程步骤编号";
    public string WorkFlowIDInfo = "流程编号";
    public string ChekInfo = "审批方式";
    public string Sign = "会签";
    public string Check = "审批";
    public string insertBefore = "在选中节点后插入";
    public string insertAfter = "在选中节点前插入";
    public string NodeNameInfo = "节点名称";
    public string NodeClassInfo = "节点类型";
    public string CheckPostIDInfo = "审签岗位编号";
    public string CheckPostNameInfo = "审签岗位名称";
    public string SubmitByEmail = "提交时发送邮件";
    public string SubmitByMsg = "提交时发送短信";
    public string ReplyByEmail = "回复时发送邮件";
    public string ReplyByMsg = "回复时发送短信";
    public string InsertBeforeNode = "是否插入前置节点";
    public string InsertAfterNode = "是否插入后续节点";
    public string ExecuteCondition = "执行条件";
    public string InnerFlowStep = "内部流程步骤";
    public string SynNodeSetting = "同步节点设置";
    public string ParaCheck = "是否并行审批";
    public string NotifyPost = "知会岗位名称";
    public string seekOpnion = "是否可征询意见";
    public string Save_Title = "保存";
    public string close_Title = "退出";
    public string Save = "保存";
    public string close = "退出";

    public string quote = "";
    public string quote1 = "";
    public string strRemind = "提醒方式";
    public string AddFlowStep = "添加流程步骤";
    public string MiddleNode = "中间节点";
    public string NoConditionExec="无条件执行";
    public string ConditionNotAgree = "前置节点不同意时执行";
    public string InsertPostion = "选择插入位置";

    public string ISModifyAppUser = "允许审批人修改";
    public string AppLimit = "审批时限";
    public string ISPostionApp = "是否岗位审批";
    public string AppStage = "审批阶段";
    public string ISChangeWf = "允许更换流程";
    public string ISAppUserBalck = "允许审批人否决";
    public string ISUserPostion = "可供选择的岗位";
    public string ShowUserByPostion = "查看岗位员工";
    public string Choose = "选择";
    public string PostID = "岗位编号";
    public string PostName = "岗位名称";
    public string OK = "确定";
    public string Close="关闭";
    public string ChooseAlikeNode = "可供选择的同步节点";
    
    public string AllUserInfo = "所有员工信息";
    /// <summary>
    /// CSS height built in Page_Load from the height query value plus 100 pixels.
    /// </summary>
    public string height = "";

    /// <summary>
    /// A single service client per page instance, shared by Page_Load, CreateRefField and both
    /// table builders.
    /// </summary>
    private WFAccessROServer RoServer = new WFAccessROServer();
    /// <summary>
    /// Set from the query string in Page_Load; until then these are null and 0, which is what
    /// GetSynFlowStep would send if called earlier.
    /// </summary>
    private string workflowID;
    private int flowstepID;


    /// <summary>
    /// 初始化界面显示的文字，根据具体业务定义
    /// </summary>
    private void InitTranslate(string userID)
    {
        // The per-user language entity is read from AppDomain data keyed by userID and assigned
        // before any lookup below runs.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

        // Each call passes a numeric entry id with the field or fields to fill; most pass the same
        // field twice.
        GetEMLanguageRef(207, ref AddFlowStep, ref AddFlowStep);
        GetEMLanguageRef(208, ref FlowStepIDInfo, ref FlowStepIDInfo);
        GetEMLanguageRef(173, ref WorkFlowIDInfo, ref WorkFlowIDInfo);
        GetEMLanguageRef(209, ref ChekInfo, ref ChekInfo);
        GetEMLanguageRef(210, ref Check, ref Check);
        GetEMLanguageRef(211, ref Sign, ref Sign);
        GetEMLanguageRef(212, ref seekOpnion, ref seekOpnion);
        GetEMLanguageRef(213, ref ParaCheck, ref ParaCheck);
        GetEMLanguageRef(214, ref NodeClassInfo, ref NodeClassInfo);
        GetEMLanguageRef(215, ref MiddleNode, ref MiddleNode);
        GetEMLanguageRef(216, ref NodeNameInfo, ref NodeNameInfo);
        GetEMLanguageRef(217, ref CheckPostIDInfo, ref CheckPostIDInfo);
        GetEMLanguageRef(218, ref CheckPostNameInfo, ref CheckPostNameInfo);
        GetEMLanguageRef(219, ref NotifyPost, ref NotifyPost);
        GetEMLanguageRef(220, ref SynNodeSetting, ref SynNodeSetting);
        GetEMLanguageRef(221, ref ExecuteCondition, ref ExecuteCondition);

        GetEMLanguageRef(222, ref NoConditionExec, ref NoConditionExec);
        GetEMLanguageRef(223, ref ConditionNotAgree, ref ConditionNotAgree);

        // The option texts are set only after the two lookups above, so they show the translated
        // condition labels.
        opNoConditionExec.InnerText = NoConditionExec;
        opFirstNodeNotAgree.InnerText = ConditionNotAgree;

        GetEMLanguageRef(224, ref InsertPostion, ref InsertPostion);

        GetEMLanguageRef(225, ref insertBefore, ref insertBefore);
        GetEMLanguageRef(226, ref insertAfter, ref insertAfter);
        GetEMLanguageRef(227, ref ISModifyAppUser, ref ISModifyAppUser);
        GetEMLanguageRef(228, ref AppLimit, ref AppLimit);
        GetEMLanguageRef(229, ref ISPostionApp, ref ISPostionApp);
        GetEMLanguageRef(230, ref ISChangeWf, ref ISChangeWf);
        GetEMLanguageRef(231, ref ISAppUserBalck, ref ISAppUserBalck);
        // Save and close pass a separate title field as the second reference, so both the caption
        // and its title can be set.
        GetEMLanguageRef(187, ref Save, ref Save_Title);
        GetEMLanguageRef(4, ref close, ref close_Title);
        GetEMLanguageRef(232, ref ISUserPostion, ref ISUserPostion);
        GetEMLanguageRef(233, ref ShowUserByPostion, ref ShowUserByPostion);
        GetEMLanguageRef(18, ref Choose, ref Choose);
        GetEMLanguageRef(127, ref PostID, ref PostID);
        GetEMLanguageRef(190, ref PostName, ref PostName);
        GetEMLanguageRef(17, ref OK, ref OK);
        GetEMLanguageRef(4, ref Close, ref Close);
        GetEMLanguageRef(234, ref ChooseAlikeNode, ref ChooseAlikeNode);
        GetEMLanguageRef(235, ref AllUserInfo, ref AllUserInfo);

        GetEMLanguageRef(261, ref AppStage, ref AppStage);

        // These reminder texts exist only locally; they are collected below for client script
        // rather than kept as fields.
        string remindMsg = "请选择查看员工的岗位！";
        GetEMLanguageRef(236, ref remindMsg, ref remindMsg);

        string msg = "";
        GetEMLanguageRef(54, ref msg, ref msg);
        string msg1 = "";
        GetEMLanguageRef(237, ref msg1, ref msg1);
        string msg2 = "";
        GetEMLanguageRef(238, ref msg2, ref msg2);
        string msg5 = "";
        GetEMLanguageRef(206, ref msg5, ref msg5);
        string msg6 = "";
        GetEMLanguageRef(239, ref msg6, ref msg6);
        string msg7 = "";
        GetEMLanguageRef(240, ref msg7, ref msg7);


        // Each message is added under the same id used to look it up, then emitted as one script
        // block named remind_Info1.
        EMLanguageRemindInfo remind = new EMLanguageRemindInfo();
        remind.Add(236, remindMsg);
        remind.Add(54, msg);
        remind.Add(237, msg1);
        remind.Add(238, msg2);
        remind.Add(206, msg5);
        remind.Add(239, msg6);
        remind.Add(240, msg7);

        ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());
    }

    /// <summary>
    /// 触发Load事件
    /// </summary>
    /// <param name="sender">对象</param>
    /// <param name="e">参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);

        this.workflowID = Request.QueryString["workFlowID"];
        // A missing height parameter converts to 0 and gives "100px"; a non-numeric one makes
        // Convert.ToInt32 throw.
        int hei=Convert.ToInt32(Request.QueryString["height"])+100;
        height = hei + "px";
        CreateRefField(workflowID);
        string errorMsg = "";
        bool isCanSetFirstAppUser = false;
        // Only in the AnTaWorkFlow mode is the service asked whether the first approver can be
        // set; the hidden field then holds "True" or "False", and errorMsg is not read.
        if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
        {
            isCanSetFirstAppUser = RoServer.WorkFlowConService().CanSetFirstAppUser(workflowID,out errorMsg);
            HIdisFirstApp.Value = isCanSetFirstAppUser.ToString();
        }

        // A missing flowStepID converts to 0 and falls through to the general branch below.
        flowstepID = Convert.ToInt32(Request.QueryString["flowStepID"]);

        string RowType = Server.HtmlDecode(Request.QueryString["RowType"]);
        string userID = Request.QueryString["userID"];

        InitTranslate(userID);

        this.WFIDText.Value = workflowID;
        // For step 1 the new step gets id 2 and must go after it, so both position radios are
        // locked.
        if (flowstepID == 1)
        {
            this.FSIDText.Value = (flowstepID + 1).ToString();
            this.InAfterRadio.Checked = true;
            this.InAfterRadio.Disabled = true;
            this.InBeforeRadio.Disabled = true;

        }
        else if (RowType == "结束节点")
        {
            // For the end-node row type the new step takes the selected step's own id and is
            // forced to insert before it.
            this.FSIDText.Value = (flowstepID).ToString();
            this.InBeforeRadio.Checked = true;
            this.InBeforeRadio.Disabled = true;
            this.InAfterRadio.Disabled = true;
        }
        else
        {
            // Otherwise the new id is one past the selected step, e.g. selected step 3 gives 4;
            // only the after radio is disabled, so the before radio stays selectable.
            this.FSIDText.Value = (flowstepID + 1).ToString();
            this.InAfterRadio.Checked = true;
            this.InAfterRadio.Disabled = true;
        }

        // 当业务组件为暗涛时，显示 “允许更换流程”
        if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
        {
            // The AnTaRow section is shown only in this mode; otherwise it keeps whatever
            // visibility the markup gives it.
            AnTaRow.Visible = true;
        }

        // 业务主模式改变
        if (WorkFlowConditionCompile.WorkFlowCompile.GetWFConditionType() == WorkFlowConditionCompile.WorkFlowCompile.WFCompile.projectEditionWF)
        {
            // In project-edition mode the parallel-check caption is cleared and the parallel,
            // sync-node, free-workflow and Tr1 controls are hidden with display:none.
            ParaCheck = "";
            PSCheckbox.Style["display"] = "none";
            trAlikeNodeConfig.Style["display"] = "none";
            tdChangeFreeWF.Style["display"] = "none";
            Tr1.Style["display"] = "none";      //隐藏允许审批人修改及设定审批时限控件
        }
    }

    /// <summary>
    /// 获得节点的流程
    /// </summary>
    /// <returns>string</returns>
    public string GetSynFlowStep()
    {
        string error = "";
        StringBuilder strSynFlowStepIDList = new StringBuilder();
        string resultXML = "";
        // Asks for the sync steps of the current workflow and selected step; the error text is
        // ignored.
        bool success=RoServer.WorkFlowConService().GetSynFlowStepID(this.workflowID, this.flowstepID, out resultXML,out error);
        
        // On failure no rows are built and the method returns an empty string.
        if(success)
        {
            DataTable checkPostResult = DSXmlConvertor.GetDSFromXml(resultXML).Tables[0];
            foreach (DataRow dr in checkPostResult.Rows)
            {
                // Each row carries a radio sharing the name CRName, so one step can be picked,
                // followed by the step id, post id and post name, all HTML-encoded.
                strSynFlowStepIDList.Append("<tr onclick=\"showRadioSelRow1(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" name=\"CRName\" type=\"radio\" /></td>");
                strSynFlowStepIDList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["流程步骤编号"])) + "</td>");
                strSynFlowStepIDList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["审批岗位编号"])) + "</td>");
                strSynFlowStepIDList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["审批岗位名称"])) + "</td></tr>\n");
            }
        }
        
        // Rows are joined with newlines and returned without an enclosing table tag.
        return strSynFlowStepIDList.ToString();
    }
    /// <summary>
    /// Builds one checkbox row per post returned by RetrieveDepartmentInfo, or an empty string if
    /// that call fails; it does not depend on the page's workflow or step ids.
    /// </summary>
    public string FuncationPostDataToHtmlTable()
    {
        string error = "";
        StringBuilder strDataList = new StringBuilder();
        string resultXML = "";
        bool success = RoServer.WorkFlowConService().RetrieveDepartmentInfo(out resultXML,out error);
        if(success)
        {
            DataTable checkPostResult = DSXmlConvertor.GetDSFromXml(resultXML).Tables[0];
            foreach (DataRow dr in checkPostResult.Rows)
            {
                // The checkbox value is the HTML-encoded post id, so several posts can be ticked
                // and read back by id.
                strDataList.Append(string.Format("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" value=\"{0}\" name=\"CRName\" type=\"checkbox\"/></td>", HttpUtility.HtmlEncode(dr["岗位编号"].ToString())));
                strDataList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["岗位编号"])) + "</td>");
                strDataList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(Convert.ToString(dr["岗位名称"])) + "</td></tr>\n");
            }
        }

        return strDataList.ToString();
    }

    /// <summary>
    /// 创建行级权限字段引用选择列表
    /// </summary>
    /// <param name="wfID">流程编号</param>
    private void CreateRefField(string wfID)
    {
        string error = "";
        string resultXML = "";
        // The workflow record is fetched first to learn its function id; if this fails, the
        // dropdown is left untouched.
        bool success=RoServer.WorkFlowConService().ViewWorkFlow(wfID, out resultXML, out error);
        if (success)
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(resultXML);
            // Takes the function id from the first row of the first table, so the workflow result
            // must contain at least one row.
            success=RoServer.WorkFlowConService().GetDataSchemaFunID(Convert.ToInt32(ds.Tables[0].Rows[0]["功能编号"]), out resultXML, out error);
            // The list is reset to a single placeholder only after the workflow lookup succeeds,
            // even if the schema lookup then fails.
            this.selRefAppField.Items.Clear();
            this.selRefAppField.Items.Add(new ListItem("请选择", ""));
            if (success)
            {
                ds = DSXmlConvertor.GetDSFromXml(resultXML);
                foreach (DataColumn item in ds.Tables[0].Columns)
                {
                    // Only columns whose parsed type is string become options, with the column
                    // name used as both text and value.
                    if (item.DataType == typeof(string))
                    {
                        this.selRefAppField.Items.Add(new ListItem(item.ColumnName, item.ColumnName));
                    }
                }
            }
        }
    }
}

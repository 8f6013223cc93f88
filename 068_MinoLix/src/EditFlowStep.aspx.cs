/*
 * Edits one step of a workflow. Page_Load reads workFlowID, flowStepID, userID and height from the
 * query string, loads the language texts, fetches the step through ViewFlowStep and copies its
 * columns into inputs, checkboxes and selects. It has no IsPostBack check, so this runs on every
 * request. InitTranslate writes translated captions into the public string fields and registers a
 * reminder script. PostionDataToHtmlTable, GetSynFlowStep and FuncationPostDataToHtmlTable each
 * return HTML table rows for selection dialogs. They depend on workflowID, flowstepID and aCheck,
 * which Page_Load sets, so they are only meaningful after it has run.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using WorkFlowConditionCompile;
using MinoLix.Util.Xml;
using System.Web.UI.HtmlControls;
using MinoLix.Translate;
using MinoLix.Language;
using MinoLix.Javascript;

public partial class WorkFlow_WorkFlowConfig_EditFlowStep : EMSOABasePage
{
    /// <summary>
    /// One service wrapper is shared by every lookup in the page; each call goes through
    /// WorkFlowConService().
    /// </summary>
    WFAccessROServer RoServer = new WFAccessROServer();

    private string workflowID;
    private int flowstepID;

    public string FlowStepIDInfo = "流程步骤编号";
    public string WorkFlowIDInfo = "流程编号";
    public string ChekInfo = "审批方式:";
    public string Sign="会签";
    public string Check="审批";
    public string insertBefore = "插入后置节点";
    public string NodeNameInfo="节点名称";
    public string NodeClassInfo="节点类型";
    public string CheckPostIDInfo="审批岗位编号";
    public string CheckPostNameInfo="审批岗位名称";
    public string SubmitByEmail="提交时发送邮件";
    public string SubmitByMsg="提交时发送短信";
    public string ReplyByEmail="回复时发送邮件";
    public string ReplyByMsg="回复时发送短信";
    public string InsertBeforeNode = "是否插入前置节点";
    public string InsertAfterNode = "是否插入后续节点";
    public string ExecuteCondition = "执行条件";
    public string InnerFlowStep = "内部流程步骤";
    public string SynNodeSetting = "同步节点设置";
    public string ParaCheck = "是否并行审批";
    public string NotifyPost = "知会岗位编号";
    public string seekOpnion = "是否可征询意见";
    public string Save_Title = "保存";
    public string close_Title = "退出";
    public string Save = "保存";
    public string close = "退出";
    /// <summary>
    /// These public fields are not written by PostionDataToHtmlTable, whose local arrays of the
    /// same names hide them.
    /// </summary>
    public string quote = "";
    public string quote1 = "";
    /// <summary>
    /// Filled by the RetrieveUsePost call in Page_Load with the notify positions of this step.
    /// </summary>
    public string dataXmlPositionName = "";
    public string dataXmlPositionID = "";
    public string Height = "";
    public string strRemind = "提醒方式";
    public string SelectExeConditionValue = "";
    /// <summary>
    /// Holds the step's 审批方式 value and decides whether PostionDataToHtmlTable renders radio buttons
    /// or checkboxes.
    /// </summary>
    public string aCheck = "";
    public string EditFlowStep;
    public string MiddleNode = "";
    public string NoConditionExec = "无条件执行";
    public string ConditionNotAgree = "前置节点不同意时执行";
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
    public string Close = "关闭";
    public string ChooseAlikeNode = "可供选择的同步节点";
    public string AllUserInfo = "所有员工信息";

   
    /// <summary>
    /// 页面默认属性
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    /// <summary>
    /// ApplicationInstance属性
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #region 初始化语言包
    /// <summary>
    /// 初始化页面多语言信息
    /// </summary>
    /// <param name="userID">用户ID</param>
    private void InitTranslate(string userID)
    {
        // UserEntity is taken from AppDomain data stored under the userID query value. This is set
        // before any lookup in this method.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.EditFlowStep, ref EditFlowStep, ref EditFlowStep);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.FlowStepIDInfo, ref FlowStepIDInfo, ref FlowStepIDInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.WorkFlowIDInfo, ref WorkFlowIDInfo, ref WorkFlowIDInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ChekInfo, ref ChekInfo, ref ChekInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.Check, ref Check, ref Check);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.Sign, ref Sign, ref Sign);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.seekOpnion, ref seekOpnion, ref seekOpnion);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ParaCheck, ref ParaCheck, ref ParaCheck);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.NodeClassInfo, ref NodeClassInfo, ref NodeClassInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.MiddleNode, ref MiddleNode, ref MiddleNode);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.NodeNameInfo, ref NodeNameInfo, ref NodeNameInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.CheckPostIDInfo, ref CheckPostIDInfo, ref CheckPostIDInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.CheckPostNameInfo, ref CheckPostNameInfo, ref CheckPostNameInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.NotifyPost, ref NotifyPost, ref NotifyPost);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.SynNodeSetting, ref SynNodeSetting, ref SynNodeSetting);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ExecuteCondition, ref ExecuteCondition, ref ExecuteCondition);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.NoConditionExec, ref NoConditionExec, ref NoConditionExec);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ConditionNotAgree, ref ConditionNotAgree, ref ConditionNotAgree);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.insertBefore, ref insertBefore, ref insertBefore);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ISModifyAppUser, ref ISModifyAppUser, ref ISModifyAppUser);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.AppLimit, ref AppLimit, ref AppLimit);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ISPostionApp, ref ISPostionApp, ref ISPostionApp);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ISChangeWf, ref ISChangeWf, ref ISChangeWf);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ISAppUserBalck, ref ISAppUserBalck, ref ISAppUserBalck);
        // Save and Close are the only lookups here that fill a separate title field. Close is
        // looked up twice: once into close and close_Title, and once into Close.
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.Save, ref Save, ref Save_Title);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.Close, ref close, ref close_Title);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ISUserPostion, ref ISUserPostion, ref ISUserPostion);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ShowUserByPostion, ref ShowUserByPostion, ref ShowUserByPostion);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.Choose, ref Choose, ref Choose);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.PostID, ref PostID, ref PostID);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.PostName, ref PostName, ref PostName);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.OK, ref OK, ref OK);
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.Close, ref Close, ref Close);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.ChooseAlikeNode, ref ChooseAlikeNode, ref ChooseAlikeNode);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.AllUserInfo, ref AllUserInfo, ref AllUserInfo);
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.AppStage, ref AppStage, ref AppStage);


        string PositionIsNull = "请选择查看员工的岗位！";
        GetEMLanguageRef((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.PositionIsNull, ref PositionIsNull, ref PositionIsNull);

        // These six texts start empty. Whatever GetEMLanguageRef puts into them is sent to the
        // client.
        string choose_Iinfo = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processOne
            , ref choose_Iinfo, ref choose_Iinfo);
        string select_Info = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processTwo
            , ref select_Info, ref select_Info);
        string complete_Info = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processThree
            , ref complete_Info, ref complete_Info);
        string remind_Info = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processFour
            , ref remind_Info, ref remind_Info);
        string next_Info = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.nextName
            , ref next_Info, ref next_Info);
        string pre_info = "";
        GetEMLanguageRef((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.OnWorking
            , ref pre_info, ref pre_info);


        // 初始化多语言
        EMLanguageRemindInfo remind = new EMLanguageRemindInfo();
        remind.Add((int)EMTransferPageControlls.WorkflowTransferPageEMControllsValue.PositionIsNull, PositionIsNull);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processOne, choose_Iinfo);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processTwo, select_Info);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processThree, complete_Info);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.processFour, remind_Info);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.nextName, next_Info);
        remind.Add((int)EMTransferPageControlls.CommonTransferPageEMControllsValue.OnWorking, pre_info);


        // The key "remind_Info1" is used for the reminder block of this page.
        ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());
    }
    #endregion

    
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        workflowID = Request.QueryString["workFlowID"];
        // Convert.ToInt32 returns 0 for a missing query value, so a missing flowStepID gives step
        // 0.
        flowstepID = Convert.ToInt32(Request.QueryString["flowStepID"]);
        string userID = Request.QueryString["userID"];
        // The height gets 100 added. For example, height=400 gives Height "500px", and a missing
        // height gives "100px".
        int height = Convert.ToInt32(Request.QueryString["height"]) + 100;
        Height = height + "px";
        InitTranslate(userID);
        string errorMsg = "";
        // The first-approver check runs only in the AnTaWorkFlow edition. HIdisFirstApp then holds
        // "True" or "False"; otherwise it keeps its markup value.
        if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
        {
            bool retVal = RoServer.WorkFlowConService().CanSetFirstAppUser(workflowID, out errorMsg);
            HIdisFirstApp.Value = retVal.ToString();
        }
        // The query values are shown first. They are replaced by the stored row's values below
        // when the step exists.
        WFIDText.Value = workflowID;
        FSIDText.Value = flowstepID.ToString();
        string dataXml = "";
        if (RoServer.WorkFlowConService().ViewFlowStep(workflowID, flowstepID, out dataXml, out errorMsg))
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                FSIDText.Value = dr["流程步骤编号"].ToString();
                WFIDText.Value = dr["流程编号"].ToString();
                aCheck = dr["审批方式"].ToString();
                NodeNameText.Value = dr["节点名称"].ToString();
                CheckPostIDText.Value = dr["审批岗位编号"].ToString();
                CheckPostNameText.Value = dr["审批岗位名称"].ToString();
                CheckBoxValue(subByEmailCheck, "提交时发邮件", dr, "True");
                CheckBoxValue(subByMsgCheck, "提交时发短信", dr, "True");
                CheckBoxValue(repByEmailCheck, "回复时发邮件", dr, "True");
                CheckBoxValue(repByMsgCheck, "回复时发短信", dr, "True");
                // "0" selects the unconditional text. Any other value, including empty, selects
                // the other text. Both are the fixed defaults, not the translated fields.
                if (dr["执行条件"].ToString().Equals("0"))
                    SelectExeConditionValue = "无条件执行";
                else
                    SelectExeConditionValue = "前置节点不同意时执行";
                CheckBoxValue(SeekOpCheck, "是否可征询意见", dr, "True");
                CheckBoxValue(PSCheckbox, "是否并行审批", dr, "True");
                SynText.Value = dr["同步节点编号"].ToString();

                string postErrorMsg = "";
                // Looks up the notify positions of this step. Names are shown only on success,
                // while NotifyPostID is always filled from the row.
                bool isSuccess=RoServer.WorkFlowConService().RetrieveUsePost("流程步骤表", "知会岗位编号", workflowID, dr["流程步骤编号"].ToString (),out dataXmlPositionID, out dataXmlPositionName, out postErrorMsg);
                if (isSuccess)
                {
                    NotifyPostText.Value = dataXmlPositionName;
                   }
                NotifyPostID.Value = dr["知会岗位编号"].ToString();
                txtAppMootLimit.Value = dr["审批时限"].ToString();// 审批时限 20150817
                // A DBNull check comes before Convert.ToBoolean, because converting DBNull would
                // throw. A null value leaves the box unchecked.
                if ((dr["是否允许审批人修改"]) != DBNull.Value && Convert.ToBoolean(dr["是否允许审批人修改"]))
                {
                    radAppMootModify.Attributes["checked"] = "checked";
                }
                if ((dr["是否岗位审批"] != DBNull.Value && Convert.ToBoolean(dr["是否岗位审批"])))
                {
                    chkPositionApp.Attributes["checked"] = "checked";
                }

                // The first-approval row is shown only in the AnTaWorkFlow edition.
                if (WorkFlowTranslateVer.GetTranslateWorkFlow() == WorkFlowTranslateVer.EMTransferPageControlls.AnTaWorkFlow)
                {
                    AnTaRow.Visible = true;
                    if ((dr["是否一审"] != DBNull.Value && Convert.ToBoolean(dr["是否一审"])))
                    {
                        chkFirstApp.Attributes["checked"] = "checked";
                    }
                }
                txtAppState.Value = dr["审批阶段"].ToString();
                HidIsCanChangeWF.Value = dr["是否可更换流程"].ToString();
                HidIsAgainst.Value = dr["是否可以否决"].ToString();

                CheckBoxValue(chkInsertNode, "是否可插入审签节点", dr, "True");
                CheckBoxValue(chkMoveApp, "是否可移交审批人", dr, "True");
                CheckBoxValue(chkModifyMootNodePostion, "是否可修改会签岗位", dr, "True");
                CheckBoxValue(chkChangeFreeWF, "是否允许转换自由流", dr, "True");

                // When the column is null, the select keeps the option chosen in the markup.
                if (dr["审批人部门参考类型"] != DBNull.Value)
                {
                    selAppDepType.Value = dr["审批人部门参考类型"].ToString();
                }
                if (dr["审批人部门范围"] != DBNull.Value)
                {
                    selAppDepArea.Value = dr["审批人部门范围"].ToString();
                }
                // Refills the reference-field dropdown from the workflow's data schema and selects
                // the stored field name.
                CreateRefField(workflowID, dr["参考来源字段"].ToString());
                int refMode = 0;
                // A value that fails to parse becomes mode 0.
                int.TryParse(dr["参考数据模式"].ToString(), out refMode);
                selRefAppMode.Value = refMode.ToString();
            }

            // In the project edition, the parallel-approval caption is cleared and the related
            // checkbox, rows and cell are hidden. This runs whenever ViewFlowStep succeeded, even
            // with no rows.
            if (WorkFlowCompile.GetWFConditionType() == WorkFlowCompile.WFCompile.projectEditionWF)
            {
                ParaCheck = "";
                PSCheckbox.Style["display"] = "none";//并行会签
                trAlikeNodeConfig.Style["display"] = "none";//可选同步节点选择
                tdChangeFreeWF.Style["display"] = "none";//允许转换自由流选择
                Tr1.Style["display"] = "none";
            }
        }
        else
        {
            errorMsg = "无数据";
        }


    }

    /// <summary>
    /// Checks the box only when the column's text equals value exactly. For example, a bool column
    /// gives "True" and is checked, while "False" or an empty DBNull is not. The raw text is always
    /// stored as the box's value.
    /// </summary>
    public void CheckBoxValue(HtmlInputCheckBox cBox, string wordData, DataRow dr, string value)
    {
        if (dr[wordData].ToString().Equals(value))
        {
            cBox.Checked = true;
        }
        else
        {
            cBox.Checked = false;
        }
        cBox.Value = dr[wordData].ToString();
    }

    /// <summary>
    /// Builds one row per position allowed for this workflow. The ID list and the name list are
    /// split on commas and paired by index. For example, "P1,P2" and "A,B" give two rows. An empty
    /// list splits into one empty element, which the quote[0] check skips. On failure an empty
    /// string is returned.
    /// </summary>
    public string PostionDataToHtmlTable()
    {
        string errorMsg = "";
        string xml1 = "";
        string xml2 = "";
        StringBuilder sbUserList = new StringBuilder();
        if (RoServer.WorkFlowConService().RetrieveUsePost("工作流程表", "允许使用岗位编号", workflowID, null, out xml1, out xml2, out errorMsg))
        {
            string[] quote = xml1.Split(",".ToCharArray());
            string[] quote1 = xml2.Split(",".ToCharArray());
            if (quote[0] != "")
            {
                for (int i = 0; i < quote.Length; i++)
                {
                    // A step whose type is "审批" gets single-choice radio rows. Any other type gets
                    // multi-choice checkboxes.
                    if (aCheck.Equals("审批"))
                    {
                        sbUserList.Append("<tr onclick=\"showRadioSelRow(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" name=\"CRName\" type=\"radio\"/></td>");
                    }
                    else
                    {
                        sbUserList.Append("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" name=\"CRName\" type=\"checkbox\"/></td>");
                    }
                    sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(quote[i]) + "</td>");
                    sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(quote1[i]) + "</tr></td>\n");
                }
            }

        }
        return sbUserList.ToString();
    }
  /// <summary>
  /// 获得同步节点信息
  /// </summary>
  /// <returns></returns>
    public string GetSynFlowStep()
    {
        string errorMsg = "";
        string xml1 = "";
        StringBuilder sbUserList = new StringBuilder();
        // Builds one radio row per synchronous step offered for this step, showing step ID,
        // position ID and position name. On failure it returns an empty string.
        if (RoServer.WorkFlowConService().GetSynFlowStepID(workflowID,flowstepID, out xml1, out errorMsg))
        {
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(xml1).Tables[0].Rows)
            { 
                sbUserList.Append(string.Format ("<tr onclick=\"showRadioSelRow1(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" name=\"CRName\" type=\"radio\"/></td>"));
                sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["流程步骤编号"].ToString()) + "</td>");
                sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["审批岗位编号"].ToString()) +"</td>");
                sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["审批岗位名称"].ToString()) + "</td></tr>\n");
            }

        }
        return sbUserList.ToString();
    }
  /// <summary>
  /// 把岗位的信息显示到界面上
  /// </summary>
  /// <returns></returns>
    public string FuncationPostDataToHtmlTable()
    {
        string errorMsg = "";
        string xml1 = "";
        StringBuilder sbUserList = new StringBuilder();
        // Builds one checkbox row per position returned by RetrieveDepartmentInfo. The encoded
        // position ID is both the checkbox value and its id, so script can read the selection.
        if (RoServer.WorkFlowConService().RetrieveDepartmentInfo( out xml1, out errorMsg))
        {
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(xml1).Tables[0].Rows)
            { 
                 sbUserList.Append(string.Format ("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input style=\"height:18px; width:50px;\" value=\"{0}\" name=\"CRName\" type=\"checkbox\" id=\"{0}\"/></td>",HttpUtility.HtmlEncode(dr["岗位编号"].ToString ())));
                  sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位编号"].ToString()) + "</td>");
                sbUserList.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位名称"].ToString()) + "</td></tr>\n");
            }

        }
        return sbUserList.ToString();
    }

    //自动产生下拉框
    private void CreateRefField(string wfID, string refFieldName)
    {
        string xml = "";
        string errorMsg = "";
        // Reads the workflow's 功能编号 from its first row, then fetches that function's data schema.
        // The xml variable is reused for the second result.
        bool success = RoServer.WorkFlowConService().ViewWorkFlow(wfID, out xml, out errorMsg);
        if (success)
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(xml);
            bool bo = RoServer.WorkFlowConService().GetDataSchemaFunID(Convert.ToInt32(ds.Tables[0].Rows[0]["功能编号"]), out xml, out errorMsg);
            // Once the workflow is found, the list is reset to a single empty-valued placeholder,
            // even if the schema lookup then fails.
            selRefAppField.Items.Clear();
            selRefAppField.Items.Add(new ListItem("请选择", ""));
            if (bo)
            {
                DataSet DSchema = DSXmlConvertor.GetDSFromXml(xml);
                foreach (DataColumn dc in DSchema.Tables[0].Columns)
                {
                    // Only string-typed schema columns are offered, each with its column name as
                    // both text and value. The stored field is selected again after each add.
                    if (dc.DataType == typeof(string))
                    {
                        selRefAppField.Items.Add(new ListItem(dc.ColumnName, dc.ColumnName));
                        selRefAppField.Value = refFieldName;
                    }
                }
            }
        }
    }
}

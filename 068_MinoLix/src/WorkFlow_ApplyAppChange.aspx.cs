/*
 * Builds the approval-change form for the record that gnID and sourceID identify. It reads the
 * step records through WorkFlowClientAdapter. From the flow's run status and whether the caller is
 * the responsible person, it decides which change types DplAppResult offers, and it fills hidden
 * fields with the IDs, hours and flags the client form needs. InitTranslate runs before any option
 * is added, so option captions are already localized. A paused flow returns early and can offer
 * only restart.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Xml;

public partial class WorkFlow_WorkFlow_ApplyAppChange : EMSOABasePage
{
    /// <summary>
    /// HTML table rows listing pending countersign steps; filled only when the principal faces zero
    /// or several countersign rows, otherwise left empty.
    /// </summary>
    protected string MootList = "";
    private string approvePositionID = "";
    public string ExecType = "";
    /// <summary>
    /// These captions start as Chinese defaults and are each passed by ref to GetEMLanguageRef in
    /// InitTranslate, so their final text is whatever that call leaves.
    /// </summary>
    public string ApplyChangeApp = "申请审批变更";
    public string ApplyUser = "申请人";
    public string ChangeAppType = "变更类型";
    public string YAppWorkHour = "原审批工时";
    public string XAppWorkHour = "新审批工时";
    public string ModifyWorkHour = "修改工时";
    public string YAppUser = "原审批人";
    public string XAppUser = "新审批人";
    public string ChangeExpline = "变更说明";
    public string Submit = "提交";
    public string Reject = "驳回";
    public string Close = "关闭";
    public string AppUserID = "审签人编号";
    public string AppUserName = "审签人姓名";
    public string PostID = "岗位编号";
    public string AppWorkHour = "审批工时";
    /// <summary>
    /// Used only as option captions; the option values added to DplAppResult stay fixed Chinese
    /// strings, so translating a caption does not change what is posted.
    /// </summary>
    private string StartWF = "启动流程";
    private string AppUser = "审批人";
    private string StopWF = "暂停流程";
    public string Choose = "";
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidCanApplyChange;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidCanChangeUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidFlowInstanceID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidCurrentApproveUserID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidAppNewUserID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidApproveID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidApplyerID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidPreStepUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidPrinciple;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HiApprovePositionID;
    protected System.Web.UI.HtmlControls.HtmlInputText txtUserName;
    protected ListItem optionChoose;
    protected System.Web.UI.HtmlControls.HtmlSelect DplAppResult;
    protected System.Web.UI.HtmlControls.HtmlInputText OldChangeApproveTime;
    protected System.Web.UI.HtmlControls.HtmlInputText HidChangeApproveTime;
    protected System.Web.UI.HtmlControls.HtmlInputText ChangeEditTime;
    protected System.Web.UI.HtmlControls.HtmlInputText OldUserName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl btnResult;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);
        string userId = XmlParam.GetParamValue("userID");
        // Convert.ToInt32 gives 0 for a null string and throws FormatException for non-numeric
        // text.
        int gnid = Convert.ToInt32(XmlParam.GetParamValue("gnID"));
        string sourceID = XmlParam.GetParamValue("sourceID");
        ExecType = XmlParam.GetParamValue("execType");

        HidGnid.Value = gnid.ToString();
        HidSourceID.Value = sourceID.ToString();
        // Must run before the option-building below, because the captions StartWF, StopWF,
        // AppUser, AppWorkHour and ModifyWorkHour are read from translated fields.
        InitTranslate(userId);

        WorkFlowClientAdapter wfca = new WorkFlowClientAdapter();

        string flowRunStatus = ""; //启动、暂停 标志
        string spRecord = wfca.GetSPRecord(gnid, sourceID); //获取审批记录
        System.Data.DataSet dsSpRecord = DSXmlConvertor.GetDSFromXml(spRecord);
        // Needs at least one record row; the first row's instance ID is used for the status lookup
        // and the whole page.
        HidFlowInstanceID.Value = dsSpRecord.Tables[0].Rows[0]["流程实例编号"].ToString();
        //获取流程状态
        wfca.GetFlowRunStatus(HidFlowInstanceID.Value, out flowRunStatus);

        //如果当前工作流状态为 暂停 则 只能启动工作流和查看该条审批记录
        if (flowRunStatus == "暂停")
        {
            // Example: gnid 5, sourceID "A1", userId "u7" gives
            // <root><Gnid>5</Gnid><SourceID>A1</SourceID><ApplyerID>u7</ApplyerID></root>.
            string conditionInitDef = "<root><Gnid>" + gnid.ToString() + "</Gnid><SourceID>" + sourceID + "</SourceID><ApplyerID>" + userId + "</ApplyerID></root>";
            //查找该工作流是否有人变更申请审批变更
            string applyChangeRecord = "";
            string addApproveRow = "";

            wfca.GetChangeAppData(conditionInitDef, out applyChangeRecord, out addApproveRow);
            System.Data.DataSet dsApplyChangeRecord = DSXmlConvertor.GetDSFromXml(applyChangeRecord);

            // Restart is offered only when a change row has 变更状态 1 and type 暂停流程; otherwise no
            // option is added.
            if (dsApplyChangeRecord.Tables[0].Select("变更状态=1 and 变更类型='暂停流程'").Length > 0)
            {
                DplAppResult.Items.Add(new System.Web.UI.WebControls.ListItem(StartWF, "启动流程"));
            }

            // Stops here so a paused flow fills no approver IDs, hours or change-user flag.
            return;
        }
        //获取当前步骤审批人
        System.Data.DataRow[] dr = dsSpRecord.Tables[0].Select("流程步骤状态='待处理' or 流程步骤状态='修改挂起' ");

        if (dr.Length > 0)
        {
            // The first pending or modify-suspended row's responsible person decides which branch
            // below runs, by comparison with the caller.
            string principle = dr[0]["责任人"].ToString();
            HidPrinciple.Value = principle;
            string preStepUser = ""; 

            // HidPreStepUser is written only for fixed workflows; other flow types leave it
            // untouched.
            if (dr[0]["流程类型"].ToString() == "固定工作流")
            {
                int stepId = Convert.ToInt32(dr[0]["流程步骤编号"].ToString());
                // Steps 1 and 2 keep preStepUser empty; later steps need at least one earlier row,
                // since preStepArr[0] is read unguarded.
                if (stepId > 2)
                {
                    // Sorting descending puts the nearest earlier step first, with all rows
                    // sharing that step number adjacent at the front.
                    System.Data.DataRow[] preStepArr = dsSpRecord.Tables[0].Select("流程步骤编号<" + stepId.ToString(), "流程步骤编号 desc");
                    // An 审批 step yields its single approver; any other purpose yields users only
                    // when the parallel flag is true, else preStepUser stays empty.
                    if (preStepArr[0]["提交目的"].ToString() == "审批")
                    {
                        preStepUser = preStepArr[0]["审批人编号"].ToString();
                    }
                    else
                    {
                        if (preStepArr[0]["是否并行审批"] != DBNull.Value && Convert.ToBoolean(preStepArr[0]["是否并行审批"]))
                        {
                            // Example: rows (4,u1),(4,u2),(3,u3) give "u1,u2"; the loop breaks at
                            // the first row whose step number differs from row 0.
                            for (int i = 0; i < preStepArr.Length; i++)
                            {
                                if (preStepArr[i]["流程步骤编号"].ToString() != preStepArr[0]["流程步骤编号"].ToString())
                                {
                                    break;
                                }
                                if (i > 0)
                                {
                                    preStepUser += ",";
                                }
                                preStepUser += preStepArr[i]["审批人编号"].ToString();
                            }
                        }
                    }
                }
                HidPreStepUser.Value = preStepUser;
            }
            // A caller who is not the responsible person may act only on a pending step assigned
            // to them.
            if (userId != principle)
            {
                // Apostrophes are doubled so the userId cannot break the Select filter string; a
                // null userId is matched as empty.
                dr = dsSpRecord.Tables[0].Select("流程步骤状态='待处理' and 审批人编号='" + (userId ?? "").Replace("'", "''") + "'");
                if (dr.Length == 0)
                {
                    // The caller has no pending step, so no change type is added and the approver
                    // fields stay blank.
                    HidCanChangeUser.Value = "false";
                    return;
                }
                HiApprovePositionID.Value = dr[0]["岗位编号"].ToString();
                HidCurrentApproveUserID.Value = userId;
                // The step's current hours become the "old" value that the new hours are checked
                // against on the client.
                SetApproveTime(dr[0]["审批工时"]);
                SetCanChangeUser(dr[0]["审批人代理标志"]);
                //工作流启动状态可以暂停 审批人可以审批
                if (flowRunStatus == "启动")
                {
                    DplAppResult.Items.Add(new ListItem(StopWF, "暂停流程"));
                    // Changing the approver is offered only for non-position steps; a DBNull flag
                    // counts as non-position.
                    if (dr[0]["是否岗位审批"] == DBNull.Value || !Convert.ToBoolean(dr[0]["是否岗位审批"]))
                    {
                        DplAppResult.Items.Add(new ListItem(AppUser, "审批人"));
                    }                    
                    // Hour changes are not offered for countersign steps.
                    if (dr[0]["提交目的"].ToString() != "会签")
                    {
                        DplAppResult.Items.Add(new ListItem(AppWorkHour, "审批工时"));
                    }
                }
                OldUserName.Value = dr[0]["审批人姓名"].ToString();
            }
            else
            {
                if (flowRunStatus == "启动")
                {
                    DplAppResult.Items.Add(new ListItem(StopWF, "暂停流程"));
                }
                // A modify-suspended step takes priority over pending steps and offers a 修改工时
                // change instead of approval hours.
                dr = dsSpRecord.Tables[0].Select("流程步骤状态='修改挂起'");
                if (dr.Length > 0)
                {                    
                    // Its 修改工时 value is shown through OldChangeApproveTime, the same field that
                    // approval hours use elsewhere.
                    SetApproveTime(dr[0]["修改工时"]);
                    if (flowRunStatus == "启动")
                    {
                        DplAppResult.Items.Add(new System.Web.UI.WebControls.ListItem(ModifyWorkHour, "修改工时"));
                    }
                    HiApprovePositionID.Value = dr[0]["岗位编号"].ToString();
                }
                else
                {
                    if (flowRunStatus == "启动")
                    {
                        DplAppResult.Items.Add(new System.Web.UI.WebControls.ListItem(AppWorkHour, "审批工时"));
                    }
                    // Among pending steps, an ordinary approval step is preferred; countersign
                    // steps are handled only when none exists.
                    dr = dsSpRecord.Tables[0].Select("流程步骤状态='待处理' and 提交目的='审批'");
                    if (dr.Length > 0)
                    {
                        
                        if (dr[0]["是否岗位审批"] == DBNull.Value || !Convert.ToBoolean(dr[0]["是否岗位审批"]))
                        {
                            DplAppResult.Items.Add(new System.Web.UI.WebControls.ListItem(AppUser, "审批人"));
                        }
                        SetApproveTime(dr[0]["审批工时"]);
                        SetCanChangeUser(dr[0]["审批人代理标志"]);
                        HiApprovePositionID.Value = dr[0]["岗位编号"].ToString();
                        OldUserName.Value = dr[0]["审批人姓名"].ToString();
                    }
                    else
                    {
                        dr = dsSpRecord.Tables[0].Select("流程步骤状态='待处理' and 提交目的='会签'");
                        // For countersign the approver change is always offered, even when no
                        // countersign row matched.
                        DplAppResult.Items.Add(new ListItem(AppUser, "审批人"));
                        // Exactly one countersign row fills the fields directly; zero or several
                        // build a selectable list instead.
                        if (dr.Length > 0 && dr.Length < 2)
                        {
                            SetApproveTime(dr[0]["审批工时"]);
                            SetCanChangeUser(dr[0]["审批人代理标志"]);
                            HiApprovePositionID.Value = dr[0]["岗位编号"].ToString();
                        }
                        else
                        {
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            foreach (System.Data.DataRow dRow in dr)
                            {
                                // Columns are ID, name, position and hours, then hidden instance
                                // ID and proxy flag; clicking a row calls the client function
                                // showChkBoxSelRow.
                                sb.Append(string.Format("<tr onclick=\"showChkBoxSelRow(this)\" style=\"cursor:hand\"><td style=\"border-color:Black;\">{0}</td>", dRow["审批人编号"].ToString()));
                                sb.Append("<td style=\"border-color:Black\">" + dRow["审批人姓名"] + "</td>");
                                sb.Append("<td style=\"border-color:Black\">" + dRow["岗位编号"] + "</td>");
                                sb.Append("<td style=\"border-color:Black\">" + dRow["审批工时"] + "</td>");
                                sb.Append("<td style=\"border-color:Black;display:none;\">" + dRow["流程实例编号"] + "</td>");
                                sb.Append("<td style=\"border-color:Black;display:none;\">" + dRow["审批人代理标志"] + "</td>");
                                sb.Append("</tr>\n");
                            }
                            MootList = sb.ToString();
                        }
                    }
                }
                // dr is whichever array this branch last selected, so its first row supplies the
                // current approver ID.
                HidCurrentApproveUserID.Value = dr[0]["审批人编号"].ToString();
            }
            HidApplyerID.Value = userId;
            // The same dr supplies the step record's 编号, which identifies the step for the change
            // request.
            HidApproveID.Value = dr[0]["编号"].ToString();
        }
        else
        {
            // With no pending or suspended step, only pausing can be offered, and approver change
            // is disabled.
            if (flowRunStatus == "启动")
            {
                DplAppResult.Items.Add(new ListItem(StopWF, "暂停流程"));
            }
            HidCanChangeUser.Value = "false";
        }
    }

    /// <summary>
    /// DBNull or null become "0", so the client always has a number to compare; e.g. 8.5 becomes
    /// "8.5".
    /// </summary>
    private void SetApproveTime(object approveTime)
    {
        if (approveTime == DBNull.Value || approveTime == null)
        {
            OldChangeApproveTime.Value = "0";
            return;
        }
        OldChangeApproveTime.Value = approveTime.ToString();
    }

    /// <summary>
    /// Applies the same "0"-for-missing rule to ChangeEditTime.
    /// </summary>
    private void SetEditTime(object editTime)
    {
        if (editTime == DBNull.Value || editTime == null)
        {
            ChangeEditTime.Value = "0";
            return;
        }
        ChangeEditTime.Value = editTime.ToString();
    }

    /// <summary>
    /// A true proxy flag disables approver change, which matches the "current approver is a proxy"
    /// message. DBNull or a null flag allows it, because Convert.ToBoolean(null) is false. Text
    /// that is not boolean makes Convert.ToBoolean throw.
    /// </summary>
    private void SetCanChangeUser(object appUserProxyFlag)
    {
        if (appUserProxyFlag != DBNull.Value && Convert.ToBoolean(appUserProxyFlag))
        {
            HidCanChangeUser.Value = "false";
            return;
        }
        HidCanChangeUser.Value = "true";
    }

    private void InitTranslate(string userID)
    {
        // Reads the per-user language entity stored in AppDomain data under the user ID; an object
        // of another type throws InvalidCastException on the cast.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);
        // Each entry number is looked up with the same variable passed for both ref arguments, so
        // the field receives the translated text in place.
        GetEMLanguageRef(110, ref ApplyChangeApp, ref ApplyChangeApp);
        GetEMLanguageRef(118, ref ApplyUser, ref ApplyUser);
        GetEMLanguageRef(119, ref ChangeAppType, ref ChangeAppType);
        string selectPleaseChoose="";
        GetEMLanguageRef(67, ref selectPleaseChoose, ref selectPleaseChoose);
        GetEMLanguageRef(120, ref YAppWorkHour, ref YAppWorkHour);
        GetEMLanguageRef(121, ref XAppWorkHour, ref XAppWorkHour);
        GetEMLanguageRef(122, ref ModifyWorkHour, ref ModifyWorkHour);
        GetEMLanguageRef(123, ref YAppUser, ref YAppUser);
        GetEMLanguageRef(124, ref XAppUser, ref XAppUser);
        GetEMLanguageRef(125, ref ChangeExpline, ref ChangeExpline);
        GetEMLanguageRef(51, ref Submit, ref Submit);
        GetEMLanguageRef(126, ref Reject, ref Reject);
        GetEMLanguageRef(4, ref Close, ref Close);
        // optionChoose shows the translated "please choose" text as the list's first entry.
        optionChoose.Text = selectPleaseChoose;
        //加载 选择审批人 相关词条

        GetEMLanguageRef(47, ref AppUserID, ref AppUserID);
        GetEMLanguageRef(42, ref AppUserName, ref AppUserName);
        GetEMLanguageRef(127, ref PostID, ref PostID);
        GetEMLanguageRef(128, ref AppWorkHour, ref AppWorkHour);

        GetEMLanguageRef(129, ref StartWF, ref StartWF);
        GetEMLanguageRef(130, ref AppUser, ref AppUser);
        GetEMLanguageRef(131, ref StopWF, ref StopWF);

        GetEMLanguageRef(18, ref Choose, ref Choose);

        //变更审批提示信息
        string titleAppTypeNo = "请选择变更类型！";
        GetEMLanguageRef(132, ref titleAppTypeNo, ref titleAppTypeNo);

        string titleNoSelectApproveNode = "请选择一条审签记录！";
        GetEMLanguageRef(133, ref titleNoSelectApproveNode, ref titleNoSelectApproveNode);

        string titleApproveTimeError = "新审批工时不能和原审批工时相同！";
        GetEMLanguageRef(134, ref titleApproveTimeError, ref titleApproveTimeError);

        string titleNoAppExpline = "必须填写变更说明！";
        GetEMLanguageRef(135, ref titleNoAppExpline, ref titleNoAppExpline);

        string titleXAppUserNoID = "请选择新审批人！";
        GetEMLanguageRef(136, ref titleXAppUserNoID, ref titleXAppUserNoID);

        string titleXAppUserProxyFlag = "当前审批人是代理人，不能更换！";
        GetEMLanguageRef(137, ref titleXAppUserProxyFlag, ref titleXAppUserProxyFlag);

        string titleChangeEditTime = "变更日期不能为空！";
        GetEMLanguageRef(138, ref titleChangeEditTime, ref titleChangeEditTime);

        string titleChangeApproveTimeValid = "审批工时不能大于1000！";
        GetEMLanguageRef(139, ref titleChangeApproveTimeValid, ref titleChangeApproveTimeValid);

        string saveChangeFial = "变更审批失败，请与系统管理员联系！";
        GetEMLanguageRef(140, ref saveChangeFial, ref saveChangeFial);

        string chgPfmAppUser = "选择更换审签人";
        GetEMLanguageRef(141, ref chgPfmAppUser, ref chgPfmAppUser);

        // Each message is added under the same number used to translate it, so the client script
        // can look messages up by that number.
        MinoLix.Language.EMLanguageRemindInfo languageRemind = new MinoLix.Language.EMLanguageRemindInfo();
        languageRemind.Add(132,titleAppTypeNo);
        languageRemind.Add(133, titleNoSelectApproveNode);
        languageRemind.Add(134, titleApproveTimeError);
        languageRemind.Add(135, titleNoAppExpline);
        languageRemind.Add(136, titleXAppUserNoID);
        languageRemind.Add(137,titleXAppUserProxyFlag);
        languageRemind.Add(138,titleChangeEditTime);
        languageRemind.Add(139,titleChangeApproveTimeValid);
        languageRemind.Add(140,saveChangeFial);
        languageRemind.Add(141, chgPfmAppUser);
        // Emits the collected messages once as a client script block keyed "remind_Info1".
        ClientScriptBlockRegister("remind_Info1", languageRemind.JsRemindInfo());
    }


}

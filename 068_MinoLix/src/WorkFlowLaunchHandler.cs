/*
 * Handles a request to open the workflow for a business record. It reads the function code, record
 * key and user ids from the query string, copies them into HttpContext.Items, loads the record's
 * approval history, and then transfers to the page that fits the workflow state. Call order
 * matters: initModuleinfo fills the fields that initdsAppRecord and tryJumptoStartapprove read,
 * and SetContext fills the Items that CheckwaitMeStart compares. tryJumptoStartapprove runs before
 * the state query, so a principal who may start the flow is sent straight to type selection.
 * Otherwise WorkFlowClientAdapter supplies the state, and the switch maps it to a target page or
 * to a message through GetContidionPageUrl.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;

using MinoLix.DataModel.WorkFlow;
using MinoLix.BeginApproveProxy;
using MinoLix.UrlUtil;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

using System.Web.Configuration;

public class WorkFlowLaunchHandler : IHttpHandler
{
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();
    private string errorInfo = string.Empty;
    private DataSet dsAppRecord;
    private int gnid;
    private string sourceid = "";
    private string userid = "";
    private string workFlowType = string.Empty;
    /// <summary>
    /// Starts as Initial and is overwritten through the adapter's out parameter before the switch
    /// reads it.
    /// </summary>
    private WorkFlowOperateState wfos = WorkFlowOperateState.Initial;
    private string firstUserID = string.Empty;
    /// <summary>
    /// tryJumptoStartapprove runs before ProcessRequest reads Width and Height, so its transfer
    /// URLs carry these defaults of 800 and 600. The switch uses the query-string values instead.
    /// </summary>
    private string width = "800";
    private string height = "600";
    private string tordeDexOpenType;
    private string tordeDexWorkFlowID;

    public bool IsReusable {
        // False means ASP.NET gives each request a new handler instance. The per-request instance
        // fields depend on this.
        get { return false; }
    }

    public void ProcessRequest(HttpContext context) {
        string nextNodeEmpInfo = string.Empty;
        string wfTempId = string.Empty;
        HttpRequest Request = context.Request;

        // Both values must be non-empty for a transfer URL to carry openType and workFlowID; if
        // either is missing, the plain URL is used.
        tordeDexOpenType = HttpUtility.UrlDecode(Request.QueryString["tordeDexOpenType"]);
        tordeDexWorkFlowID = HttpUtility.UrlDecode(Request.QueryString["tordeDexWorkFlowID"]);

        initModuleinfo(context);
        SetContext(context);
        initdsAppRecord(gnid, sourceid);
        tryJumptoStartapprove(context);

        WorkFlowHandleParameter handleParameter = WorkFlowUtil.GetHandleParameter(context);
        ExecOperation execOperation;
        if (!WFAdapter.GetWorkFlowOperateState(handleParameter, out wfos, out execOperation, out workFlowType, out nextNodeEmpInfo, out wfTempId, out errorInfo)) {
            GetContidionPageUrl(context, errorInfo);
        }

        // The transferred page runs in the same request, so it reads these Items entries directly.
        context.Items["WorkFlowType"] = workFlowType;
        context.Items["WorkFlowNextNodeEmpInfo"] = nextNodeEmpInfo;
        context.Items["WorkFlowOperateState"] = (int)wfos;
        context.Items["ExecOperation"] = execOperation;
        context.Items.Add("wfTempId", wfTempId);

        // A missing parameter yields null, which string concatenation turns into empty text in the
        // transfer URLs.
        width = Request.QueryString["Width"];
        height = Request.QueryString["Height"];

        switch (wfos) {
            case WorkFlowOperateState.CanStart:
                // CanStart goes to type selection only when assistance work is finished or the
                // check is switched off. The openType/workFlowID variant is used when both
                // tordeDex values were given.
                if (CheckAssistanceState(gnid, sourceid)) {
                    if (!string.IsNullOrEmpty(tordeDexOpenType) && !string.IsNullOrEmpty(tordeDexWorkFlowID)) {
                        context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height + "&openType=" + tordeDexOpenType + "&workFlowID=" + tordeDexWorkFlowID, true);
                        return;
                    }
                    context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height, true);
                    return;
                }
                GetContidionPageUrl(context, "有尚未完成的业务协助，请催办相关人员");
                return;
            case WorkFlowOperateState.WaitApprove:
            case WorkFlowOperateState.WaitReview:
                context.Server.Transfer("~/WorkFlow/WorkFlow/OperateWorkFlow.aspx", true);
                return;
            case WorkFlowOperateState.ExpressOpinion:
                context.Server.Transfer("~/WorkFlow/WorkFlow/ExpressMind.aspx", true);
                return;
            case WorkFlowOperateState.OtherApproving:
                GetContidionPageUrl(context, "其他人在审批中！");
                return;
            case WorkFlowOperateState.NotSubmitted:
                // NotSubmitted: a user allowed to begin approval on the principal's behalf follows
                // the CanStart path, but always with the plain URL. Anyone else gets the
                // not-submitted message.
                if (new CanBeginApproveProxy().IsBeginApproveProxy(userid, handleParameter.PrincipalID, handleParameter.GNID, handleParameter.PKInfo)) {
                    if (CheckAssistanceState(gnid, sourceid)) {
                        context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height, true);
                        return;
                    }
                    GetContidionPageUrl(context, "有尚未完成的业务协助，请催办相关人员");
                    return;
                }
                GetContidionPageUrl(context, "数据还未提交审批，需要数据的责任人提交审批！");
                return;
            case WorkFlowOperateState.Suspended:
                GetContidionPageUrl(context, "流程处于暂停状态，无法继续审批!");
                return;
            // Any state not listed above, Initial included, goes to the result page.
            default:
                context.Server.Transfer("~/WorkFlow/WorkFlow/WorkFlowResult.aspx?FirstUserID=" + firstUserID, true);
                return;
        }
    }

    ///<summary>
    ///获取转移页面
    ///</summary>
    private void GetContidionPageUrl(HttpContext context, string alertMsg) {
        // Each message branch in ProcessRequest returns right after this call.
        ContidionSoaWorkFlow contidionSoa = new ContidionSoaWorkFlow();
        contidionSoa.ExectueContidionSOA(context, alertMsg);
    }

    /// <summary>
    /// 初始化Context
    /// </summary>
    /// <param name="Context"></param>
    private void SetContext(HttpContext Context) {
        HttpRequest Request = Context.Request;
        // Every value is decoded with DecodeParam except GNID, which is stored as the raw string.
        Context.Items["PKInfo"] = UrlParamTransition.DecodeParam(Request.QueryString["PKInfo"]);
        Context.Items["GNID"] = Request.QueryString["GNID"];
        Context.Items["UserID"] = UrlParamTransition.DecodeParam(Request.QueryString["UserID"]);
        Context.Items["PostID"] = UrlParamTransition.DecodeParam(Request.QueryString["PostID"]);
        Context.Items["PrincipalID"] = UrlParamTransition.DecodeParam(Request.QueryString["PrincipalID"]);
        Context.Items["urlSign"] = "1";
    }

    /// <summary>
    /// 初始化流程数据
    /// </summary>
    private void initdsAppRecord(int gnid,
        string sourceid) {
        WorkFlowAssistantDAO assistantDao = new WorkFlowAssistantDAO();
        // Stored in dsAppRecord for CheckwaitMeStart to inspect.
        dsAppRecord = assistantDao.RetrieveSimpleApproveRecord(gnid, sourceid);
    }

    /// <summary>
    /// 初始化模块信息
    /// </summary>
    private void initModuleinfo(HttpContext Context) {
        // int.Parse throws on a missing or non-numeric GNID, so the handler fails before any
        // lookup or transfer.
        gnid = int.Parse(Context.Request.QueryString["GNID"]);
        sourceid = UrlParamTransition.DecodeParam(Context.Request.QueryString["PKInfo"]);
        userid = UrlParamTransition.DecodeParam(Context.Request.QueryString["UserID"]);
        firstUserID = UrlParamTransition.DecodeParam(Context.Request.QueryString["FirstUserID"]);
    }

    /// <summary>
    /// 判断是否待审批业务数据
    /// </summary>
    /// <returns>是否待审批业务数据</returns>
    private bool CheckwaitMeApprove(int gnid,
                                    string sourceid,
                                    string userid,
                                    out WorkFlowOperateState wfos,
                                    out string workFlowType,
                                    out string wfTempId) {
        bool result = false;
        wfos = WorkFlowOperateState.Initial;
        workFlowType = string.Empty;
        wfTempId = string.Empty;

        if (!DataSetUtil.IsNullOrEmpty(dsAppRecord)) {
            string filterUserId = userid == null ? null : userid.Replace("'", "''");
            DataRow[] rows = dsAppRecord.Tables[0].Select("(审批人编号='" + filterUserId + "' OR 最初审批人编号='" + filterUserId + "') AND 流程步骤状态='待处理'");
            if (rows.Length > 0) {
                wfTempId = rows[0]["流程编号"] == DBNull.Value ? "" : rows[0]["流程编号"].ToString();
                wfos = rows[0]["提交目的"].ToString() == "审批" ? WorkFlowOperateState.WaitApprove : WorkFlowOperateState.WaitReview;
                workFlowType = rows[0]["流程类型"].ToString();
                result = true;
            }
        }
        return result;
    }


    /// <summary>
    /// 判断是否是个人填报的业务——发起
    /// </summary>
    /// <returns>是否个人填报的业务，是则可以发起</returns>
    private bool CheckwaitMeStart(int gnid,
                                string sourceid,
                                string userid,
                                HttpContext Context) {
        bool result = false;
        // Every condition must hold: the DataSetUtil checks (IsNullOrEmpty false, IsEmptyRows
        // true), the user equal to the principal, and GetUserCanApp true. Because &&
        // short-circuits, GetUserCanApp is called only after the other checks pass.
        if (!DataSetUtil.IsNullOrEmpty(dsAppRecord)
            && DataSetUtil.IsEmptyRows(dsAppRecord)
            && Context.Items["UserID"].ToString() == Context.Items["PrincipalID"].ToString()
            && new WorkFlowAssistantDAO().GetUserCanApp(Context.Items["UserID"].ToString())) {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 直接跳转至流程处理界面
    /// </summary>
    private void tryJumptoexecapprove(HttpContext Context) {
        string wfTempId = string.Empty;
        if (CheckwaitMeApprove(gnid, sourceid, userid, out wfos, out workFlowType, out wfTempId)) {
            if (!string.IsNullOrEmpty(tordeDexOpenType) && !string.IsNullOrEmpty(tordeDexWorkFlowID)) {
                Context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height + "&openType=" + tordeDexOpenType + "&workFlowID=" + tordeDexWorkFlowID, true);
                return;
            }
            Context.Items.Add("wfTempId", wfTempId);
            Context.Items["WorkFlowType"] = workFlowType;
            Context.Items["WorkFlowOperateState"] = (int)wfos;
            Context.Server.Transfer("~/WorkFlow/WorkFlow/OperateWorkFlow.aspx", true);
        }
    }

    /// <summary>
    /// 跳转输入流程信息界面
    /// </summary>
    private void tryJumptoStartapprove(HttpContext Context) {
        // When the start conditions fail, nothing happens and ProcessRequest goes on to the
        // adapter's state query. Server.Transfer ends the current request, so a transfer here
        // stops the rest of ProcessRequest.
        if (CheckwaitMeStart(gnid, sourceid, userid, Context)) {
            if (CheckAssistanceState(gnid, sourceid)) {
                if (!string.IsNullOrEmpty(tordeDexOpenType) && !string.IsNullOrEmpty(tordeDexWorkFlowID)) {
                    Context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height + "&openType=" + tordeDexOpenType + "&workFlowID=" + tordeDexWorkFlowID, true);
                    return;
                }
                Context.Server.Transfer("~/WorkFlow/WorkFlow/ChooseWorkFlowType.aspx?firstUserID=" + firstUserID + "&Width=" + width + "&Height=" + height, true);
                return;
            }
            GetContidionPageUrl(Context, "有尚未完成的业务协助，请催办相关人员");
        }
    }

    /// <summary>
    /// 如果指定了检查业务协办流程，则检查协办流程是否已完成
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="sourceid"></param>
    /// <returns></returns>
    private bool CheckAssistanceState(int gnid, string sourceid) {
        // Defaults to finished. With the EMCommonConst switch off, every caller proceeds as if no
        // assistance work were pending.
        bool finished = true;
        if (EMCommonConst.CheckAssistanceState) {
            finished = new EMAssistanceServer().IsFinishAssitanceHistory(gnid, sourceid);
        }
        return finished;
    }
}

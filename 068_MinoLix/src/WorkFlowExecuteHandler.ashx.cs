/*
 * Decides which page handles the current approval step of a workflow request. It asks
 * WorkFlowClientAdapter for the operation state and stores the returned values in
 * HttpContext.Items. It then either shows a message through ContidionSoaWorkFlow or uses
 * Server.Transfer to move to the operation, countersign-opinion or result page. Those pages run
 * within the same request and can read the stored Items.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.ServiceModel;
using MinoLix.DataModel.WorkFlow;

public class WorkFlowExecuteHandler : IHttpHandler
{
    /// <summary>
    /// Receives the adapter's error text. IsReusable is false, so each request gets a fresh
    /// instance and its own adapter.
    /// </summary>
    private String errorInfo;
    /// <summary>
    /// 工作流适配器
    /// </summary>
    private WorkFlowClientAdapter WFAdapter;
    public WorkFlowExecuteHandler()
    {
        errorInfo = String.Empty;
        WFAdapter = new WorkFlowClientAdapter();
    }

    /// <summary>
    /// 添加审批条件设置
    /// </summary>
    /// <param name="context"></param>
    /// <param name="alertMsg"></param>
    private void GetContidionPageUrl(HttpContext context, String alertMsg)
    {
        // Both failure and state messages go through this one path, taking the current context and
        // the message text.
        ContidionSoaWorkFlow soaWorkFlow = new ContidionSoaWorkFlow();
        soaWorkFlow.ExectueContidionSOA(context, alertMsg);
    }


    public void ProcessRequest(HttpContext context)
    {
        //下一步骤的人
        String nextUserEmpInfo = String.Empty;
        //工作流类型
        String wfType = String.Empty;
        String wfTempId = String.Empty;

        WorkFlowHandleParameter handleParameter =
            WorkFlowUtil.GetHandleParameter(context);

        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        //工作流状态
        WorkFlowOperateState wfState = WorkFlowOperateState.AutoRule;
        //附加操作的节点
        ExecOperation wfExOperation;

        // On failure the message is shown and processing stops.
        if (!WFAdapter.GetWorkFlowOperateState(handleParameter, out wfState,
            out wfExOperation, out wfType, out nextUserEmpInfo, out wfTempId,out errorInfo))
        {
            GetContidionPageUrl(context, errorInfo);
            return;
        }

        // Keys read by the transferred pages; they must be added before Server.Transfer, since
        // Items lives only for the current request.
        context.Items.Add("WorkFlowType", wfType);
        context.Items.Add("WorkFlowOperateState", wfState);
        context.Items.Add("WorkFlowNextNodeEmpInfo", nextUserEmpInfo);
        context.Items.Add("ExecOperation", wfExOperation);
        context.Items.Add("wfTempId", wfTempId);

        MinoLix.UrlUtil.WFUrlParamTransition wfURLParamCoop = null;

        //添加URL跳传的数据
        string xmlparam = context.Request.QueryString["XmlParam"];
        // XmlParam carries values through the URL. Of those read here, only FirstUserID is passed
        // on, and only on the default result-page path.
        wfURLParamCoop = new MinoLix.UrlUtil.WFUrlParamTransition(xmlparam);

        //数据恢复
        string FirstUserID = wfURLParamCoop.GetParamValue("FirstUserID");
        string strWidth = wfURLParamCoop.GetParamValue("Width");
        string strheight = wfURLParamCoop.GetParamValue("Height");

        // AppMoot, Suspended and CounterSignWait only show a message. WaitApprove and AutoAssign
        // share the operation page, and every other state goes to the result page.
        switch (wfState)
        {
            //审批提交
            case WorkFlowOperateState.AppMoot:
                GetContidionPageUrl(context, "数据还未提交审批，需要数据的责任人提交审批！");
                break;
            case WorkFlowOperateState.Suspended:
                GetContidionPageUrl(context, "流程处于暂停状态，无法继续审批!");
                break;
            case WorkFlowOperateState.WaitApprove:
            case WorkFlowOperateState.AutoAssign:          
                context.Server.Transfer("~/WorkFlow/WorkFlow/OperateWorkFlow.aspx");
                break;
            case WorkFlowOperateState.CounterSignWait:
                GetContidionPageUrl(context,"其他人在审批中！");
                break;
            case WorkFlowOperateState.CounterSignAppreicate:
                context.Server.Transfer("~/WorkFlow/WorkFlow/ExpressMind.aspx");
                break;
            default:
                context.Server.Transfer("~/WorkFlow/WorkFlow/WorkFlowResult.aspx?FirstUserID=" 
                + FirstUserID);
                break;
        }
    }

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }
}

/*
 * Handles workflow reminder requests over HTTP by choosing an action from the "mainName" request
 * value and writing that action's string result to the response. "DeleteRemind" deletes a remind
 * template by its numeric ID, and "insertAlert" works out the workflow operate state, stores it in
 * context.Items and sends a reminder through WorkFlowClientAdapter.
 */
using System;
using System.Web;
public class RemindDeleteHandler : IHttpHandler
{
    private WorkFlowClientAdapter WFAdapter;
    private string errMsg;
    private string outXml;
    private string reVal;

    public RemindDeleteHandler()
    {
        this.WFAdapter = new WorkFlowClientAdapter();
        this.errMsg = string.Empty;
        this.outXml = string.Empty;
        this.reVal = string.Empty;
    }

    #region IHttpHandler 成员

    /// <summary>
    /// False means ASP.NET creates a new handler per request, so the reVal field starts empty each
    /// time.
    /// </summary>
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        string mainName = context.Request["mainName"];
        // Any other mainName, including a missing one, leaves reVal empty, so an empty response is
        // written.
        switch (mainName)
        {
            case "DeleteRemind": reVal = this.DeleteRemind(context); break;
            case "insertAlert": reVal = this.insertAlert(context); break;
        }

        response.Write(reVal);

    }

    public string DeleteRemind(HttpContext context)
    {
        
            WorkFlowClientAdapter adapter = new WorkFlowClientAdapter();
            // A missing "remind" value converts to 0; a non-numeric one makes Convert.ToInt32
            // throw.
            int t = Convert.ToInt32(context.Request["remind"]);
            string msg = "";
            bool rslt = adapter.DeleteMindTemplateData(t, out msg);
            if (rslt)
            {
                reVal = "OK";
            }
            else
            {
                reVal = errMsg;
            }
       
        return reVal;
    }
    /// <summary>
    /// 催办
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public string insertAlert(HttpContext context)
    {
        string alertMsg = "";
        WorkFlowClientAdapter adapter = new WorkFlowClientAdapter();

        string nextempInfo = string.Empty; //查看下一活动审批人所需的相关信息

        string sOperType = string.Empty;//支持类型
        string stateName = string.Empty;//工作流状态

        string strWFTempId = string.Empty;

        WorkFlowHandleParameter para = WorkFlowUtil.GetHandleParameter(context);
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        MinoLix.DataModel.WorkFlow.WorkFlowOperateState operaterState;
        MinoLix.DataModel.WorkFlow.ExecOperation execOper;
        // When the state lookup fails, alertMsg goes to ContidionSoaWorkFlow, and the method still
        // carries on to send the reminder.
        if (!adapter.GetWorkFlowOperateState(para, out operaterState, out execOper,
                                       out sOperType, out nextempInfo, out strWFTempId, out alertMsg))
        {
            this.GetContidionPageUrl(context, alertMsg);
        }
        //流程处理参数
        context.Items.Add("WorkFlowType", sOperType);
        context.Items.Add("WorkFlowOperateState", operaterState);
        context.Items.Add("WorkFlowNextNodeEmpInfo", nextempInfo);
        context.Items.Add("ExecOperation", execOper);
        context.Items.Add("wfTempId", strWFTempId);
        string pdID = context.Request["remind"];
        // 存储提醒事项
        string stbsText = context.Request["remindContext"];
        bool result = adapter.SendRemind(para, pdID, stbsText);
        // bool.ToString gives "True" or "False", and that text becomes the response body.
        return result.ToString();
    }

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow csw = new ContidionSoaWorkFlow();
        csw.ExectueContidionSOA(context, alertMsg);
    }
    #endregion
}

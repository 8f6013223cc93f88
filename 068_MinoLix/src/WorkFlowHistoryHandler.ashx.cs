/*
 * Handles every request by transferring it server-side to the workflow history page, which then
 * produces the response; IsReusable returns false, so instances are not reused across requests.
 */
using System.Web;
using System.Web.Services;
using MinoLix.Util.Xml;

public class WorkFlowHistoryHandler : IHttpHandler
{
    #region Property
    public void ProcessRequest(HttpContext context)
    {
        context.Server.Transfer("~/WorkFlow/WorkFlow/WorkFlowHistory.aspx");
    }
    private string errorInfo = string.Empty;
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow ccs = new ContidionSoaWorkFlow();
        ccs.ExectueContidionSOA(context, alertMsg);
    }

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

    #endregion
}

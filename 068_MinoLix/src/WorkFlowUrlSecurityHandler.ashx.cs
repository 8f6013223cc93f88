/*
 * Generates a new GUID and asks WorkFlowClientAdapter to record it as a workflow URL sign, then
 * writes either the GUID or "ERROR" followed by the adapter's error text to the response.
 */
using System;
using System.Web;
using System.Web.SessionState;

public class WorkFlowUrlSecurityHandler : IHttpHandler
{

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {
        string msg = "";
        WorkFlowClientAdapter wfClientAdpt = new WorkFlowClientAdapter();
        Guid guid = Guid.NewGuid();
        string guidStr = guid.ToString();
        string sErr;
        if (wfClientAdpt.RecordWFUrlSign(guidStr,out sErr))
        {
            msg = guidStr;
        }
        else
        {
            msg = "ERROR" + sErr;
        }

        context.Response.Write(msg);
    }
}

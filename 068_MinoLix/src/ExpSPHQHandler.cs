/*
 * Handles a workflow request whose body is XML: ProcessRequest loads it, puts funCode and sourceID
 * into the shared wfhp object and dispatches on ExecMode to one of four adapter actions. Each
 * action leaves its result in reVal, which ProcessRequest then writes as the response body.
 * Success is "1", a failure is the adapter's error message, and ReturnSPHQType instead reports a
 * node type as "1" or "0".
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Handler;
using MinoLix.DA;
using MinoLix.Util;

public class ExpSPHQHandler : HandlerBaseClass
{
    #region fields
    /// <summary>
    /// Holds the function code and source ID read in ProcessRequest, which the action methods pass
    /// on to the adapter.
    /// </summary>
    private WorkFlowHandleParameter wfhp;
    private WorkFlowClientAdapter wfAdapter;
    private string errMsg;
    /// <summary>
    /// Response text; starts empty in the constructor so an unmatched mode returns an empty body.
    /// </summary>
    private string reVal;
    #endregion
    #region ctor
    public ExpSPHQHandler()
    {
        wfhp = new WorkFlowHandleParameter();
        reVal = "";
    }
    #endregion

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse resp = context.Response;

        System.IO.StreamReader sr = new System.IO.StreamReader(req.InputStream);
        string strParamContent = sr.ReadToEnd();

        XmlDocument xDoc = new XmlDocument();
        // With no resolver, DTDs or external entities referenced in the posted XML are not fetched
        // while loading.
        xDoc.XmlResolver = null;
        xDoc.LoadXml(strParamContent);

        // int.Parse throws if funCode is missing or not an integer, and nothing here catches it.
        wfhp.GNID = int.Parse(XmlOperator.GetInnerText(xDoc, "funCode"));
        wfhp.PKInfo = XmlOperator.GetInnerText(xDoc, "sourceID");

        string execMode = XmlOperator.GetInnerText(xDoc, "ExecMode");

        // Created before dispatch because every action method uses wfAdapter; the actions depend
        // on ProcessRequest having set it and wfhp first.
        wfAdapter = new WorkFlowClientAdapter();
        switch (execMode)
        {
            case "deleteExceptionSPHQ":
                DeleteExceptionSPHQ(xDoc);
                break;
            case "returnSPHQType":
                ReturnSPHQType(xDoc);
                break;
            case "submitDeleteSPHQ":
                SubmitDeleteSPHQ(xDoc);
                break;
            case "rejectDeleteStep":
                rejectDeleteStep(xDoc);
                break;
            default:
                break;
        }
        resp.Write(reVal);
    }

    private void rejectDeleteStep(XmlDocument xDoc)
    {
        string rejectID = XmlOperator.GetInnerText(xDoc, "rejectID");
        string rejectRemind = XmlOperator.GetInnerText(xDoc, "rejectRemind");
        string userId = SessionUserId(xDoc);

        if (!wfAdapter.rejectDeleteStep(wfhp.GNID, wfhp.PKInfo, userId, rejectID, rejectRemind, out errMsg))
        {
            reVal = errMsg;
            return;
        }
        reVal = "1";
    }

    #region protected

    protected void DeleteExceptionSPHQ(XmlDocument xDoc)
    {
        string userId = SessionUserId(xDoc);
        if (!wfAdapter.DeleteFlowStep(wfhp.GNID, wfhp.PKInfo, userId, out errMsg))
        {
            reVal = errMsg;
            return;
        }
        reVal = "1";
    }

    protected void ReturnSPHQType(XmlDocument xDoc)
    {
        string flowID = XmlOperator.GetInnerText(xDoc, "flowID");
        bool nodeType = false;

        // Here "0" is a valid answer (node type false), not a failure; only a false return from
        // the adapter yields errMsg.
        if (wfAdapter.GetSPHQNodeType(wfhp, int.Parse(flowID), out nodeType, out errMsg))
        {
            reVal = nodeType ? "1" : "0";
            return;
        }
        reVal = errMsg;
    }

    protected void SubmitDeleteSPHQ(XmlDocument xDoc)
    {
        // AddDeleteFlowStep takes the whole wfhp, so the user goes into PrincipalID rather than
        // being passed separately as in the other actions.
        wfhp.PrincipalID = SessionUserId(xDoc);
        string flowStepID = XmlOperator.GetInnerText(xDoc, "flowStepID");
        string deleteType = XmlOperator.GetInnerText(xDoc, "deleteType");
        string note = XmlOperator.GetInnerText(xDoc, "note");
        if (wfAdapter.AddDeleteFlowStep(wfhp, deleteType, flowStepID, note, out errMsg))
        {
            reVal = "1";
            return;
        }
        reVal = errMsg;
    }
    #endregion

    public bool IsReusable
    {
        get { throw new Exception("The method or operation is not implemented."); }
    }
}

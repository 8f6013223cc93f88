/*
 * Handles a posted XML request that adds an expert-opinion record to a workflow step. It reads the
 * chosen users, the explanation, the deadline span, the opinion type and the attachment fields
 * from the body. It passes them, together with the workflow parameters taken from the context, to
 * WorkFlowClientAdapter.AddExpertMindRec. The response is plain text: either a fixed success
 * message or the adapter's error text.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Xml;
using System.Web.Configuration;
using MinoLix.Util.Xml;
using System.Web.SessionState;

/// <summary>
/// 添加专家意见的方式回写
/// </summary>
public class ChooseExpertMindEmpHandler : System.Web.IHttpHandler
{
    private WorkFlowClientAdapter WFAdapter;
    private string errMsg;
    private string outXml;
    private string reVal;
    public ChooseExpertMindEmpHandler()
    {
        WFAdapter = new WorkFlowClientAdapter();
        errMsg = string.Empty;
        outXml = string.Empty;
        reVal = string.Empty;
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        WorkFlowHandleParameter WFHandleParameter = WorkFlowUtil.GetHandleParameter(context);
        XmlDocument doc = new XmlDocument();
        doc.Load(request.InputStream);
        string empIdList = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "UserIdList");
        string empNameList = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "UserNameList");
        string explainTxt = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExplainTxt");
        //截止时间
        double timeSpan = Convert.ToDouble(MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "TimeSpan"));
        //获取关键处理人类型
        string mindType = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "mindType"); //专家类型

        string AnnexName = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "AnnexName");
        string AnnexGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "AnnexGUID");

        if (WFAdapter.AddExpertMindRec(WFHandleParameter, empIdList, empNameList, explainTxt, timeSpan, mindType,AnnexName,AnnexGUID, out errMsg))
        {
            reVal = "操作成功";
        }
        else
        {
            reVal = errMsg;
        }
        
        response.Write(reVal);
    }
    public bool IsReusable
    {
        get
        {
            // Returning false makes ASP.NET create a new handler for each request, so the errMsg
            // and reVal fields never carry over between requests.
            return false;
        }
    }
}

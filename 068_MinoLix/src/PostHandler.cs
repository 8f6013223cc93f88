/*
 * Writes an HTML table of all usable posts from the workflow service, using the tableID request
 * value as the table id.
 */
using System.Data;
using System.Web;
using MinoLix.Util.Xml;

using MinoLix.OperateDataSet;

public class PostHandler : IHttpHandler
{

    public PostHandler()
    { }

    public bool IsReusable
    {
        // False makes ASP.NET create a new handler for each request.
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        WorkFlowClientAdapter WF = new WorkFlowClientAdapter();
        DataSet ds = new DataSet();
        string TableId = context.Request["tableID"];
        string strInfo = string.Empty;
        string strErrMsg = string.Empty;
        if (WF.GetAllUseAblePostInfo(out strInfo, out strErrMsg))
        {
            ds = DSXmlConvertor.GetDSFromXml(strInfo);
        }
        else
        {
            context.Items.Add("errorInfo", strErrMsg);
            // On failure the error text goes into context.Items, and the request is transferred to
            // the error page with its form data preserved.
            context.Server.Transfer("~/WorkFlow/ErrorMsg.aspx", true);
        }
        // tableID is HTML-attribute-encoded before it is passed to the table builder.
        string strHTML = JQTableCreator.GetJQTableHtml(ds, HttpUtility.HtmlAttributeEncode(TableId));
        context.Response.Write(strHTML);
    }
}

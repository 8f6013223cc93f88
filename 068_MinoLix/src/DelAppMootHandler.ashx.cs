/*
 * HTTP handler that deletes an approval step, using the raw POST body and the workflow handle
 * parameters taken from the context. On success it writes the refreshed approval history as grid
 * HTML, or the history error text if that fetch fails. If the deletion reports failure, it writes
 * the fixed marker exitsDelete.
 */
using System;
using System.Web;
using System.IO;
using System.Data;
using MinoLix.Util.Xml;

public class DelAppMootHandler : IHttpHandler
{
    /// <summary>
    /// Per-request state: IsReusable is false, so each request gets a new instance and these fields
    /// are never shared.
    /// </summary>
    private String errMsg;
    private String reVal;
    public DelAppMootHandler()
	{
        reVal = "";
	}

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpResponse response = context.Response;
        HttpRequest request = context.Request;

        //得到审批步骤参数
        WorkFlowHandleParameter handleParameter =
            WorkFlowUtil.GetHandleParameter(context);

        //执行步骤业务逻辑
        WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();

        // The whole request body is read as text and passed unparsed to DeleteAppMoot.
        StreamReader postDataStreamReader = new StreamReader(request.InputStream);
        String postData = postDataStreamReader.ReadToEnd();
        if (wfAdapter.DeleteAppMoot(handleParameter, postData, out errMsg))
        {
            String approveHistoryXml = String.Empty;
            //返回最新的审批历史
            if (wfAdapter.GetApproveResult(handleParameter, out approveHistoryXml, out errMsg))
            {
                // The history XML is turned into a DataSet, then rendered as the HTML table of an
                // approval-history grid.
                DataSet ds = DSXmlConvertor.GetDSFromXml(approveHistoryXml);
                MilaVan.EMGrid emGrid = new WorkFlowEMGridCreator().ApproveHistoryEmGrid(ds);
                reVal = emGrid.GetContentTableHtml();
            }
            else
            {
                reVal = errMsg;
            }
            
        }
        else
        {
            // The errMsg from DeleteAppMoot is not written; the client receives only this fixed
            // marker.
            reVal = "exitsDelete";
        }
        response.Write(reVal);
    }
}

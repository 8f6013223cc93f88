/*
 * HTTP handler that asks the workflow adapter for the chart markup of the workflow named by "WfId"
 * and returns it inside a minimal centered HTML page. The adapter's output is written as raw HTML
 * into a div. The stylesheet link resolves one level above the handler's URL.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

/// <summary>
/// Handler1 的摘要说明： ImageHandler
/// 使用Handler显示HTML
/// </summary>
public class ImageHandler : IHttpHandler
{
    /// <summary>
    /// 1. 由请求页面取参数WfId
    /// 2. 调适配器的工作流当前状态函数
    /// </summary>
    /// <param name="context"></param>
    public void ProcessRequest(HttpContext context)
    {
        WorkFlowClientAdapter oWorkFlowClientAdapter = new WorkFlowClientAdapter();
        string strWfId = context.Request["WfId"];

        string strMessage = string.Empty;
        string strImageUrl;
        // strImageUrl holds markup rather than a bare URL. It is written straight into the page
        // body.
        oWorkFlowClientAdapter.GetWFChartHTMLByWFID(strWfId, out strImageUrl, out strMessage);

        //创建返回页面
        context.Response.ContentType = "text/html";
        // Buffering holds all the following writes until the response is flushed at the end of the
        // request.
        context.Response.BufferOutput = true;

        context.Response.Write("<head><link href=\"../style/cssMain.css\" type=\"text/css\" rel=\"stylesheet\" /></head>");
        context.Response.Write("<body  style='text-align:center; background-color:White;'>");
        context.Response.Write("<div align=center>");
        context.Response.Write(strImageUrl);
        context.Response.Write("</div>");
        context.Response.Write("</body>");
    }

    public bool IsReusable
    {
        get
        {
            return false;
        }
    }
}

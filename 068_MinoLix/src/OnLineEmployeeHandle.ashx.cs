/*
 * HTTP handler that reads an XML command from the request body and acts on its operatorType node.
 * "unLine" removes the given user from the online-employee list, and "Refresh" writes the online
 * list as grid HTML. Apart from a successful Refresh, the reply is plain text: "1", or the
 * exception message if the operation threw.
 */
using System;
using System.Web;
using MinoLix.Web;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using System.Xml;

public class OnLineEmployeeHandle : HandlerBaseClass
{
    /// <summary>
    /// 创建Grid的类
    /// </summary>
    private CreateEMGrid cg;
    /// <summary>
    /// EMGrid的宽
    /// </summary>
    private string width;
    /// <summary>
    /// EMGrid的高
    /// </summary>
    private string height;
    /// <summary>
    /// 构造函数
    /// </summary>
    public OnLineEmployeeHandle()
    {
        cg = new CreateEMGrid();
        // Fixed grid size. The Refresh branch subtracts 30 from the height, so the grid is
        // rendered 961 high.
        width = "800";
        height = "991";
    }


    private OnLineEmpLinkRemServiceOp _OLService;

    public OnLineEmpLinkRemServiceOp OLService
    {
        get { return _OLService; }
        set { _OLService = value; }
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        System.Web.Caching.Cache Cache = context.Cache;

        // A new service object is created for every request, replacing whatever the OLService
        // setter held before.
        OLService = new OnLineEmpLinkRemServiceOp();

        System.IO.StreamReader reader = new System.IO.StreamReader(Request.InputStream);
        //获得客户送来的字符串 
        string str = reader.ReadToEnd();
        reader.Close();
        // The default reply. It is also sent for an unknown operatorType, because the default case
        // leaves it unchanged.
        string resultInfo = "1";
        // Parsing happens outside the try blocks, so an exception here is not turned into a text
        // reply.
        XmlDocument xdoc = XmlOperator.Load(str);
        string operatorType = XmlOperator.GetInnerText(xdoc, "operatorType");
        switch (operatorType)
        {
            case "unLine":
                try
                {
                    string userID = XmlOperator.GetInnerXml(xdoc, "userID");
                    OLService.DeleteOnLineEmployee(userID);
                }
                catch (Exception exp)
                {
                    resultInfo = exp.Message;
                }
                break;
            case "Refresh":
                try
                {
                    // Both values are set in the constructor. The early return after writing the
                    // grid HTML keeps resultInfo from being appended after it.
                    if (null != width && null != height)
                    {
                        System.Data.DataSet ds = OLService.GetOnLineEmployee();
                        Response.Write(cg.On_LineEmployeeEMGrid(cg.CreateEmGrid(), ds, Convert.ToInt32(width), Convert.ToInt32(height) - 30).GetContentTableHtml());
                        return;
                    }
                }
                catch (Exception exp)
                {
                    resultInfo = exp.Message;
                }
                break;
            default:
                break;
        }
        Response.Write(resultInfo);
    }


}

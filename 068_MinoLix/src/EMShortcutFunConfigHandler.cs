/*
 * Handles a posted XML body for the shortcut-function configuration. The body is read whole,
 * ExecMode picks the action, and UserID names the user.
 */
using System.Xml;
using System.Web;
using MinoLix.Handler;
using MinoLix.Util.Xml;

/// <summary>
///EMShortcutFunConfigHandler 的摘要说明
/// </summary>
public class EMShortcutFunConfigHandler : HandlerBaseClass
{
	public EMShortcutFunConfigHandler()
	{
        
	}
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        string reviceData = sr.ReadToEnd();
        XmlDocument xmlContext = XmlOperator.Load(reviceData);
        string strExecMode = XmlOperator.GetInnerXml(xmlContext, "ExecMode");
        string userID = XmlOperator.GetInnerXml(xmlContext, "UserID");
        switch (strExecMode)
        {
            // The entire raw body, not just one element, is passed to the save. Any exception is
            // caught and answered with the failure text instead of propagating.
            case "SaveShortcutFunList":
                try
                {
                    new EMShortcutFunConfigBiz().SaveShortcutFunConfig(userID, reviceData);
                    Response.Write("保存成功");
                }
                catch
                {
                    Response.Write("保存失败");
                }
                break;
            // Any other ExecMode writes nothing to the response.
            default:
                break;
        }
    }
}

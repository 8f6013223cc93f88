/*
 * Reads the whole posted request body as a string and hands it, with the context, to
 * EMApplyBack.DoProcess. The result's ToString() is written back as the response, so a null result
 * would throw instead of producing a reply.
 */
using System.Web;
using System.IO;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Handler;
using MinoLix.BeldeVex;

public class ApplyBackHandler : HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }
    /// <summary>
    /// 功能模块接收请求后，主处理函数，基类的函数
    /// </summary>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        StreamReader readString = new StreamReader(Request.InputStream);
        string strData = readString.ReadToEnd();

        EMApplyBack emAppBack = new EMApplyBack();
        object backStr = emAppBack.DoProcess(strData, context);
        Response.Write(backStr.ToString());
    }
}

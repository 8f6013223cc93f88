/*
 * Handles a posted XML request for a DControl operation. It parses the whole request body as XML,
 * gives a DControlAjax instance a client data cache and the application state, and writes the
 * string that ExecDControl returns straight to the response.
 */
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using System.IO;
using System.Runtime.CompilerServices;

public class DControlHandler : HandlerBaseClass
{
    /// <summary>
    /// 需要取得的参数，在此处取得
    /// </summary>
    /// <param name="context"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetValue(HttpContext context)
    {
        // This only forwards to the base. It lacks override, so it hides any base SetValue instead
        // of overriding it.
        base.SetValue(context);
    }
    /// <summary>
    /// 接收客户端请求,并向客户端回送应答
    /// 做法:解析Request请求，找到处理请求的处理类，并将处理结果收集起来
    /// 并写入到Response中
    /// </summary>
    /// <param name="context"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ProcessRequest(HttpContext context)
    {
        //获取Http请求、应答
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        //获取同步Application对象
        HttpApplicationState application = context.Application;
        //读取传入的参数值
        StreamReader str = new StreamReader(Request.InputStream);
        string Requests = str.ReadToEnd();
        XmlDocument Document = XmlOperator.Load(Requests);
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        // The cache keeps its data in application state, which every request to the application
        // shares.
        clientCache.DataCacheContainer = application;
        DControlAjax dControlAjax = new DControlAjax();
        dControlAjax.ClientDataCache = clientCache;
        dControlAjax.EMApplication = application;
        context.Response.Write(dControlAjax.ExecDControl(Document));
    }
}

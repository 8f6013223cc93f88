/*
 * Takes an XML configuration sent as the raw request body and hands its text to the update call on
 * a new AccessROServer. If the update reports success, it rebuilds the EMUILanguage entry of the
 * data cache kept in application state and answers "0". On failure the response body is empty, so
 * a client tells the two apart only by that text.
 */
using System.Web;
using NLog;
using System.Web.SessionState;
using System.IO;
using System.Xml;
using MinoLix.Handler;
using MinoLix.GeneralService;
using MinoLix.Util;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using EMDataCache;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// ConfigButtonTitleHandler
/// </summary>
public class ConfigButtonTitleHandler : MinoLix.Handler.HandlerBaseClass
{

    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);

    }

    public override void ProcessRequest(HttpContext context)
    {

        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState appStatus = context.Application;


        //获取request中的信息
        StreamReader sr = new StreamReader(request.InputStream);//HTTP请求中的信息通过流的方式进行发送，在接收到request之后对request的流进行读取
        // The whole body is read before parsing, so XmlOperator.Load sees the complete XML text
        // and not part of the stream.
        string configStr = sr.ReadToEnd();
        XmlDocument xmlDoc = XmlOperator.Load(configStr);

        AccessROServer ser = new AccessROServer();
        string resultStr = "";
        string errorMsg;
        //执行更新
        if (ser.GetButtonTileConfig().Update(xmlDoc.InnerXml , out errorMsg))
        {
            EMClientDataCache emclinetDataCache = new EMClientDataCache();
            // The cache lives in HttpApplicationState, so the refresh below is seen by every
            // session of the application.
            emclinetDataCache.DataCacheContainer = appStatus;//从HttpApplicationState中取得数据
            emclinetDataCache.RefreshCache<EMUILanguage>();

            // "0" is the only success marker; when the update fails, resultStr keeps its initial
            // empty value.
            resultStr = "0";
        }

        response.Write(resultStr);
    }
}

/*
 * Handles page layout and widget requests by reading the request body once, taking ExecMode from
 * the request values or, if it is absent, from that body parsed as XML, and passing it to a
 * matching EMLayOutDataBiz method. Modes that act for the user resolve the user ID through the
 * GUID parameter. Whatever string the chosen method returns is written back as the whole response.
 */
using System.Web;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using MinoLix.Handler;
using MinoLix.OperateGUID;

public class EMLayOutHandler : HandlerBaseClass
{
    public EMLayOutHandler()
    {
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;
        // The body can be read only once, so it is kept here for both the ExecMode fallback and
        // the GetWidgetSearchGUID case.
        StreamReader sr = new StreamReader(request.InputStream);
        string strxml = sr.ReadToEnd();
        string execMode = context.Request["ExecMode"];
        // The Request indexer searches query string, form, cookies and server variables; the body
        // is parsed as XML only when none of them holds ExecMode.
        if (string.IsNullOrEmpty(execMode))
        {
            XmlDocument xmlRequest;
            xmlRequest = MinoLix.Util.Xml.XmlOperator.Load(strxml);
            //执行的逻辑方法
            execMode = XmlOperator.GetInnerText(xmlRequest, "ExecMode");
        }

        //返回的字符串，会显示在客户端
        string strResult = "";

        EMLayOutDataBiz eltBiz = new EMLayOutDataBiz(context.Application);

        // A mode that matches no case leaves strResult empty, so the client gets an empty
        // response.
        switch (execMode)
        {
            case "SaveConfig"://保存配置信息
                strResult = eltBiz.SaveLayOutConfig(GetSessionUserID(context), context.Request["StrXml"]);
                break;
            case "SetDefault"://恢复系统默认配置
                strResult = eltBiz.SetDefaultLayOut(GetSessionUserID(context));
                break;
            case "ApendWidget"://增加或删除 窗体
                strResult = eltBiz.ApendWidget(context.Request["WidgetId"], context.Request["SessionXml"]);
                break;
            case "RefreshWidget"://刷新窗体
                #region
                // Counts below 2 become 1: "0" or "-3" sends 1, while "5" sends 5. A missing or
                // non-numeric value makes int.Parse throw.
                if (int.Parse(context.Request["ShowRowsCount"]) > 1)
                {
                    strResult = eltBiz.RefreshWidget(context.Request["WidgetId"], context.Request["WidgetWidth"], context.Request["SessionXml"], context.Request["GUID"], int.Parse(context.Request["ShowRowsCount"]));
                }
                else
                {
                    strResult = eltBiz.RefreshWidget(context.Request["WidgetId"], context.Request["WidgetWidth"], context.Request["SessionXml"], context.Request["GUID"], 1);
                }
                #endregion
                break;
            case "SaveWidgetConfig":	//保存我的桌面个性化设置
                strResult = eltBiz.SaveWidgetsConfig(GetSessionUserID(context), context.Request["WidgetIDs"]);
                break;
            case "GetWidgetSearchGUID":
                #region
                EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();
                // The cache reads from the application state that all requests share.
                clientDataCache.DataCacheContainer = application;
                strResult = eltBiz.GetRemindSearchGUID(strxml, clientDataCache);
                #endregion
                break;
        }

        context.Response.Write(strResult);
    }

    /// <summary>
    /// 当前登录用户，取自页面GUID对应的会话。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    private string GetSessionUserID(HttpContext context)
    {
        // The session is loaded again from the GUID request value on every call.
        EMLoaderGUID loader = new EMLoaderGUID();
        loader.GUID = context.Request["GUID"];
        loader.LoadGUID();
        return loader.EMSessionBaseInfo.CurrentUserID;
    }
}

/*
 * HTTP handler that reads the whole request body as an XML document, runs the default-value batch
 * on it, and writes the returned text straight into the response.
 */
using System.Xml;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using EntityClass;
using MinoLix.Handler;
using System.Web.Caching;
using MinoLix.DefaultValue;

/// <summary>
/// 重载父类，用于EasyUI中使用的默认值设置
/// </summary>
public class DefaultValueHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// 构造方法
    /// </summary>
    public DefaultValueHandler()
    {
    }


    /// <summary>
    /// 设置缓存值，注：先调用父类在作本类操作。
    /// </summary>
    /// <param name="context"></param>
    protected void SetValue(HttpContext context)
    {
        // Forwards straight to the base class with the same context.
        base.SetValue(context);
    }



    /// <summary>
    /// 处理
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState application = context.Application;
        // The body is read to its end in one pass, so the entire posted XML is held in memory as a
        // string before parsing.
        StreamReader sr = new StreamReader(Request.InputStream);
        string content = sr.ReadToEnd();

        XmlDocument xmlDoc = MinoLix.Util.Xml.XmlOperator.Load(content);

        //替进公共缓存类方法参数;
        EMDataCache.EMClientDataCache emClientCache = new EMDataCache.EMClientDataCache();
        emClientCache.DataCacheContainer = application;

        //执行默认值批处理
        EMDefaultValue defaultValueEntity = new EMDefaultValue();
        // The batch result is written as-is, with no content type set here.
        context.Response.Write(defaultValueEntity.ExecDefualtValue(xmlDoc));
    }

}

/*
 * Handles a cite-data request by passing the context to SetValue, then to a CiteDataHandlerBiz
 * whose Load does the work.
 */
using System.Web;
using MinoLix.Handler;

public class CiteDataHandler : HandlerBaseClass
{
    /// <summary>
    /// 引用数据
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(HttpContext context)
    {
        SetValue(context);
        CiteDataHandlerBiz Biz = new CiteDataHandlerBiz(context);//实例化biz
        Biz.Load();
    }
}

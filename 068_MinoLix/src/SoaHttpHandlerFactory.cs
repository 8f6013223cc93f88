/*
 * Serves each request with a new handler whose type name comes from the last URL segment, after
 * the context is passed to WorkFlowUtil.
 */
using System;
using System.Web;
using DevExpress.Web.ASPxPivotGrid;
using System.Web.UI;
using DevExpress.XtraCharts;

public class SoaHttpHandlerFactory :IHttpHandlerFactory
{
    public SoaHttpHandlerFactory()
	{
	}



    #region IHttpHandlerFactory 成员

    public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
    {
       string ashxName= GetAshxPageName(url);
       WorkFlowUtil.SetContext(context, context.Request);
       // Everything from the first dot on is dropped, so "/svc/Foo.ashx" creates the type "Foo".
       // Type.GetType must find that type and it must implement IHttpHandler, or this line throws.
       return  (IHttpHandler)Activator.CreateInstance(Type.GetType(ashxName.Split('.')[0]));
}

    private string GetAshxPageName(string url)
    {
        string[] aryUrl = url.Split('/');
        return aryUrl[aryUrl.Length - 1];
    }
    public bool IsReusable
    {
        get { return false; }
    }
    public void ReleaseHandler(IHttpHandler handler)
    {
    }

    #endregion
}

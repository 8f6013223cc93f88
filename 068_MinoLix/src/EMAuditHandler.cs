/*
 * Receives an XML document in the HTTP request body, parses it, passes it to EMAuditing to run,
 * and writes the audit result string straight back as the response. The parsed document is kept in
 * oDoc, which the doc property exposes, and _res holds the last result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml ;
using MinoLix.Util.Xml;
using MinoLix.Handler;

public class EMAuditHandler : HandlerBaseClass 
{
  private XmlDocument oDoc;
  private string _res;

  public EMAuditHandler()
  {
   
  }
  public XmlDocument doc
  {
    get{return oDoc;}
    set{oDoc=value ;}
  }
  protected void SetValue(HttpContext context)
  {
    base.SetValue(context);
  }
  public override void ProcessRequest(HttpContext context)
  {
    { 
     base.SetValue(context);

     HttpRequest request=context.Request;
     HttpResponse response=context.Response;
     HttpApplicationState application = context.Application;
     //最终接收处理解析XML文档信息程序
     System.IO .StreamReader stream=new System.IO .StreamReader(request.InputStream);
     String XmlText;
     XmlText = stream.ReadToEnd();
     oDoc = XmlOperator.Load(XmlText);
     EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();
     clientDataCache.DataCacheContainer=application;
     EMAuditing auditing=new EMAuditing();
     auditing.doc=oDoc;
     _res=auditing.ExecAuditing();
     context.Response.Write(_res);
   }
  }
}

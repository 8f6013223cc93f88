/*
 * HTTP handler that reads an XML request body holding ExecMode, VisibleFieldList and GNID. It
 * modifies or adds a module's default output field list through AccessROServer. The reply is a
 * two-character code: "01"/"00" for Update success/failure, "11"/"10" for Insert success/failure.
 */
using System.Web;
using System.IO;
using System.Xml;
using System.Web.SessionState;
using System.Runtime.CompilerServices;
using MinoLix.Handler;
using MinoLix.Util.Xml;



public class FunctionModuleDefFieldsHandler : HandlerBaseClass
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FunctionModuleDefFieldsHandler()
    {
         
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;

        AccessROServer ser = new AccessROServer();



        //传入的参数
        StreamReader objStreamReader = new StreamReader(request.InputStream);
        string strXml = objStreamReader.ReadToEnd();

        XmlDocument myXmlDoc = XmlOperator.Load(strXml);
        string strExecMode = XmlOperator.GetInnerText(myXmlDoc, "ExecMode");
        string strFieldStr = XmlOperator.GetInnerText(myXmlDoc, "VisibleFieldList");
        // GNID must parse as an int; otherwise int.Parse throws before any code is written.
        int iFunCode = int.Parse(XmlOperator.GetInnerText(myXmlDoc, "GNID"));

        string strMessage = "";


        // Any other ExecMode writes an empty response. The strMessage filled by the calls is never
        // sent back.
        switch (strExecMode)
        {
            case "Update":  //修改输出字段控制  Modify  
                if (ser.GetFunModuleDefaultFieldConfig().Modify(iFunCode, strFieldStr, out strMessage))
                {
                    context.Response.Write("01");
                }
                else
                {
                    context.Response.Write("00");
                }
                break;
            case "Insert":  //增加输出字段控制 Add
                if (ser.GetFunModuleDefaultFieldConfig().Add(iFunCode, strFieldStr, out strMessage))
                {
                    context.Response.Write("11");
                }
                else
                {
                    context.Response.Write("10");
                }
                break;
        }

    }
}

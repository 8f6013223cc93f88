/*
 * Handles report-template requests posted as an XML document. It reads the body, takes the ID,
 * language and operatorWay values, and uses a MangerReportBll built for that language either to
 * delete the report with that ID or to return grid markup. The resulting string is written to the
 * response.
 */
using System.IO;
using MinoLix.Handler;
using System.Web;

// 添加引用
using System.Xml;
using System.Web.SessionState;
using MinoLix.Util.Xml;

public class ManageReportTempHandler : HandlerBaseClass
{
    string reVal;
    string lang;//界面语言

    public ManageReportTempHandler()
    {
        lang = "";
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        // 应用程序级别变量
        HttpApplicationState appState = context.Application;
        //读取从浏览器传过来的xml配置文档
        StreamReader srReader = new StreamReader(Request.InputStream);
        string strReader = srReader.ReadToEnd();
        XmlDocument oDoc = XmlOperator.Load(strReader);
        //根节点技术标准编号
        string stdNum = XmlOperator.GetInnerText(oDoc, "ID");
        //get the language to know which terms is choose.
        lang = XmlOperator.GetInnerText(oDoc, "language");
        //get the operator that will do by seesion   
        string operWay = XmlOperator.GetInnerText(oDoc, "operatorWay");
        // Built before the switch, so it is created even when operatorWay matches neither case.
        MangerReportBll MB = new MangerReportBll(lang);
        switch (operWay)
        {
            case "DeleteReport":
                reVal= MB.DeleteReport(stdNum);
                break;
            case "refreshGrid":
                string EMGrid = MB.GetEMGrid();
                reVal = EMGrid;
                break;

        }
        // Writes reVal, which stays unchanged when neither case matches.
        Response.Write(reVal);


    }
}

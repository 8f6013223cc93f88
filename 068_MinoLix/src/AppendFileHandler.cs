/*
 * Serves attachment requests posted as an XML document in the request body. The handler reads the
 * whole body, loads it with XmlOperator, takes the SourceID, GUID, Language and operatorWay
 * values, and branches on operatorWay. Every branch leaves its answer as a string in reVal, which
 * is written to the response unchanged. The "operation" branch goes through operationappendfile,
 * which builds its own EMAppendFile from the same values.
 */
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using MilaVan;
using MinoLix.EMAppendFile;
using EMDataCache;
using MinoLix.Handler;
using MinoLix.Util.Xml;



public class AppendFileHandler : HandlerBaseClass
{
    /// <summary>
    /// Set only by the switch case that matches; when operatorWay matches no case, whatever the
    /// field already holds is what gets written.
    /// </summary>
    private string reVal;
    /// <summary>
    /// Assigned in ProcessRequest before the switch, because operationappendfile reads it from the
    /// field rather than taking it as a parameter.
    /// </summary>
    private string Lang;

    public AppendFileHandler()
        : base()
    {
        Lang = "";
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

        // Load the XML returned from the Client.
        XmlDocument oDoc = XmlOperator.Load(strReader);

        //根节点源单据ID（这里用的是业务单据ID）
        string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
        //根节点文件GUID
        string GUID = XmlOperator.GetInnerText(oDoc, "GUID");
        //语言类型
        this.Lang = XmlOperator.GetInnerText(oDoc, "Language");

        EMAppendFile EMFile = new EMAppendFile(GUID, sourceID, Lang);

        //get the operator that will do by session         
        string operWay = XmlOperator.GetInnerText(oDoc, "operatorWay");
        switch (operWay)
        {
            case "operation":
                reVal = operationappendfile(oDoc, context, GUID, sourceID);
                break;
            case "refreshGrid":
                // The grid is built at a fixed size of 800 by 500, and only its content table HTML
                // is returned.
                EMGrid appendFileGrid = EMFile.GetEMGrid(800, 500);
                reVal = appendFileGrid.GetContentTableHtml();
                break;
            case "refreshFileList":
                reVal = EMFile.GetFileListStr(oDoc);
                break;

            case "deleteFile":
                MinoLix.EMAppendFile.EMAppenFileServer appenServer = new EMAppenFileServer();
                string FileID = XmlOperator.GetInnerText(oDoc, "FileID");
                // On success the refreshed file list is returned, so the client gets the updated
                // list in the same round trip; on failure it gets the ERROR-prefixed text.
                if (appenServer.Delete(FileID))
                {
                    reVal = EMFile.GetFileListStr(oDoc);
                }
                else
                {
                    reVal = "ERROR:删除失败";
                }
                break;
        }
        Response.Write(reVal);

    }

    /// <summary>
    /// Call this only after Lang has been set, as ProcessRequest does, or the EMAppendFile is built
    /// with an empty language.
    /// </summary>
    public string operationappendfile(XmlDocument oDoc, HttpContext context, string GUID, string sourceID)
    {
        EMAppendFile EMFile = new EMAppendFile(GUID, sourceID, Lang);
        // 应用程序级别变量
        HttpApplicationState appState = context.Application;
        EMClientDataCache appDataCache = new EMClientDataCache();
        appDataCache.DataCacheContainer = appState;
        string _operationResult = EMFile.ExecAppendFile(oDoc);
        return _operationResult;
    }
}

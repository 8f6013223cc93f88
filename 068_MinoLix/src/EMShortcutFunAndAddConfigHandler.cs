/*
 * Handles a POST whose XML body names an operation in ExecMode; only SaveShortcutFunList is
 * handled, and any other value writes an empty response. For that case it wraps the posted row XML
 * in a DataSet document with an inline schema. It passes that document, with the user ID, to the
 * remote service obtained through AccessROServer, then writes either a success text or ERROR
 * followed by the service's message.
 */
using System.Web;
using System.IO;
using System.Xml;
using MinoLix.BeldeVex;
using MinoLix.Handler;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

/// <summary>
/// 保存快捷常用菜单与快捷新增菜单
/// </summary>
public class EMShortcutFunAndAddConfigHandler : HandlerBaseClass
{
    // 字段 
    private AccessROServer link = null;

    /// <summary>
    /// The AccessROServer instance is created per handler and supplies the remote service interface
    /// when a save runs.
    /// </summary>
    public EMShortcutFunAndAddConfigHandler()
    {
        link = new AccessROServer();
    }

    /// <summary>
    /// 处理请求的方法
    /// </summary>
    public override void ProcessRequest(HttpContext context)
    {

        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        StreamReader sr = new StreamReader(request.InputStream);
        string xmlstr = sr.ReadToEnd();
        XmlDocument _Doc = XmlOperator.Load(xmlstr);

        // Fields are read with GetInnerXml, so markup inside an element is kept as text; dataXml
        // depends on this to carry its row elements.
        string execMode = XmlOperator.GetInnerXml(_Doc, "ExecMode");
        string datastr = "";
        #region 保存快捷菜单
        switch (execMode)
        {
                
            case "SaveShortcutFunList":
                    
                EMShortcutFunAndAddConfig.IEMShortcutFunAndAddConfigServerService iService = link.GetShortcutFunAndAddConfigServer();

                // Opening of a serialized DataSet: NewDataSet with an inline XSD for a table named
                // Table whose columns are UserID, FunCode, FunName, IsShortcutFun, IsShortcutAdd
                // and OrderID.
                string strXslt = @"<?xml version=""1.0"" encoding=""utf-16""?><NewDataSet><xs:schema id=""NewDataSet"" xmlns="""" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" xmlns:msdata=""urn:schemas-microsoft-com:xml-msdata""><xs:element name=""NewDataSet"" msdata:IsDataSet=""true"" msdata:UseCurrentLocale=""true""><xs:complexType><xs:choice minOccurs=""0"" maxOccurs=""unbounded""><xs:element name=""Table""><xs:complexType><xs:sequence><xs:element name=""UserID"" type=""xs:string"" minOccurs=""0"" /><xs:element name=""FunCode"" type=""xs:int"" minOccurs=""0"" /><xs:element name=""FunName"" type=""xs:string"" minOccurs=""0"" /><xs:element name=""IsShortcutFun"" type=""xs:boolean"" minOccurs=""0"" /><xs:element name=""IsShortcutAdd"" type=""xs:boolean"" minOccurs=""0"" /><xs:element name=""OrderID"" type=""xs:int"" minOccurs=""0"" /></xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>";


                string dataXml = XmlOperator.GetInnerXml(_Doc, "dataXml");
                    
                    
                    
                // Posted rows go between the schema and the closing tag, so dataXml has to be a
                // run of Table elements for the result to form that DataSet. For example, one
                // Table element holding FunCode 5 gives a one-row table.
                strXslt += dataXml + "</NewDataSet>";

                string userID = XmlOperator.GetInnerXml(_Doc, "UserID");
                string errMsg = "";
                if (!iService.SaveShortcutData(userID, strXslt, out errMsg))
                {
                    // The service's message is appended straight after ERROR, with no separator.
                    datastr = "ERROR" + errMsg;
                }
                else
                {
                    datastr = "保存成功！";
                }
                
                    
                break;
        }
        #endregion

        response.Write(datastr);
    }
}

/*
 * HTTP handler that reads an XML command from the raw request body, branches on its ExecMode
 * element, and writes a single plain string back. The GetModeInterpret branch fetches data through
 * CalnoTro and returns a text column. The saveContractTemplate branch downloads stored contract
 * content and saves it again through GetSaveContractTemplateGuid, returning the new id or an error
 * code.
 */
using System;
using System.Xml;
using System.Web;

using MinoLix.UpLoadFile;
using MinoLix.UpLoadFile.BL;
using RemObjects.SDK.Types;
using MinoLix.Handler;
using MinoLix.Util.Xml;

/// <summary>
/// DraftBargaingEMGrid 的摘要说明
/// </summary>
public class DraftBargaingEMGridHandler : HandlerBaseClass
{
    public DraftBargaingEMGridHandler()
    {
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        // The whole body is read as one string and parsed as XML, so the client must post an XML
        // document rather than form fields.
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        String XmlString = sr.ReadToEnd();
        XmlDocument xml = MinoLix.Util.Xml.XmlOperator.Load(XmlString);
        string ExecMode = XmlOperator.GetInnerText(xml, "ExecMode");//命令 

        string str = "";
        // An ExecMode that matches neither case leaves str empty, so the response body is empty.
        switch (ExecMode)
        {               
            case "GetModeInterpret":            
                {
                    int funCode = Convert.ToInt32(XmlOperator.GetInnerText(xml, "funCode"));
                    string Keyfield = XmlOperator.GetInnerText(xml, "Keyfield");
                    
                    //z_异形Grid模式解释表
                    MinoLix.CommonService.CalnoTro calnoTro = new MinoLix.CommonService.CalnoTro();
                    System.Data.DataSet ds = new System.Data.DataSet();

                    string retXml;
                    string msg;
                    // When GetDataXml returns false, str stays empty. On success the loop
                    // overwrites str for each row, so the response is the 说明 value of the last row
                    // of the first table; with rows 'a' and 'b', the client receives 'b'.
                    if (calnoTro.GetDataXml(funCode, Keyfield, out retXml, out msg))
                    {
                        ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(retXml);
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            str = dr["说明"].ToString();                       
                        }
                    }
                    break;
                }

            case "saveContractTemplate":
                {
                    string strContractID = XmlOperator.GetInnerText(xml, "contractID");
                    string strContractName = XmlOperator.GetInnerText(xml, "contractName");
                    str = GetSaveContractTemplateGuid(strContractID, strContractName, context);
                }
                break;
        }
        context.Response.Write(str);
    }

    /// <summary>
    /// Returns "-2" when contractName has no dot, "-1" when any step throws, and otherwise the id
    /// produced by SaveBinaryDataToDB.
    /// </summary>
    public string GetSaveContractTemplateGuid(string contractID, string contractName, HttpContext context)
    {
        string guId = "";
        Binary b;
        int lastIndex;
        string returnValue;
        try
        {
            b = new Binary();
            lastIndex = contractName.LastIndexOf('.');
            if (lastIndex == -1)
            {
                returnValue = "-2";
            }
            else
            {
                // Takes the extension with its dot: for "draft.doc", lastIndex is 5 and
                // Substring(5, 4) gives ".doc".
                string fileExten = contractName.Substring(lastIndex, contractName.Length - lastIndex);
                DownLoadFileBLL download = new DownLoadFileBLL();
                string strImageFieldName = "合同内容";
                string strKeyField = "编号";
                string tempHandlerStr = contractID;

                string hiddenid = "305";
                string ipAndPort = "";
                           
                UpLoadFileSer upLoadFileSer = new UpLoadFileSer();
                            
                // Fetches the stored content whose key column 编号 equals contractID, taking it from
                // the content column 合同内容.
                byte[] bytes = download.DownFileOutSream(ipAndPort, strKeyField, tempHandlerStr,
                    strImageFieldName, int.Parse(hiddenid), "", context.Application);

                if (b == null)
                {
                    returnValue = "-1";
                }
                else
                {
                    System.IO.Stream realStream = b;
                    System.Guid guid = Guid.NewGuid();
                    realStream.Read(bytes, 0, bytes.Length);
                    guId = guid.ToString();

                    UpLoadFileBiz upLoadFileBiz = new UpLoadFileBiz();                  
                    // guId is an out argument, so the id returned by the save replaces the
                    // Guid.NewGuid value set just above.
                    upLoadFileBiz.SaveBinaryDataToDB(bytes, out guId);
                    returnValue = guId;
                }
            }
        }
        catch
        {
            guId = "-1";
            returnValue = guId;
        }
        return returnValue;
    }
}

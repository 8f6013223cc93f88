/*
 * Dispatches audit requests carried in an XML document to an EMAuditingServer. A caller sets doc
 * and then calls ExecAuditing, which reads the ExecMode element and pulls the other elements that
 * mode needs. It then calls the matching server method and returns the result as a string.
 * ObtainCooperationHistory instead builds its own small XML request from a source ID and a GUID.
 * The server object is created once in the constructor and reused by every call.
 */
using System;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.BaseBusiness;
using MinoLix.DataBaseClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using DevExpress.Web;
using MinoLix.Auditing;


using System.ServiceModel;
using MinoLix.Common.EmException;

public class EMAuditing
{
    
    /// <summary>
    /// This single server instance is created in the constructor, and every request from this
    /// object goes through it.
    /// </summary>
    MinoLix.Auditing.EMAuditingServer auditingser;

    /// <summary>
    /// ExecAuditing reads this request document. It must be set through doc before that call,
    /// because it is not checked for null.
    /// </summary>
    XmlDocument oDoc;
    public XmlDocument doc
    {
        get
        {
            return this.oDoc;
        }
        set
        {
            this.oDoc = value;
        }
    }

    public EMAuditing()
    {
         auditingser = new MinoLix.Auditing.EMAuditingServer();
    }


    /// <summary>
    /// 审批调用的接口
    /// </summary>
    /// <returns>string</returns>
    public string ExecAuditing()
    {
        string cResponse = "";
        // ExecMode selects the branch. An unknown or missing mode matches no case, so the method
        // returns an empty string.
        string sType = XmlOperator.GetInnerText(oDoc, "ExecMode");
        switch (sType)
        {
                case "GetButton":
                    string sGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                    // XML element names are case-sensitive: this branch reads "sourceID", while
                    // the ExecuteCheck branch reads "SourceID".
                    string sourceID = XmlOperator.GetInnerText(oDoc, "sourceID");
                    cResponse = SetButton(sourceID, sGUID);
                    break;
            case "CHECK":               
                // Passes the whole document, including its declaration (OuterXml), with the mode
                // text "CHECK". The FANAUDIT branches pass only InnerXml.
                bool b=auditingser.ApplyForCooperation(oDoc.OuterXml, sType);
                // This result is not lower-cased, so the branch answers "True" or "False", unlike
                // the branches that answer "true" or "false".
                cResponse = b.ToString();
                break;
            case "HasChecked":
                string no = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");

                bool hasCheck = HasChecked(no);
                cResponse = hasCheck.ToString();
                break;
            case "DeleteRecord":

                string sourceID1 = XmlOperator.GetInnerText(oDoc, "sourceID");
                string sGUID1 = XmlOperator.GetInnerText(oDoc, "GUID");
                string primaryKeyValue = XmlOperator.GetInnerText(oDoc, "KeyFieldVal");

                bool canDel = DeleteRecord(sourceID1, sGUID1, primaryKeyValue);
                cResponse = canDel.ToString().ToLower();
             
                break;
            case "ExecuteCheck":
              
                string sourceID2 = XmlOperator.GetInnerText(oDoc, "SourceID");
                string sGUID2 = XmlOperator.GetInnerText(oDoc, "GUID");
                string sResult = XmlOperator.GetInnerText(oDoc, "Result");
                string sSuggestion = XmlOperator.GetInnerText(oDoc, "Suggestion");
               bool b1 = auditingser.ExecuteCheck(sourceID2, sGUID2, sResult, sSuggestion);
               cResponse = b1.ToString().ToLower();
               break;
            case "addUnCheck":
               // The addUnCheck, deleteUnCheck, AdminUnCheck and CheckAudit branches all send the
               // document with the fixed type "FANAUDIT" rather than their ExecMode.
               bool b2 = auditingser.ApplyForCooperation(oDoc.InnerXml, "FANAUDIT");
               cResponse = b2.ToString().ToLower();
               break;
            case "deleteUnCheck":
               bool b3 = auditingser.DeleteCooperation(oDoc.InnerXml, "FANAUDIT");
               cResponse = b3.ToString().ToLower();
               break;
            case "AdminUnCheck":
                cResponse = auditingser.ResponseCooperation(oDoc.InnerXml,"FANAUDIT").ToString().ToLower();
                break;
            case "CheckAudit":
                // This result is also left in the server's own casing.
                cResponse = auditingser.PopedomToClick(oDoc.InnerXml, "FANAUDIT").ToString();
                break;
                
        }
        return cResponse;
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    /// <returns>该功能ID下，具有审批权限的所有按钮</returns>
    private string SetButton(string sourceID,string GUID)
    {
        return auditingser.SetButton(sourceID, GUID);
    }

    private bool DeleteRecord(string sourceID, string GUID, string primaryKeyValue)
    {
        return auditingser.DeleteRecord(sourceID, GUID, primaryKeyValue);
    }

    /// <summary>
    /// sourceID  "GNID"过滤字段
    /// GUID      "GNMS"过滤字段
    /// </summary>
    /// <param name="sourceID"></param>
    /// <param name="GUID"></param>
    /// <returns></returns>
    public string ObtainCooperationHistory(string sourceID,string GUID)
    {
        //声明
        XmlDocument mdoc = new XmlDocument();
        XmlOperator.CreateUtf8XmlDeclaration(mdoc);
     

        //附加根节点
        XmlElement root = mdoc.CreateElement("Popedom");

        //附加子节点
        mdoc.DocumentElement.AppendChild(root);

        
        //添加属性
        XmlOperator.AddXmlElement(mdoc, root, "SourceID", sourceID);
        XmlOperator.AddXmlElement(mdoc, root, "GUID", GUID);

        string sXml = mdoc.OuterXml;
        // The request XML holds SourceID and GUID elements under a Popedom element and is sent
        // with type "CHECK". The server's history string is returned as is.
        return auditingser.ObtainCooperationHistory(sXml, "CHECK");
       
    }

    private bool HasChecked(string no)
    {
        bool cResponse = false;

        cResponse = auditingser.HasChecked(no);

        return cResponse;
    }

    private string GenerateButton(string receivedXml, string stype)
    {
        string cResponse = "";
        return cResponse = auditingser.GenerateButton(receivedXml, stype);
      
    }
  
}

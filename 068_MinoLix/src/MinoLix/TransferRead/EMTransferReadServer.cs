/*
 * Builds small Popedom XML requests and forwards them to the cooperation service under the
 * category "TRANSFERREAD", plus one grid-caption lookup through the grid data service.
 * DeleteRecord, SetButton, ObtainCooperationHistory and ApplyForCooperation each create a fresh
 * document, add a UTF-8 declaration and append a Popedom element. That element gets SourceID and
 * GUID children and any extra fields, and its OuterXml is sent. SetButton and
 * ObtainCooperationHistory return the service's string unchanged.
 */
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.DA;

namespace MinoLix.TransferRead
{
    public class EMTransferReadServer : AccessROServer
    {
        public EMTransferReadServer()
            : base()
        {
        }

        public void DeleteRecord(string sourceID, string GUID, string primaryKeyValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement popedomElem = xmlDoc.CreateElement("Popedom");
            // AppendChild on DocumentElement needs the declaration helper to have left a root
            // element in the document. Popedom is added beneath that root rather than becoming the
            // root.
            xmlDoc.DocumentElement.AppendChild(popedomElem);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "GUID", GUID);
            // Only DeleteRecord adds a Code element, which carries the primary key value of the
            // record.
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "Code", primaryKeyValue);
            string strPopedomXml = xmlDoc.OuterXml;

            GetCooperationServer().DeleteCooperationHistory(strPopedomXml, "TRANSFERREAD");
        }

        public string SetButton(string sourceID, string GUID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement popedomElem = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(popedomElem);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "GUID", GUID);
            string strPopedomXml = xmlDoc.OuterXml;

            string xml= GetCooperationServer().GenerateButton(strPopedomXml, "TRANSFERREAD");
            
            return xml;
        }

        public string ObtainCooperationHistory(string sourceID, string GUID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement popedomElem = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(popedomElem);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "GUID", GUID);
            string strPopedomXml = xmlDoc.OuterXml;

            string xml = GetCooperationServer().ObtainCooperationHistory(strPopedomXml, "TRANSFERREAD");

            return xml;
        }

        /// <summary>
        /// 查看是否已读
        /// </summary>
        /// <param name="no">查看编号(记录号)</param>
        /// <returns></returns>
        public bool HasReaded(string no)
        {
            bool hasReaded=false;
            string strErr;
            // The call's own return value and strErr are discarded. The result is whatever the
            // service assigns to the out flag, since an out argument must be set by the callee.
            GetCooperationServer().HasReaded(no, out hasReaded, out strErr);

            return hasReaded;
        }
        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            // Unlike the other members, this goes through gridDataServer() and passes the
            // service's XML and error message straight back out.
            return gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
        }

        /// <summary>
        /// 申请承办
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="GUID"></param>
        /// <param name="empcode"></param>
        /// <param name="empName"></param>
        /// <param name="Subject"></param>
        /// <returns></returns>
        public bool ApplyForCooperation(string sourceID, string GUID,string empcode,string empName, string Subject)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement popedomElem = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(popedomElem);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "GUID", GUID);
            // The employee code and handler name go in under Chinese element names, followed by
            // Subject.
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "员工编号", empcode);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "承办人姓名", empName);
            XmlOperator.AddXmlElement(xmlDoc, popedomElem, "Subject", Subject);
            string strPopedomXml = xmlDoc.OuterXml;

            // The boolean reply from the service is returned as is.
            return GetCooperationServer().ApplyForCooperation(strPopedomXml, "TRANSFERREAD");
        }
    }
}

/*
 * Wraps the cooperation and grid-data servers obtained from the AccessROServer base class for
 * auditing work. SetButton, DeleteRecord and ExecuteCheck each build a small UTF-8 XML request
 * whose Popedom element holds the source ID, the GUID and call-specific fields. They send it to
 * the cooperation server with the type "CHECK". The other methods pass caller-supplied XML and
 * mode straight through. No state is kept between calls, and each call fetches the server again.
 */
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.Auditing
{
    /// <summary>
    /// 审核协作服务
    /// </summary>
    public class EMAuditingServer : AccessROServer
    {
        public EMAuditingServer()
        { }

        public string SetButton(string sourceID, string GUID)
        {
            XmlDocument doc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(doc);
            XmlElement popedom = doc.CreateElement("Popedom");
            // Popedom is appended under doc.DocumentElement, so the declaration helper has to
            // leave a root element in the document; otherwise this line throws a
            // NullReferenceException.
            doc.DocumentElement.AppendChild(popedom);
            XmlOperator.AddXmlElement(doc, popedom, "SourceID", sourceID);
            XmlOperator.AddXmlElement(doc, popedom, "GUID", GUID);
            string xml = doc.OuterXml;
            return GetCooperationServer().GenerateButton(xml, "CHECK");
        }

        public bool DeleteRecord(string sourceID, string GUID, string primaryKeyValue)
        {
            XmlDocument doc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(doc);
            XmlElement popedom = doc.CreateElement("Popedom");
            doc.DocumentElement.AppendChild(popedom);
            XmlOperator.AddXmlElement(doc, popedom, "SourceID", sourceID);
            XmlOperator.AddXmlElement(doc, popedom, "GUID", GUID);
            // The record to delete is identified by primaryKeyValue under Code, alongside the same
            // SourceID and GUID that SetButton sends.
            XmlOperator.AddXmlElement(doc, popedom, "Code", primaryKeyValue);
            string xml = doc.OuterXml;
            return GetCooperationServer().DeleteCooperationHistory(xml, "CHECK");
        }

        public string GenerateButton(string receivedXml, string stype)
        {
            return GetCooperationServer().GenerateButton(receivedXml, stype);
        }

        public string ObtainCooperationHistory(string receivedXml, string stype)
        {
            return GetCooperationServer().ObtainCooperationHistory(receivedXml, stype);
        }

        public bool ExecuteCheck(string sourceID, string GUID, string result, string suggestion)
        {
            XmlDocument doc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(doc);
            XmlElement popedom = doc.CreateElement("Popedom");
            doc.DocumentElement.AppendChild(popedom);
            XmlOperator.AddXmlElement(doc, popedom, "SourceID", sourceID);
            XmlOperator.AddXmlElement(doc, popedom, "GUID", GUID);
            XmlOperator.AddXmlElement(doc, popedom, "Result", result);
            XmlOperator.AddXmlElement(doc, popedom, "Suggestion", suggestion);
            string xml = doc.OuterXml;
            // The audit answer goes through the server's ResponseCooperation with Result and
            // Suggestion. The pass-through method of the same name below forwards to
            // ResponeseCooperation instead.
            bool success = GetCooperationServer().ResponseCooperation(xml, "CHECK");
            return success;
        }

        public bool ApplyForCooperation(string receivedXml, string execMode)
        {
            return GetCooperationServer().ApplyForCooperation(receivedXml, execMode);
        }

        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            return gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
        }

        public bool HasChecked(string no)
        {
            bool isChecked = false;
            string errMsg;
            // Only the isChecked out-value is returned, and errMsg is discarded. The initial false
            // is always overwritten, because the callee must assign every out parameter.
            GetCooperationServer().HasChecked(no, out isChecked, out errMsg);
            return isChecked;
        }

        public bool DeleteCooperation(string receivedXml, string execMode)
        {
            return GetCooperationServer().DeleteCooperationHistory(receivedXml, execMode);
        }

        public bool ResponseCooperation(string receivedXml, string execMode)
        {
            return GetCooperationServer().ResponeseCooperation(receivedXml, execMode);
        }

        public int PopedomToClick(string receivedXml, string execMode)
        {
            return GetCooperationServer().PopedomToClick(receivedXml, execMode);
        }
    }
}

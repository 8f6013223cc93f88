/*
 * Builds small XML requests for follow-up ("HASTEN") operations and forwards them to the
 * cooperation server provided by AccessROServer. Most methods wrap SourceID and GUID, plus any
 * extra values, in a Popedom element, then send the document's OuterXml along with the fixed type
 * "HASTEN". ApplyForCooperation skips this step and forwards caller-supplied XML unchanged. The
 * remaining methods pass calls straight to the grid data server or the assistance server and
 * return only part of each reply.
 */
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.TalbeVik
{
    public class TalbeVikServer : AccessROServer
    {
        /// <summary>
        /// 取消催办
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public bool DeleteRecord(string sourceID, string GUID,string primaryKeyValue)
        {
            // Popedom is appended beneath xmlDoc.DocumentElement instead of becoming the root, so
            // this relies on CreateUtf8XmlDeclaration leaving a document element in place;
            // otherwise DocumentElement would be null at the append.
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement xmlRoot = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(xmlRoot);

            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "GUID", GUID);
            // The primary key value is sent under the element name "Code" so the server can
            // identify the exact record to delete.
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "Code", primaryKeyValue);
            string strDataXml = xmlDoc.OuterXml;
            // "HASTEN" selects the follow-up category on the cooperation server; the other
            // wrappers in this class pass the same value.
            bool deleteSuccess = this.GetCooperationServer().DeleteCooperationHistory(strDataXml, "HASTEN");
            return deleteSuccess;
        }
        /// <summary>
        /// 显示催办按钮
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public string SetButton(string sourceID, string GUID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement xmlRoot = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(xmlRoot);

            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "GUID", GUID);
            string strDataXml = xmlDoc.OuterXml;
            // Returns the server's button markup string unchanged; no XML parsing happens here.
            return this.GetCooperationServer().GenerateButton(strDataXml, "HASTEN");
        }

        /// <summary>
        /// 验证催办资格
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="GUID"></param>
        /// <param name="employeeXml"></param>
        /// <param name="hastenType"></param>
        /// <returns></returns>
        public bool ValidatQualification(string sourceID, string GUID, string employeeXml, string hastenType)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement xmlRoot = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(xmlRoot);

            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "GUID", GUID);
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "HastenType", hastenType);
            // The employee value goes under the element name "员工编号" exactly as written. Although
            // the parameter is called employeeXml, it is added as element text rather than parsed
            // as XML.
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "员工编号", employeeXml);
            string strDataXml = xmlDoc.OuterXml;
            bool hastenSuccess = this.GetCooperationServer().ValidateHastenQualifiaction(strDataXml);
            return hastenSuccess;
        }

        /// <summary>
        /// 获取催办纪录
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public string ObtainCooperationHistory(string sourceID, string GUID)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xmlDoc);
            XmlElement xmlRoot = xmlDoc.CreateElement("Popedom");
            xmlDoc.DocumentElement.AppendChild(xmlRoot);

            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "SourceID", sourceID);
            XmlOperator.AddXmlElement(xmlDoc, xmlRoot, "GUID", GUID);
            string strDataXml = xmlDoc.OuterXml;
            return this.GetCooperationServer().ObtainCooperationHistory(strDataXml, "HASTEN");
        }

        /// <summary>
        /// 催办
        /// </summary>
        /// <param name="receivedXml"></param>
        /// <returns></returns>
        public bool ApplyForCooperation(string receivedXml)
        {

            // receivedXml is forwarded unchanged, so the caller must already supply the full XML
            // the server expects.
            bool hastenSuccess = this.GetCooperationServer().ApplyForCooperation(receivedXml, "HASTEN");
            return hastenSuccess;
        }

        /// <summary>
        /// 获取催办类型
        /// </summary>
        /// <returns></returns>
        public string GetBindDataSelect()
        {
            string selectValue, selectText;
            // Both values are requested, but only selectValue is returned; selectText is
            // discarded.
            this.GetCooperationServer().GetHastenType(out selectValue, out selectText);
            return selectValue;
        }

        /// <summary>
        /// 获取Grid对应字段的标题
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="language"></param>
        /// <param name="strDataXml"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            return gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
        }
        /// <summary>
        /// 获取是否已协助
        /// </summary>
        /// <param name="keyval"></param>
        /// <returns></returns>

        public bool HasCooperated(string keyval)
        {
            bool hasCooperated = false;
            string outMsg;
            // Only the hasCooperated out value is returned to the caller; outMsg is not examined.
            this.getAssistanceServer().HasCooperated(keyval, out hasCooperated, out outMsg);
            return hasCooperated;
        }
    }
}

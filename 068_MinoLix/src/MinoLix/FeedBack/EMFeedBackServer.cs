/*
 * Feedback-side wrapper over the cooperation service: every cooperation call fixes the type string
 * to "FEEDBACK". The two lookups keyed by a source ID and GUID first pack both values into an XML
 * document. GetCooperationServer and gridDataServer supply the remote service objects, and this
 * class keeps no state of its own.
 */
using System.Xml;


using MinoLix.Common.EmException;


using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.FeedBack
{
    public class EMFeedBackServer : AccessROServer
    {
       
        /// <summary>
        /// 此方法的返回只为后台使用，xml有固定的格式
        /// </summary>
		public string GetPrincipal(string sourceID, string GUID)
        {
            XmlDocument doc = new XmlDocument();
            MinoLix.Util.Xml.XmlOperator.CreateUtf8XmlDeclaration(doc);
            XmlElement rootNode = doc.CreateElement("Popedom");
            // AppendChild on doc.DocumentElement relies on CreateUtf8XmlDeclaration having created
            // a document element; without one, DocumentElement is null and this line throws.
            // Popedom therefore sits one level below that root.
            doc.DocumentElement.AppendChild(rootNode);

            MinoLix.Util.Xml.XmlOperator.AddXmlElement(doc, rootNode, "SourceID", sourceID);
            MinoLix.Util.Xml.XmlOperator.AddXmlElement(doc, rootNode, "GUID", GUID);
            string receiveXml = doc.OuterXml;
            // OuterXml sends the whole document, declaration included, as the request payload.
            string Principal = GetCooperationServer().GetPrincipal(receiveXml, "FEEDBACK");
            return Principal;
        }

        /// <summary>
        ///  页面中下拉列表绑定数据 常用反馈
        /// </summary>
        public string GetBindDataSelect()
        {
            string dataXml = string.Empty;
            string errMsg = string.Empty;
            GetCooperationServer().GetShareFeedBackType(out dataXml, out errMsg);
            return dataXml;
        }
       
        /// <summary>
        /// 创建反馈
        /// </summary>
        public bool ApplyForCooperation(string receivedXml)
        {
            return GetCooperationServer().ApplyForCooperation(receivedXml, "FEEDBACK");
        }

        /// <summary>
        /// 获取反馈内容
        /// </summary>
        public string ObtainCooperationHistory(string sourceID, string GUID)
        {
            XmlDocument doc = new XmlDocument();
            MinoLix.Util.Xml.XmlOperator.CreateUtf8XmlDeclaration(doc);
            XmlElement rootNode = doc.CreateElement("Popedom");
            doc.DocumentElement.AppendChild(rootNode);

            MinoLix.Util.Xml.XmlOperator.AddXmlElement(doc, rootNode, "SourceID", sourceID);
            MinoLix.Util.Xml.XmlOperator.AddXmlElement(doc, rootNode, "GUID", GUID);
            string receiveXml = doc.OuterXml;
            string cooperationHistory = GetCooperationServer().ObtainCooperationHistory(receiveXml,"FEEDBACK");
            return cooperationHistory;
        }

        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            // Grid captions come from gridDataServer, not the cooperation service; the result and
            // both out strings pass straight through.
            return gridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
        }
    }
}

/*
 * Holds the order-condition group XML taken from a session XmlDocument: the constructor reads the
 * inner text of the XMLOrderConditionGroup element through XmlOperator, and the property exposes
 * it for reading or replacing.
 */
using System.Xml;
using System.Xml.Serialization;
using MinoLix.Util.Xml;


namespace MinoLix.EMSession
{
    public class OrderConditionInfo
    {


        private string sOrderConditionGroupXml;
        public string OrderConditionGroupXml
        {
            get
            {
                return sOrderConditionGroupXml;
            }

            set
            {
                sOrderConditionGroupXml = value;
            }
        }

        private void ParseEMSession(XmlDocument doc)
        {
            sOrderConditionGroupXml = XmlOperator.GetInnerText(doc, "XMLOrderConditionGroup");
        }

        public OrderConditionInfo(XmlDocument doc)
        {
            ParseEMSession(doc);
        }
    }
}

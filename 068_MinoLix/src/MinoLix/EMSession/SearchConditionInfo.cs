/*
 * Holds a search condition XML string taken from the XmlConditionGroup element of a request
 * document. The constructor parses it once, and the property lets callers read or replace it.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.EMSession
{
    public class SearchConditionInfo
    {
        private string xSearchCondition;

        public  string  SearchConditionXml
        {
            get
            {
                return xSearchCondition; 
            }
            set
            {
                xSearchCondition = value;
            }
       
        }        
        /// <summary>
        /// Overwrites any earlier value with the element's inner text.
        /// </summary>
        private void ParseEMSession(XmlDocument doc)
        {
            
            xSearchCondition = XmlOperator.GetInnerText(doc, "XmlConditionGroup");
        }

        public SearchConditionInfo(XmlDocument doc)
        {
            ParseEMSession(doc);
        }
    }
}

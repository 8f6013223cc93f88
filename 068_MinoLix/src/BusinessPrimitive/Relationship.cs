using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.EMSession;

namespace BusinessPrimitive
{
    public class Relationship
    {
        private RemSysModuleAssociateConfigServiceOp RSCS;

        private string relationshipID;

        public string RelationshipID
        {
            get { return relationshipID; }
            set { relationshipID = value; }
        }

        public Relationship(HttpApplicationState application)
        {
            RSCS = new RemSysModuleAssociateConfigServiceOp(application);
        }

        public void  Add(XmlDocument Document)
        {
            string mainFunCode = XmlOperator.GetInnerText(Document, "mainFunCode").ToString();
            string relationFunCode = XmlOperator.GetInnerText(Document, "relationFunCode").ToString();
            string relationMode = XmlOperator.GetInnerText(Document, "relationMode").ToString();
            string mainFieldName = XmlOperator.GetInnerText(Document, "mainFieldName").ToString();
            string relationFieldName = XmlOperator.GetInnerText(Document, "relationFieldName").ToString();
            string mainPageMode = XmlOperator.GetInnerText(Document, "mainPageMode").ToString();
            string relationOperator = XmlOperator.GetInnerText(Document, "relationOperator").ToString();

            AddRelationship(mainFunCode,relationFunCode,relationMode,mainFieldName,relationFieldName,mainPageMode,relationOperator);
        }

        public void Delete()
        {
            DeleteRelation(relationshipID);
        }

        private void DeleteRelation(string relationshipID)
        {
            RSCS.DeleteRelation(relationshipID);
        }

        private void AddRelationship(string mainFunCode, string relationFunCode, string relationMode, string mainFieldName, string relationFieldName, string mainPageMode, string relationOperator)
        {
            RSCS.AddRelationship(mainFunCode,relationFunCode,relationMode,mainFieldName,relationFieldName,mainPageMode,relationOperator);
        }

    }
}

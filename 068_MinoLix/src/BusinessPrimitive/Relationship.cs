/*
 * Wraps module-association records. Add reads seven fields from an XML request document and
 * forwards them to the association config service. Delete removes the record whose ID was set
 * earlier through RelationshipID. Both operations use the one service object that the constructor
 * builds from the application state.
 */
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
        /// <summary>
        /// Service object created once per instance; every add and delete is delegated to it.
        /// </summary>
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
            // Each value is looked up by element name, and the seven strings are passed on in this
            // fixed order, which must match AddRelationship's parameter list.
            string mainFunCode = XmlOperator.GetInnerText(Document, "mainFunCode");
            string relationFunCode = XmlOperator.GetInnerText(Document, "relationFunCode");
            string relationMode = XmlOperator.GetInnerText(Document, "relationMode");
            string mainFieldName = XmlOperator.GetInnerText(Document, "mainFieldName");
            string relationFieldName = XmlOperator.GetInnerText(Document, "relationFieldName");
            string mainPageMode = XmlOperator.GetInnerText(Document, "mainPageMode");
            string relationOperator = XmlOperator.GetInnerText(Document, "relationOperator");

            AddRelationship(mainFunCode,relationFunCode,relationMode,mainFieldName,relationFieldName,mainPageMode,relationOperator);
        }

        /// <summary>
        /// Uses the RelationshipID property, so it must be set before this call; if it is not, its
        /// null default is passed on.
        /// </summary>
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

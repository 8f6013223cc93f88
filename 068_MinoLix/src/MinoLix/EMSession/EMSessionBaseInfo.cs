/*
 * Holds a client's session context, read once from an XML document when the object is built:
 * language, application, position, department, user, the department and user above them, grid mode
 * and session ID. Each value is the inner text of a named element, read through
 * XmlOperator.GetInnerText. After that, the properties simply expose the strings and let callers
 * overwrite them.
 */
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.EMSession
{
    public class EMSessionBaseInfo
    {
        private  string language;

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        private  string appID;
        private  string positionID;
        private  string _GridMode;
        private  string departmentID;
        private  string currentUserID;
        private  string upDepartmentID;
        private  string upUserCode;
        private  string _SessionID;

        public string AppID
        {
            get { return appID; }
            set { appID = value; }
        }

        public string PositionID
        {
            get { return positionID; }
            set { positionID = value; }
        }

        public string GridMode
        {
            get { return _GridMode; }
            set { _GridMode = value; }
        }
        public string DepartmentID
        {
            get { return departmentID; }
            set { departmentID = value; }
        }

        public string CurrentUserID
        {
            get { return currentUserID; }
            set { currentUserID = value; }
        }

        public string UpDepartmentID
        {
            get { return upDepartmentID; }
            set { upDepartmentID = value; }
        }

        public string UpUserCode
        {
            get { return upUserCode; }
            set { upUserCode = value; }
        }

        public string SessionID
        {
            get { return _SessionID; }
            set { _SessionID = value; }
        }

        /// <summary>
        /// Parsing happens in the constructor, so an instance is filled as soon as it exists. No
        /// constructor creates one without a document.
        /// </summary>
        public EMSessionBaseInfo(XmlDocument oDoc) 
        {
            ParseEMSession(oDoc);
        }
        private void ParseEMSession(XmlDocument doc)
        {
            language = XmlOperator.GetInnerText(doc, "Language");
            appID = XmlOperator.GetInnerText(doc, "AppID");
            positionID = XmlOperator.GetInnerText(doc, "PositionID");
            // Some element names differ from the property they feed: DeptCode goes to
            // DepartmentID, CurrentUser to CurrentUserID, and UpDeptCode to UpDepartmentID.
            departmentID = XmlOperator.GetInnerText(doc, "DeptCode");
            currentUserID = XmlOperator.GetInnerText(doc, "CurrentUser");
            upDepartmentID = XmlOperator.GetInnerText(doc, "UpDeptCode");
            upUserCode = XmlOperator.GetInnerText(doc, "UpUserCode");
            _GridMode = XmlOperator.GetInnerText(doc, "GridMode");
            _SessionID = XmlOperator.GetInnerText(doc, "SessionID");
        }
    }
}

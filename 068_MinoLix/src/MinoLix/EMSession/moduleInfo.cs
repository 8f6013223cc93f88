/*
 * Holds one module's settings read from an XML session document. Both constructors hand an
 * XmlDocument to ParseEMSession, which fills every field once from named elements. The properties
 * then expose the values or overwrite them.
 */
using System.Xml;
using MinoLix.Util.Xml;

namespace MinoLix.EMSession
{
    public class ModuleInfo
    {
        private int funCode;
        private string viewName;
        private string keyField;
        private string searchFieldItem;
        private int readerDataNumber;
        private string openPageMode;
        private string pageType;

        public int FunCode
        {
            get
            {
                return funCode;
            }

            set
            {
                funCode = value;
            }
        }

        public string ViewName
        {
            get
            {
                return viewName;
            }

            set
            {
                viewName = value;
            }
        }

        public string KeyField
        {
            get
            {
                return keyField;
            }

            set
            {
                keyField = value;
            }
        }

        public string SearchFieldItem
        {
            get
            {
                return searchFieldItem;
            }

            set
            {
                searchFieldItem = value;
            }
        }

        public int ReaderDataNumber
        {
            get
            {
                return readerDataNumber;
            }

            set
            {
                readerDataNumber = value;
            }
        }

        public string OpenPageMode
        {
            get
            {
                return openPageMode;
            }

            set
            {
                openPageMode = value;
            }
        }

        public string PageType
        {
            get
            {
                return pageType;
            }

            set
            {
                pageType = value;
            }
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed text, so no object is created from a session
        /// string that cannot be parsed.
        /// </summary>
        public ModuleInfo(string emSession)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(emSession);
            ParseEMSession(doc);
        }

        public ModuleInfo(XmlDocument doc)
        {
            this.ParseEMSession(doc);
        }

        private void ParseEMSession(XmlDocument doc)
        {
            // int.Parse throws if the FunCode text is not an integer, and that ends construction.
            this.funCode = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
            this.viewName = XmlOperator.GetInnerText(doc, "ViewName");
            this.keyField = XmlOperator.GetInnerText(doc, "KeyField");
            this.searchFieldItem = XmlOperator.GetInnerText(doc, "SearchFieldItem");
            // Empty ReaderData text falls back to 30 rows. Any other text must parse as an
            // integer: "50" gives 50, while "abc" throws FormatException.
            if (XmlOperator.GetInnerText(doc, "ReaderData") == "")
            {
                this.readerDataNumber = 30;
            }
            else
            {
                this.readerDataNumber = int.Parse(XmlOperator.GetInnerText(doc, "ReaderData"));
            }

            // OpenPageMode and PageType are kept as raw strings, with no default and no check.
            this.openPageMode = XmlOperator.GetInnerText(doc, "OpenPageMode");
            this.pageType = XmlOperator.GetInnerText(doc, "PageType");
        }
    }
}

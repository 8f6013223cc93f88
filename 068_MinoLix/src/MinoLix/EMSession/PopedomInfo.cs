/*
 * Holds permission flags read from session XML. Both constructors hand an XmlDocument to
 * ParseEMSession, which copies the inner text of named elements into string fields. Those fields
 * are exposed through read-write properties. The flags stay as the strings found in the XML, with
 * no conversion to booleans, and the setters let callers change them after parsing.
 */
using System.Xml;
using MinoLix.DA;

namespace MinoLix.EMSession
{
    /// <summary>
    /// 权限请求class
    /// </summary>
    public class PopedomInfo
    {
        /// <summary>
        /// Inner text of the PopedomLevel element, stored unconverted.
        /// </summary>
        private string popedomLevel;

        /// <summary>
        /// 能否浏览自己部门
        /// </summary>
        private string existDepartment;

        /// <summary>
        /// 能否浏览上级部门
        /// </summary>
        private string existSuperDepartment;

        /// <summary>
        /// 能否浏览分管部门
        /// </summary>
        private string existPrincipal;

        /// <summary>
        /// 能够浏览所有公共文件
        /// </summary>
        private string existPublic;

        /// <summary>
        /// 能否浏览共享
        /// </summary>
        private string existShare;
        /// <summary>
        /// 能否浏览主送部门
        /// </summary>
        private string existDirector;
        /// <summary>
        /// 能否浏览抄送部门
        /// </summary>
        private string existTypist;

        /// <summary>
        /// 递归找上级权限
        /// </summary>
        public string PopedomLevel
        {
            get { return popedomLevel; }
            set { popedomLevel = value; }
        }

        /// <summary>
        /// 能否浏览自己部门
        /// </summary>
        public string ExistDepartment
        {
            get { return existDepartment; }
            set { existDepartment = value; }
        }

        /// <summary>
        /// 能否浏览上级部门
        /// </summary>
        public string ExistSuperDepartment
        {
            get { return existSuperDepartment; }
            set { existSuperDepartment = value; }
        }

        /// <summary>
        /// 能否浏览分管部门
        /// </summary>
        public string ExistPrincipal
        {
            get { return existPrincipal; }
            set { existPrincipal = value; }
        }

        /// <summary>
        /// 能否浏览所有公共文件
        /// </summary>
        public string ExistPublic
        {
            get { return existPublic; }
            set { existPublic = value; }
        }

        /// <summary>
        /// 能否浏览共享
        /// </summary>
        public string ExistShare
        {
            get { return existShare; }
            set { existShare = value; }
        }
        /// <summary>
        /// 能否浏览主送部门
        /// </summary>
        public string ExistDirector
        {
            get { return existDirector; }
            set { existDirector = value; }
        }

        /// <summary>
        /// 能否浏览抄送部门
        /// </summary>
        public string ExistTypist
        {
            get { return existTypist; }
            set { existTypist = value; }
        }


        /// <summary>
        /// 用xml数据构造对象
        /// </summary>
        /// <param name="emSession"></param>
        public PopedomInfo(string emSession)
        {
            // The string constructor parses the text first. LoadXml throws XmlException on
            // malformed input, so bad session text yields no object.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(emSession);
            this.ParseEMSession(doc);
        }

        /// <summary>
        /// 用xml数据构造对象
        /// </summary>
        /// <param name="doc"></param>
        public PopedomInfo(XmlDocument doc)
        {
            // Takes an already loaded document and skips the parse step.
            this.ParseEMSession(doc);
        }

        /// <summary>
        /// 解析EMSession
        /// </summary>
        /// <param name="doc"></param>
        private void ParseEMSession(XmlDocument doc)
        {
            // Each field is set from one element through XmlOperator.GetInnerText, given the
            // document and an element name. The returned text is stored unchanged.
            popedomLevel = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "PopedomLevel");
            // Element names do not always match property names: ExistDepartment comes from
            // ExistDepart here, and ExistSuperDepartment from ExistSuperDepart next.
            existDepartment = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistDepart");
            existSuperDepartment = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistSuperDepart");
            existPrincipal = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistPrincipal");
            existPublic = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistPublic");
            existShare = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistShare");
            // Editing any element string in this method changes which XML node feeds the matching
            // property.
            existDirector = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistDirector");
            existTypist = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExistTypist");
        }

    }
}

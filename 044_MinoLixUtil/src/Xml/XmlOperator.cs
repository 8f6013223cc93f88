/*
 * Loads XML from text or a path and reads or changes nodes found by name. Every lookup goes
 * through GetNodeList, and GetNode keeps only the first match in document order. So the read and
 * modify helpers act on that first node, and return empty text or do nothing when there is none.
 * All add helpers end in AddXmlElement, which falls back to the document element. A new document
 * therefore needs CreateUtf8XmlDeclaration, or another root, before anything is added.
 */
using System.Xml;

namespace MinoLix.Util.Xml
{
    /// <summary>
    /// XML文档操作类：按节点名（文档中任意层次的第一个同名节点）读写节点
    /// </summary>
    public static class XmlOperator
    {
        /// <summary>
        /// 装载方式
        /// </summary>
        public enum LoadMode
        {
            /// <summary>XML文本</summary>
            XmlContext,
            /// <summary>文件路径</summary>
            FilePath,
            /// <summary>物理路径</summary>
            Physical
        }

        /// <summary>
        /// 装载XML：以"&lt;"开头的按XML文本装载，否则按文件路径装载
        /// </summary>
        public static XmlDocument Load(string xml)
        {
            // Text whose first non-blank character is "<" loads as XML, anything else, null
            // included, as a path.
            return Load(xml, IsXmlText(xml) ? LoadMode.XmlContext : LoadMode.Physical);
        }

        /// <summary>
        /// 按指定方式装载XML
        /// </summary>
        public static XmlDocument Load(string xml, LoadMode mode)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external resource named in the XML is fetched while loading.
            doc.XmlResolver = null;
            // Text starting with "<" loads as XML even when FilePath or Physical is asked for;
            // those two modes are handled alike.
            if (mode == LoadMode.XmlContext || IsXmlText(xml))
            {
                doc.LoadXml(xml);
            }
            else
            {
                // XmlDocument.Load takes the string as a file path or URL; a relative path
                // resolves against the process's current directory.
                doc.Load(xml);
            }
            return doc;
        }

        private static bool IsXmlText(string xml)
        {
            return xml != null && xml.TrimStart().StartsWith("<");
        }

        /// <summary>
        /// 创建UTF-8的XML声明和根节点root
        /// </summary>
        public static void CreateUtf8XmlDeclaration(XmlDocument doc)
        {
            // Only for an empty document: XmlDocument refuses a second declaration or a second
            // root.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            doc.AppendChild(doc.CreateElement("root"));
        }

        /// <summary>
        /// 取得指定名称的所有节点
        /// </summary>
        public static XmlNodeList GetNodeList(XmlNode node, string nodeName)
        {
            // GetElementsByTagName on a document includes the root itself, but on an element only
            // its descendants, so looking up "root" from the root element finds nothing.
            XmlDocument doc = node as XmlDocument;
            if (doc != null)
            {
                return doc.GetElementsByTagName(nodeName);
            }
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                return element.GetElementsByTagName(nodeName);
            }
            // Other node types use an XPath descendant step built from nodeName as given, so the
            // name must form a valid XPath name test.
            return node.SelectNodes("descendant::" + nodeName);
        }

        /// <summary>
        /// 取得指定名称的第一个节点，没有则为null
        /// </summary>
        private static XmlNode GetNode(XmlNode node, string nodeName)
        {
            XmlNodeList list = GetNodeList(node, nodeName);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 取得节点文本，节点不存在时为空串
        /// </summary>
        public static string GetInnerText(XmlNode node, string nodeName)
        {
            XmlNode found = GetNode(node, nodeName);
            return found == null ? string.Empty : found.InnerText;
        }

        /// <summary>
        /// 取得节点内部XML，节点不存在时为空串
        /// </summary>
        public static string GetInnerXml(XmlNode node, string nodeName)
        {
            XmlNode found = GetNode(node, nodeName);
            return found == null ? string.Empty : found.InnerXml;
        }

        /// <summary>
        /// 取得节点自身的XML，节点不存在时为空串
        /// </summary>
        public static string GetOuterXml(XmlNode node, string nodeName)
        {
            XmlNode found = GetNode(node, nodeName);
            return found == null ? string.Empty : found.OuterXml;
        }

        /// <summary>
        /// 修改节点文本，节点不存在时不做处理
        /// </summary>
        public static void ModifyNodeText(XmlNode node, string nodeName, string text)
        {
            XmlNode found = GetNode(node, nodeName);
            if (found != null)
            {
                // Setting InnerText replaces all the node's children, child elements included,
                // with one text node.
                found.InnerText = text;
            }
        }

        /// <summary>
        /// 在父节点（为null时为根节点）下添加带文本的元素
        /// </summary>
        public static XmlElement AddXmlElement(XmlDocument doc, XmlNode parent, string name, string text)
        {
            // With parent null and no document element yet, the append has no node to go under and
            // fails.
            XmlElement element = doc.CreateElement(name);
            element.InnerText = text;
            (parent ?? doc.DocumentElement).AppendChild(element);
            return element;
        }

        /// <summary>
        /// 在根节点下添加带文本的节点
        /// </summary>
        public static XmlElement AddXmlNode(XmlDocument doc, string name, string text)
        {
            return AddXmlElement(doc, null, name, text);
        }

        /// <summary>
        /// 在指定名称的父节点下添加带文本的节点
        /// </summary>
        public static XmlElement AddXmlNode(XmlDocument doc, string parentName, string name, string text)
        {
            // When no node has parentName, GetNode gives null and the new element goes under the
            // root.
            return AddXmlElement(doc, GetNode(doc, parentName), name, text);
        }

        /// <summary>
        /// 在给定的父节点下添加带文本的节点
        /// </summary>
        public static XmlElement AddXmlNode(XmlDocument doc, XmlNode parent, string name, string text)
        {
            return AddXmlElement(doc, parent, name, text);
        }

        /// <summary>
        /// 取得指定节点的属性值，节点或属性不存在时为空串
        /// </summary>
        public static string GetAttribute(XmlNode node, string nodeName, string attributeName)
        {
            XmlNode found = GetNode(node, nodeName);
            // Attributes is null for nodes that are not elements, such as text nodes, hence the
            // extra check.
            XmlAttribute attribute = found == null || found.Attributes == null ? null : found.Attributes[attributeName];
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// 设置节点属性；节点不是元素（如XML声明）时设置在根节点上
        /// </summary>
        public static void SetAttribute(XmlDocument doc, XmlNode node, string attributeName, string value)
        {
            // A null node also falls back to the root element.
            XmlElement element = node as XmlElement ?? doc.DocumentElement;
            element.SetAttribute(attributeName, value);
        }
    }
}

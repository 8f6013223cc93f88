/*
 * Round-trips a string-keyed dictionary through XML using XmlOperator helpers. DirToUtf8Xml writes
 * one element per entry and tags the root with a SourceType marker. XmlToDir accepts only XML that
 * carries that marker, and it reads each child element back as its name and inner text.
 */
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.Xml
{
    /// <summary>
    /// Dictionary Xml转换工具类实现接口
    /// </summary>
    public static class DictionaryXmlHelper
    {
        #region 字典和Xml转换

        /// <summary>
        /// 字典转换为UTF8格式的Xml字符串
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DirToUtf8Xml(Dictionary<string, object> dir)
        {
            XmlDocument doc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(doc);
            if (dir != null && dir.Count > 0)
            {
                foreach (KeyValuePair<string, object> dirKey in dir)
                {
                    // Values are stored as ToString text, so a null value throws here and types
                    // are lost: 3 comes back from XmlToDir as the string 3. Keys must be valid
                    // element names.
                    XmlOperator.AddXmlElement(doc, null, dirKey.Key, dirKey.Value.ToString());
                }
            }
            // This marker must match the comparison in XmlToDir character for character, spelling
            // included.
            XmlOperator.SetAttribute(doc, doc.DocumentElement, "SourceType", "Dirctionary");
            return doc.OuterXml;
        }

        /// <summary>
        /// 将Xml转换为Dictionary
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, object> XmlToDir(string xmlStr)
        {
            XmlDocument doc = XmlOperator.Load(xmlStr);
            // XML with another marker value gives null, but a root with no SourceType attribute
            // makes this line throw.
            if (doc.DocumentElement.Attributes["SourceType"].Value.ToString() != "Dirctionary")
            {
                return null;
            }
            Dictionary<string, object> dir = new Dictionary<string, object>();
            for (int i = 0; i <= doc.DocumentElement.ChildNodes.Count - 1; i++)
            {
                // Each value comes back as a string; two children with the same name make Add
                // throw ArgumentException.
                dir.Add(doc.DocumentElement.ChildNodes.Item(i).Name, doc.DocumentElement.ChildNodes.Item(i).InnerText);
            }
            return dir;
        }

        #endregion
    }
}

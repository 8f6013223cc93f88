/*
 * Turns an encoded URL parameter into name/value pairs. The whole value is decoded with
 * Encryptor.Base64deCode into an XML document. Each child element of its root becomes one entry
 * whose value is that element's content, decoded the same way. The constructor does the whole
 * parse, so lookups work straight after construction.
 */
using System;
using System.Web;
using System.Xml;
using MinoLix.Util.Str;

namespace MinoLix.UrlUtil
{
    public class UrlParamTransition
    {
        private XmlDocument ParaXml;
        private UrlParameterList urlParam;
        public UrlParamTransition(string SourceParam)
        {
            urlParam = new UrlParameterList();
            ParaXml = LoadXmlParam(SourceParam);
            InitalParam();
        }
        private void InitalParam()
        {
            foreach (XmlNode node in ParaXml.DocumentElement.ChildNodes)
            {
                string name = node.Name;
                string value = Encryptor.Base64deCode(node.InnerXml);
                urlParam.Add(name, value);
            }
        }
        public XmlDocument LoadXmlParam(string SourceParam)
        {
            // Restores '+' characters that URL decoding turned into spaces, e.g. "ab c=" becomes
            // "ab+c=".
            SourceParam = SourceParam.Replace(" ", "+");
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(Encryptor.Base64deCode(SourceParam));
            return doc;
        }
        public string GetParamValue(string ParamName)
        {
            return urlParam[ParamName];
        }
        public bool Contains(string ParamName)
        {
            return urlParam.ContainsKey(ParamName);
        }
        public static string DecodeParam(string SourceParam)
        {
            SourceParam = SourceParam.Replace(" ", "+");
            SourceParam = Encryptor.Base64deCode(SourceParam);
            return SourceParam;
        }
    }
}

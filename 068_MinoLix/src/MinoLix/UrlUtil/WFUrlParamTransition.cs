/*
 * Turns an encoded URL parameter into a name-to-value lookup. The whole string is decoded into
 * XML, and each child of the root element becomes one entry whose value is its own decoded inner
 * XML. The constructor does all the work, so later GetParamValue calls only read the list.
 */
using System;
using System.Xml;

using MinoLix.Util.Str;

namespace MinoLix.UrlUtil
{
    public class WFUrlParamTransition
    {
        XmlDocument ParaXml;

        WFUrlParameterList urlParam;

        public WFUrlParamTransition(string SourceParam)
        {
            urlParam = new WFUrlParameterList();
            ParaXml = LoadXmlParam(SourceParam);
            InitalParam();
        }

        private void InitalParam()
        {
            string pname, pvalue;
            foreach (XmlNode xmlNode in ParaXml.DocumentElement.ChildNodes)
            {
                pname = xmlNode.Name;
                pvalue = Encryptor.Base64deCode(xmlNode.InnerXml);
                urlParam.Add(pname, pvalue);
            }
        }

        private XmlDocument LoadXmlParam(string SourceParam)
        {
            XmlDocument doc;

            // Restores '+' characters that query-string decoding turns into spaces.
            SourceParam = SourceParam.Replace(" ", "+");
            doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(Encryptor.Base64deCode(SourceParam));
            return doc;
        }

        public string GetParamValue(string ParamName)
        {
            if (!urlParam.ContainsKey(ParamName))
            {
                return "";
            }
            return urlParam[ParamName];
        }

    }
}

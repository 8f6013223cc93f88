/*
 * Reads per-field settings from a grid configuration XmlDocument. Both methods pair the n-th
 * FieldName element with the n-th width or isVisible element in document order, so the config must
 * list these elements in matching order and count.
 */
namespace MelsaNia.EMGrid
{
    using System;
    public class EMGridGlobal
    {

        /// <summary>
        /// return config width by field name
        /// </summary>
        /// <param name="dom">config dom</param>
        /// <param name="FieldName">field name</param>
        /// <returns>width</returns>
        public static string GetWidthByFieldName(System.Xml.XmlDocument dom, string FieldName)
        {
            // An empty string is returned when dom is null or when no FieldName element matches.
            string returnvalue = "";
            if (dom != null)
            {
                System.Xml.XmlNodeList nlFlds = dom.GetElementsByTagName("FieldName");
                System.Xml.XmlNodeList nlWidths = dom.GetElementsByTagName("width");
                for (int i = 0; i < nlFlds.Count; i++)
                {
                    System.Xml.XmlNode xn = nlFlds[i];
                    // The match is ordinal and case-sensitive. The loop does not stop at a hit, so
                    // if a field name appears twice the last one wins.
                    if (xn.InnerText.Equals(FieldName))
                    {
                        // Index i is reused on the width list, so the third FieldName maps to the
                        // third width element.
                        returnvalue = nlWidths[i].InnerText;
                    }
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// return config is show state by field  name
        /// </summary>
        /// <param name="dom">config dom</param>
        /// <param name="FieldName">field name</param>
        /// <returns>is show state</returns>
        public static string GetIsVisibleByFieldName(System.Xml.XmlDocument dom, string FieldName)
        {
            string returnvalue = "";
            if (dom != null)
            {
                System.Xml.XmlNodeList nlFlds = dom.GetElementsByTagName("FieldName");
                System.Xml.XmlNodeList nlVisible = dom.GetElementsByTagName("isVisible");
                for (int i = 0; i < nlFlds.Count; i++)
                {
                    System.Xml.XmlNode xn = nlFlds[i];
                    // Uses the same index pairing as GetWidthByFieldName. The isVisible text comes
                    // back unparsed, so a value such as true is returned as a string.
                    if (xn.InnerText.Equals(FieldName))
                    {
                        returnvalue = nlVisible[i].InnerText;
                    }
                }
            }
            return returnvalue;
        }
    }
}

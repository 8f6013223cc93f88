/*
 * Builds a one-line text from a DataRow by walking a template of child elements, each carrying a
 * Type attribute. The template comes from the DAL by id, from a given XElement, or from an XML
 * string. The root's child nodes are cached as elements, and BuildStringInfoDataRow concatenates
 * GetValueByAttribute's result for each one in document order.
 */
namespace MinoLix.Biz.InfoBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using MinoLix.DA.InfoBuilderDAL;

    /// <summary>
    /// 信息序列连接器
    /// </summary>
    public class InfoSequenceBuilder
    {
        /// <summary>
        /// 缓存模板xml标签
        /// </summary>
        private IEnumerable<XElement> _xeTemplates { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">InfoSequenceBuilder编号</param>
        public InfoSequenceBuilder(string id)
        {
            // InfoSequenceBuilderDAL resolves the id to template XML; a null or empty result
            // leaves no template loaded.
            string xmlTemplate = new InfoSequenceBuilderDAL().GetTemplateXML(id);

            this.GetTemplatesNotes(xmlTemplate);
        }

        /// <summary>
        /// 初始化实例，装载作业区节点
        /// </summary>
        /// <param name="xmlTemplate">模版</param>
        public InfoSequenceBuilder(XElement xmlTemplate)
        {
            // Select is deferred, so each child node is cast every time the sequence is
            // enumerated, against the element's children at that moment.
            this._xeTemplates = xmlTemplate.Nodes().Select(xmlE => xmlE as XElement);
        }

        /// <summary>
        /// 初始化实例，装载作业区节点
        /// </summary>
        /// <param name="xmlTemplate">模版</param>
        /// <param name="boIsXML">xml标识</param>
        public InfoSequenceBuilder(string xmlTemplate, bool boIsXML)
        {
            // When boIsXML is false nothing is loaded, and BuildStringInfoDataRow returns the
            // '未定义模版！' message.
            if (boIsXML)
            {
                this.GetTemplatesNotes(xmlTemplate);
            }
        }

        /// <summary>
        /// 获取模版标签
        /// </summary>
        /// <param name="xmlTemplate">模版</param>
        private void GetTemplatesNotes(string xmlTemplate)
        {
            if (string.IsNullOrEmpty(xmlTemplate))
            {
                return;
            }

            StringReader sr = new StringReader(xmlTemplate);
            // XElement.Load throws on malformed XML; nothing here catches it, so the constructor
            // fails.
            XElement xe = XElement.Load(sr);
            sr.Close();
            sr.Dispose();
            // Every child node must be an element: a comment or text node becomes null here and
            // fails when its Type attribute is read.
            this._xeTemplates = xe.Nodes().Select(xmlE => xmlE as XElement);
        }

        /// <summary>
        /// 批量生成信息字符串,专门处理报表条目
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>信息字符串</returns>
        public string BuildStringInfoDataRow(DataRow dr)
        {
            string strValue = string.Empty;

            // A missing or empty template yields the fixed message rather than an empty string,
            // and callers receive it as the text.
            if ((null == this._xeTemplates) || (this._xeTemplates.Count() < 1))
            {
                return "未定义模版！";
            }

            foreach (var xe in this._xeTemplates)
            {
                // An element without a Type attribute throws here. For example, children Text
                // 'No.', Key 'Code', Blank and Key 'Name' over a row with Code 'A1' and Name
                // 'Pump' give 'No.A1 Pump'.
                strValue += this.GetValueByAttribute(xe.Attribute("Type").Value, xe.Value, dr);
            }

            return strValue;
        }

        /// <summary>
        /// 通过属性来获取值
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="value">值</param>
        /// <param name="dr">数据行</param>
        /// <returns>值</returns>
        public string GetValueByAttribute(string type, string value, DataRow dr)
        {
            switch (type)
            {
                case "Text":
                    break;
                case "Key":
                    // A Key naming a column the row's table lacks returns the name itself; a
                    // DBNull value is not a DateTime and becomes an empty string.
                    if (dr.Table.Columns.Contains(value))
                    {
                        ////判断，如果是时间类型，则获取短时间字符串

                        if (dr[value].GetType().ToString() == "System.DateTime")
                        {
                            // DateTime values round-trip through the current culture's string form
                            // and keep only the date, so the output format follows that culture.
                            value = DateTime.Parse(dr[value].ToString()).ToShortDateString();
                        }
                        else
                        {
                            value = dr[value].ToString();
                        }
                    }

                    break;
                case "Blank":
                    // Blank ignores the element text and gives one space; Text and unknown types
                    // return the text unchanged.
                    value = " ";
                    break;
                default:
                    break;
            }

            return value;
        }
    }
}

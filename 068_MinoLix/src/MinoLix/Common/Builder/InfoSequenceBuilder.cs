/*
 * Turns a DataRow into text by walking a template of XML elements, each with a Type attribute and
 * a text value. A template comes from the database by id, from an XElement, or from an XML string,
 * and its child elements are kept in _xeTemplates. BuildStringInfoDataRow joins, in document
 * order, the piece GetValueByAttribute returns for each element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Linq;

/// <summary>
/// 本构建器主要用于将数据源信息根据制定格式形成一个
/// </summary>
namespace MinoLix.Common.Builder
{
    public class InfoSequenceBuilder
    {
        /// <summary>
        /// 从数据库中加载的 模版资料初始化 
        /// </summary>
        /// <param name="TemplateID">某个模版文件的ID串 ，此处中间以分号【;】分割表示TemplateID 和 Type  所以 调用方调用时 注意避免重复相应组合关系的判定</param>
        /// <returns></returns>
        public InfoSequenceBuilder(string id)
        {
            // Loads the template XML from the database for this id; an empty result leaves the
            // builder without a template.
            InfoSequenceBuilderDAL dal = new InfoSequenceBuilderDAL();
            string _xmlTemplate = dal.GetTemplateXML(id);
            GetTemplatesNotes(_xmlTemplate);
        }

        /// <summary>
        /// 由EMLinq 绘制的XElement 来定义的模版
        /// </summary>
        /// <param name="xmlTemplate"></param>
        /// <returns></returns>
        public InfoSequenceBuilder(XElement xmlTemplate)
        {
             // Only the direct children of the given element become template items.
             _xeTemplates = xmlTemplate.Elements();
        }

        /// <summary>
        /// 初始化模版信息
        /// </summary>
        /// <param name="xmlTemplate">xml值</param>
        /// <param name="boIsXML">标识该值是否回xml型</param>
        public InfoSequenceBuilder(string xmlTemplate, bool boIsXML)
        {
            // With boIsXML false nothing is loaded, so a later build returns the no-template
            // message.
            if (boIsXML)
            {
                GetTemplatesNotes(xmlTemplate);
            }
        }

        /// <summary>
        /// 指标XML文件初始化XElement
        /// </summary>
        /// <param name="xmlTemplate">模板代码内容</param>
        private void GetTemplatesNotes(string xmlTemplate)
        {
            if (string.IsNullOrEmpty(xmlTemplate))
                return;

            // The string is encoded as UTF-8 bytes and parsed from a stream; malformed XML throws
            // here and reaches the constructor's caller.
            XElement xeTemplate = XElement.Load(new MemoryStream(Encoding.UTF8.GetBytes(xmlTemplate.ToCharArray())));

             _xeTemplates = xeTemplate.Elements();
        }

        /// <summary>
        /// 根据模版将数据行生成字符串
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns></returns>
        public string BuildStringInfoDataRow(DataRow dr)
        {
            string newStr = "";

            // A missing template, or one with no child elements, yields the fixed message instead
            // of an empty string.
            if (_xeTemplates == null || _xeTemplates.Count() < 1)
            {
                return "未定义模版！";
            }
            foreach (var item in _xeTemplates)
            {
                // Each element must carry a Type attribute. For elements Text "No.", Blank and Key
                // "Code", with a row whose Code is 42, the result is "No. 42".
                newStr += GetValueByAttribute(item.Attribute("Type").Value, item.Value, dr);
            }
            return newStr;
        }

        /// <summary>
        /// 将数据内容格式化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetValueByAttribute(string type, string value, DataRow dr)
        {
            // Text returns the element text as is. Key replaces a column name with that column's
            // value, shortened to a date for DateTime values, or keeps the name when the row has
            // no such column. Blank gives one space, and unknown types pass the text through.
            switch (type)
            {
                case "Text":
                    break;
                case "Key":
                    if (dr.Table.Columns.Contains(value))
                    {
                        if (dr[value].GetType().ToString() == "System.DateTime")
                        {
                            value = DateTime.Parse(dr[value].ToString()).ToShortDateString();
                        }
                        else
                        {
                            value = dr[value].ToString();
                        }
                    }
                    break;
                case "Blank":
                    value = " ";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Set by the constructors; stays null when no template was loaded.
        /// </summary>
        private IEnumerable<XElement> _xeTemplates;
    }
}

/*
 * Builds a text string from one DataRow by following an XML template. Each child element of the
 * template's root has a Type attribute. "Text" elements are copied as they are, "Key" elements are
 * replaced by the row's value in the column they name, and "Blank" elements become a single space.
 * The template can come from the TemplateXML column of EMSLInfoSequenceBuilder by ID, from an XML
 * string, or from an element that is already parsed. Each path stores the root's children in
 * _xeTemplates, and BuildStringInfoDataRow walks them in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using MinoLix.Util.DS;
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DA;
using System.IO;
using MinoLix.Common.EmException;


/// <summary>
/// An instance keeps one template for its whole life and can build text from any number of rows;
/// DataAccess, inherited from DAOBase, is used only by GetTemplateXML.
/// </summary>
public class InfoSequenceBuilder : DAOBase
{

    #region 属性
    /// <summary>
    /// 模板数据
    /// </summary>
    private IEnumerable<XElement> _xeTemplates { get; set; }

    #region 构造函数
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="id">主表ID值</param>
    public InfoSequenceBuilder(string id)
    {
        // When no row matches the id, GetTemplateXML returns null, _xeTemplates stays null, and
        // BuildStringInfoDataRow later returns "未定义模版！".
        string xmlTemplate = this.GetTemplateXML(id);
        this.GetTemplatesNotes(xmlTemplate);
    }

    public InfoSequenceBuilder(XElement xmlTemplate)
    {
        _xeTemplates = xmlTemplate.Nodes().Select(xmlE => xmlE as XElement);
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="xmlTemplate">模版内容</param>
    /// <param name="boIsXML">是否XML格式模版</param>
    public InfoSequenceBuilder(string xmlTemplate, bool boIsXML)
    {
        // When boIsXML is false the string is ignored and _xeTemplates stays null, so building
        // gives the undefined-template message.
        if (boIsXML)
            this.GetTemplatesNotes(xmlTemplate);
    }
    #endregion

    private void GetTemplatesNotes(string xmlTemplate)
    {
        if (string.IsNullOrEmpty(xmlTemplate))
            return;

        StringReader strTemplate = new StringReader(xmlTemplate);
        // The input must be well-formed XML with a single root; an XmlException from Load is not
        // caught here.
        XElement xeTemplate = XElement.Load(strTemplate);
        strTemplate.Close();
        strTemplate.Dispose();

        // Only direct children of the root are used, and their document order is the order of the
        // output; the Select is lazy, so it is evaluated again on each enumeration.
        _xeTemplates = xeTemplate.Nodes().Select(xmlE => xmlE as XElement);
    }

    #endregion

    #region 生成提醒内容
    public string BuildStringInfoDataRow(DataRow dr)
    {
        string strResult = "";
        if (_xeTemplates == null || _xeTemplates.Count() < 1)
        {
            return "未定义模版！";
        }
        else
        {
            #region Build
            foreach (XElement xTemp in _xeTemplates)
            {
                // Every element needs a Type attribute, because Attribute returns null without
                // one. Example: <i Type="Text">单号</i><i Type="Blank"/><i Type="Key">Code</i> with
                // Code = "A01" gives "单号 A01".
                strResult += this.GetValueByAttribute(xTemp.Attribute("Type").Value, xTemp.Value, dr);
            }
            #endregion
        }
        return strResult;
    }
    #endregion

    /// <summary>
    /// 取得具体的值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string GetValueByAttribute(string type, string value, DataRow dr)
    {
        switch (type)
        {
            case "Text":
                break;
            case "Key":
                {
                    // A Key that names a column the row lacks returns the column name itself as
                    // text.
                    if (dr.Table.Columns.Contains(value))
                    {
                        // DateTime values are cut to the current culture's short date; DBNull is
                        // not a DateTime, so it takes the else branch and becomes "".
                        if (dr[value].GetType().ToString() == "System.DateTime")
                        {
                            value = DateTime.Parse(dr[value].ToString()).ToShortDateString();
                        }
                        else
                        {
                            value = dr[value].ToString();
                        }
                    }
                }
                break;
            case "Blank":
                value = " ";
                break;
            default:
                break;
        }
        return value;
    }

    #region 获取模版内容
    /// <summary>
    /// 获取模版内容
    /// </summary>
    /// <param name="id">模版ID</param>
    /// <returns></returns>
    public string GetTemplateXML(string id)
    {
        if (string.IsNullOrEmpty(id))
            return null;

        string strTemplateXML = null;
        DataSet dsReturn = new DataSet();

        string strGetSql = SqlUtil.GetSelSql("TemplateXML", "EMSLInfoSequenceBuilder", " ID=@ID");

        EMParameterList pms = new EMParameterList();
        pms.Clear();
        pms.Add("@ID", id);
        dsReturn = this.DataAccess.GetDBDataSet(strGetSql, pms);

        // Only the first matching row is read, and the result must contain at least one table; a
        // DBNull value becomes "", which GetTemplatesNotes treats as no template.
        if (dsReturn.Tables[0].Rows.Count > 0)
        {
            strTemplateXML = dsReturn.Tables[0].Rows[0]["TemplateXML"].ToString();
        }

        return strTemplateXML;
    }

    #endregion
}

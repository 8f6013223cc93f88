/*
 * Builds HTML buttons for a module's attachment fields and returns rows from an attachment table
 * as XML. CreateAssBinaryBtn reads the EMBrowseBinFieldView rows whose MainFunction equals the
 * given code and emits one button per row. Those values go into markup through
 * WebUtility.HtmlEncode and into the onclick call through EncodeJsString. GetAssBinaryData parses
 * a request XML, checks the table and key column names against patterns, and queries that table
 * with the key value as a parameter. Both methods report failure by returning false with the
 * exception text and an empty dataXml.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using NLog;

namespace ContractMgrService.ROService.Logic.EMAssBrowseBinFieldConfig
{
    /// <summary>
    /// ParamList and DaoService, used below, come from DAOBase. ParamList is instance state shared
    /// by calls on the same object.
    /// </summary>
    internal class EMAssBrowseBinFieldConfig : DAOBase
    {      
        #region 创建附件内容提取按钮
        /// <summary>
        ///  {"Result":true,"dataXml":,"ErrMsg":""}；
        ///  *对EMBrowseBinFieldView根据Mainfuction查询结果进行循环，创建带二进制附件字段内容提取按钮
        /// </summary>
        /// <param name="funcode">目前主要调用的是合同管理功能新建界面打开时，模块主表格GNID即为funcode</param>
        /// <returns>dataxml</returns>
        public bool CreateAssBinaryBtn(int funcode, out string dataXml, out string errMsg)//查询Mainfunction = @funcode的所有字段
        {
            try
            {
                // funcode is an int, so only digits join the filter text.
                string strSql = SqlUtil.GetSelSql("*", "EMBrowseBinFieldView", "MainFunction=" + funcode + "");

                DataSet ds = DaoService.GetDBDataSet(CommandType.Text, strSql, null);
                StringBuilder btnHtml = new StringBuilder();
                string ImageUrl = "../Images/fjdocument.gif";
                // With no matching rows the loop is skipped, and the method still returns true
                // with an empty string.
                if (ds.Tables[0].Rows.Count > 0)//判断是否有需要创建按钮的字段
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each row becomes one button; its ID and label are HTML-encoded.
                        btnHtml.Append(string.Format("<button id=\"{0}\" type=\"button\" style=\"height:25px;\" class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"", WebUtility.HtmlEncode(dr["ID"].ToString())));
                        // These values sit in single-quoted JavaScript literals inside a
                        // double-quoted attribute, so HTML encoding alone would not do. The
                        // browser decodes entities such as &#39; back into quotes before the
                        // script runs. The seven arguments reach GetAssFieldContent positionally
                        // in this fixed order.
                        btnHtml.Append(string.Format(" onclick=\"GetAssFieldContent('{0}','{1}','{2}','{3}','{4}','{5}','{6}')\"", EncodeJsString(dr["DisplayFileNameField"].ToString()), EncodeJsString(dr["DisplayWordField"].ToString()), EncodeJsString(dr["AssociateTableName"].ToString()), EncodeJsString(dr["AssociateFieldName"].ToString()), EncodeJsString(dr["AssKeyFieldName"].ToString()), EncodeJsString(dr["AssociateFunction"].ToString()), EncodeJsString(dr["MainFieldName"].ToString())));
                        btnHtml.Append(string.Format(" value=\"{0}\" >", WebUtility.HtmlEncode(dr["BtnDisplayName"].ToString())));

                        btnHtml.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:hand\">");
                        btnHtml.Append("<tr >");
                        btnHtml.Append("<td align=\"center\" valign=\"top\">");
                        btnHtml.Append("<img src=" + ImageUrl + " />");
                        btnHtml.Append("</td>");
                        btnHtml.Append("<td align=\"center\" valign=\"top\" >");
                        // The visible label inside the button repeats BtnDisplayName and is
                        // encoded again here.
                        btnHtml.Append(WebUtility.HtmlEncode(dr["BtnDisplayName"].ToString()));
                        btnHtml.Append("</td>");
                        btnHtml.Append("</tr>");
                        btnHtml.Append("</table>");
                        btnHtml.Append("</button>");
                    }
                }
                dataXml = btnHtml.ToString();
                errMsg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 将文本转为可放入单引号JS字符串（位于HTML属性中）的形式
        /// </summary>
        private static string EncodeJsString(string value)
        {
            // Builds the escaped form one char at a time.
            StringBuilder sb = new StringBuilder();
            // A null value is treated as empty and gives an empty string.
            foreach (char c in value ?? "")
            {
                // Letters and digits as char.IsLetterOrDigit defines them pass through unchanged,
                // along with underscore, dot, comma and space. That includes non-ASCII letters
                // such as Chinese characters.
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == ',' || c == ' ')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
            }
            return sb.ToString();
        }
        #endregion
        #region 二进制附件数据读取

        /// <summary>   调用存储过程不太合适，通用性很差(需要调用的时候就会生成非常多的存储过程)，
        ///             采用SQL构造再执行(参数传递比较麻烦)frmtype、byFiledName、keyFieldName、keyFieldValue、KeyTableName
        /// </summary>
        /// <param name="innerXml">frmtype、byFiledName、keyFieldName、keyFieldValue、KeyTableName</param>
        /// <returns></returns>
        public bool GetAssBinaryData(string innerXml, out string dataXml, out string errMsg)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver set, LoadXml does not fetch external DTDs or entities that the
                // request XML refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(innerXml);//读取XML文档  
                // Each value is the inner text of the named element; AssKeyFieldValue is the key
                // to look up.
                string DisplayfieldName = XmlOperator.GetInnerText(xmlDoc, "DisplayFieldName");
                string AssTableName = XmlOperator.GetInnerText(xmlDoc, "AssociateTableName");
                string AssFieldName = XmlOperator.GetInnerText(xmlDoc, "AssociateFieldName");//附件表中的关联
                string AssKeyFieldName = XmlOperator.GetInnerText(xmlDoc, "AssKeyFieldName");
                string AssKeyFieldValue = XmlOperator.GetInnerText(xmlDoc, "AssKeyFieldValue");
                string FieldNameList = AssKeyFieldName + "," + DisplayfieldName;
                // The table name and key column go into SQL text, so they must be one or more word
                // characters; the table name may also contain dots, as in dbo.Attach. A null name
                // fails the match, and the throw leads to a false return.
                if (!Regex.IsMatch(AssTableName ?? "", @"^[\w\.]+$") || !Regex.IsMatch(AssKeyFieldName ?? "", @"^\w+$"))
                {
                    throw new Exception("字段未正确传入！");
                }
                // ParamList is shared instance state, so earlier parameters are dropped before
                // this query's one is added.
                ParamList.Clear();
                ParamList.Add("@AssKeyFieldValue", AssKeyFieldValue);//参数化查询
                string strSql = SqlUtil.GetSelSql("*", AssTableName, AssKeyFieldName + "=@assKeyFieldValue");

                // Every column of every matching row is returned, converted to XML.
                dataXml = DSXmlConvertor.GetXmlFromDS(DaoService.GetDBDataSet(CommandType.Text, strSql, ParamList));
                errMsg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion
    }
}

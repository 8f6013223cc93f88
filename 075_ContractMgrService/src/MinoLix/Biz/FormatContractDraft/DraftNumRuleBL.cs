/*
 * Business layer for contract-draft numbering rules. Storage is delegated to DraftNumRuleDA,
 * except the template lookup, which goes to FormatterDraftDA. Add, edit, delete and selection
 * calls pass straight through and return the DAL's success flag and message. Read calls turn the
 * returned DataSet into XML with DSXmlConvertor and report false when the DAL returns null.
 * GetDraftNumRulePreViewHtml instead renders every rule as a clickable HTML cell holding three
 * sample numbers built by getPreViewFormat.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Net;
using System.Xml;
using System.Data.SqlClient;
using MinoLix.Util.Xml;
using MinoLix.Biz.FormatDraft;
using MinoLix.DA.ContractDraft;

namespace MinoLix.Biz.FormatContractDraft
{
    public class DraftNumRuleBL
    {
        private DraftNumRuleDA _dal;

        public DraftNumRuleBL()
        {
            _dal = new DraftNumRuleDA();
        }

        /// <summary>
        /// 更改合同起草单选择的 编号规则 为 NumRuleID 针对的ID
        /// </summary>
        /// <param name="NumRuleID">合同编号规则ID</param>
        /// <param name="DraftID">合同起草ID</param> 
        public bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            return _dal.UpdataDraftChooseNumRule(NumRuleID, DraftID, out  errMsg);
        }

        public bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            return _dal.AddDraftChooseNumRule(NumRuleID, DraftID, out  errMsg);
        }

        public bool DelDraftChooseNumRule(string DraftID, out string errMsg)
        {
            return _dal.DelDraftChooseNumRule(DraftID,out errMsg);
        }

        /// <summary>
        /// 获取 起草合同编号规则 用于编号规则下拉框绑定
        /// </summary>
        /// <param name="DataListXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDraftNumRuleList(out string DataListXml, out string errMsg)
        {
            // A null DataSet means the DAL call failed; the XML stays empty and errMsg carries the
            // DAL's message.
            DataListXml = "";
            DataSet ds = _dal.GetDraftNumRuleList(out errMsg);
            if (ds != null)
            {
                DataListXml = DSXmlConvertor.GetXmlFromDS((DataSet)ds);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取 起草合同编号规则 用于编号规则下拉框绑定
        /// </summary>
        /// <param name="DataListXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftNumRule(string TemplateID, out string DataListXml, out string errMsg)
        { 
            DataListXml = "";
            errMsg = "";
            DataSet ds = _dal.GetTemplateDraftNumRule(TemplateID, out errMsg);
            if (ds != null)
            {                
                DataListXml = DSXmlConvertor.GetXmlFromDS((DataSet)ds);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取DataSet中的每行数据生成的 对应的编号规则 预览html
        /// </summary>
        /// <param name="PreViewHtml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDraftNumRulePreViewHtml(out string PreViewHtml, out string errMsg)
        {
            PreViewHtml = "";
            DataSet ds = _dal.GetDraftNumRuleList(out errMsg);
            if (ds != null)
            {
                DataTable dt = ds.Tables[0];
                StringBuilder sb = new StringBuilder();
                // Rules are laid out three per table row: 7 rules give rows of 3, 3 and 1, and no
                // rules give one empty row.
                sb.Append("<table><tr>");
                // Toggled after every cell across the whole list, not per table row, so cell
                // styles alternate even/odd in list order.
                bool liClass = true;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr =  dt.Rows[i];
                    string numID = dr["编号"].ToString();
                    // The same id is encoded two ways. numAttr goes into an HTML attribute, while
                    // numJs is first escaped as a JavaScript string and then HTML-encoded, because
                    // it sits in single quotes inside an onclick attribute.
                    string numAttr = WebUtility.HtmlEncode(numID);
                    string numJs = WebUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(numID));
                    ContractDraftNumberRule cdnr = new ContractDraftNumberRule();
                    cdnr.OrderRule = dr["排序规则"].ToString();
                    cdnr.OrderRuleLeft = dr["编号前缀"].ToString();
                    cdnr.OrderRuleRight = dr["编号后缀"].ToString();
                    // A boolean column converts to "True" or "False"; a null converts to an empty
                    // string and counts as not increasing.
                    cdnr.IsIncrease = dr["是否自增"].ToString() == "True" ? true : false;

                    string strtr = getPreViewFormat(3, cdnr);
                    if (liClass)
                    {
                        // Double-click selects the rule and calls SaveConfig; a single click only
                        // selects it.
                        sb.Append("<td class=\"li_even\" numId=\"" + numAttr + "\" ondblclick=\"chooseNumRule(this,'" + numJs + "');SaveConfig();\" onclick=\"chooseNumRule(this,'" + numJs + "')\">");
                    }
                    else
                    {
                        sb.Append("<td class=\"li_odd\" numId=\"" + numAttr + "\" ondblclick=\"chooseNumRule(this,'" + numJs + "');SaveConfig();\" onclick=\"chooseNumRule(this,'" + numJs + "')\">");
                    }
                    sb.Append("<div><ul>");
                    sb.Append(strtr);
                    sb.Append("</ul></div></td>");
                    // Closes a row after every third cell, but not after the last rule, so no
                    // empty row is opened: with 6 rules, i = 2 breaks and i = 5 does not.
                    if ((i + 1) % 3 == 0 && i < dt.Rows.Count - 1)
                    {
                        sb.Append("</tr><tr>");
                    }
                    liClass = !liClass;
                }
                sb.Append("</tr></table>");
                PreViewHtml = sb.ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 通过计算生成预览html源代码
        /// </summary>
        /// <param name="_count"></param>
        private string getPreViewFormat(int _count, ContractDraftNumberRule cdnr)
        {
            StringBuilder sb = new StringBuilder();
            // An increasing rule passes 1, 2, 3 and so on to GetNumberRule for successive samples;
            // otherwise each line repeats prefix + rule + suffix. Every sample is HTML-encoded and
            // followed by the literal " ******".
            for (int i = 0; i < _count; i++)
            {
                sb.Append("<li>");
                if (cdnr.IsIncrease)
                {
                    sb.Append(WebUtility.HtmlEncode(cdnr.GetNumberRule(i + 1)));
                }
                else
                {
                    sb.Append(WebUtility.HtmlEncode(cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight));
                }
                sb.Append(" ******");
                sb.Append("</li>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取定义编号规则的Xml字符串 用于初始化编号规则定义页面
        /// </summary>
        /// <param name="XmlDraftModel"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDraftNumRuleByNumRuleID(string NumRuleID, out string XmlDraftModel, out string errMsg)
        { 
            XmlDraftModel = "";
            DataSet ds = _dal.GetDraftNumRuleListByNumRuleID(NumRuleID,out errMsg);
            if (ds != null)
            {                
                 // The DataSet XML is reparsed so XmlOperator.GetOuterXml can take the Table
                 // element. LoadXml throws XmlException on malformed text, and nothing here
                 // catches it.
                 string xml = DSXmlConvertor.GetXmlFromDS((DataSet)ds);
                 XmlDocument xmlDoc = new XmlDocument();
                 xmlDoc.LoadXml(xml);
                XmlDraftModel = XmlOperator.GetOuterXml(xmlDoc, "Table");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 新增合同编号规则定义
        /// </summary>
        public bool AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease,out string errMsg)
        {
            return _dal.AddDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease,out errMsg);
        }
        /// <summary>
        /// 编辑合同编号规则定义
        /// </summary>
        public bool EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease,out string errMsg)
        {
            return _dal.EditDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease,out errMsg);
        }
        /// <summary>
        /// 删除合同编号规则定义
        /// </summary>
        public bool DelDraftNumRule(string NumRuleID,out string errMsg)
        {
            return _dal.DelDraftNumRule(NumRuleID, out errMsg);
        }

        /// <summary>
        /// 取得模板使用的编号规则
        ///</summary> 
        /// <param name="TemplateID">模板编号</param>
        /// <param name="dataXml">返回模板使用的编号规则XML</param>
        /// <returns></returns>
        public bool GetTemplateUsingNumRule(string TemplateID, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml="";
            errMsg = "";
            try
            {
                DataSet ds = new DataSet();
                // Reads through the format-draft DA rather than _dal.
                MinoLix.DA.FormatDraft.FormatterDraftDA fd = new MinoLix.DA.FormatDraft.FormatterDraftDA();
                ds = fd.GetContractDraftNumberRuleDS(TemplateID);
                dataXml = DSXmlConvertor.GetXmlFromDS((DataSet)ds);
                result = true;
            }
            catch (Exception e)
            {
                // Any failure returns false with the full exception text, stack trace included, in
                // errMsg instead of propagating.
                errMsg = e.ToString();
            }
            return result;
        }
    }
}

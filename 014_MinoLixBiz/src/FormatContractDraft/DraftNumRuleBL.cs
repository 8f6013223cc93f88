/*
 * Turns the numbering rules for contract drafts into XML or preview HTML for pages, and forwards
 * changes to rules and to a draft's chosen rule to the data layer. Every public method returns a
 * bool success flag and has an out errMsg. The reads get a DataSet from the shared DraftNumRuleDA,
 * treat null as failure, and serialize a success through DSXmlConvertor.
 * GetDraftNumRulePreViewHtml passes each rule row to getPreViewFormat, which draws three sample
 * lines per rule in a three-column grid. GetTemplateUsingNumRule reads through FormatterDraftDA
 * instead and reports exceptions as text.
 */
using System.Linq;
using System.Text;
using MinoLix.DA.ContractDraft;
using MinoLix.Biz.FormatDraft;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;

using System.Web;
using System.Web.UI;

namespace MinoLix.Biz.FormatContractDraft
{
    public class DraftNumRuleBL
    {

        /// <summary>
        /// Created once per instance and used by every method except GetTemplateUsingNumRule, which
        /// builds its own FormatterDraftDA.
        /// </summary>
        DraftNumRuleDA _dal = new DraftNumRuleDA();
        //修改本文的选择编号规则
        public bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {

            return _dal.UpdataDraftChooseNumRule(NumRuleID, DraftID, out errMsg);

        }
        //添加本文的选择编号规则
        public bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {

            return _dal.AddDraftChooseNumRule(NumRuleID, DraftID, out errMsg);

        }
        //删除本文的选择编号规则
        public bool DelDraftChooseNumRule(string DraftID, out string errMsg)
        {

            return _dal.DelDraftChooseNumRule(DraftID, out errMsg);

        }
        //获取所有编号规则
        public bool GetDraftNumRuleList(out string DataListXml, out string errMsg)
        {

            // Set first so that callers get an empty string, not null, when the DataSet is null
            // and false is returned; errMsg then carries whatever the data layer reported.
            DataListXml = "";
            DataSet dataList = _dal.GetDraftNumRuleList(out errMsg);
            if (dataList != null)
            {

                DataListXml = DSXmlConvertor.GetXmlFromDS(dataList);
                return true;

            }
            else
            {

                return false;

            }

        }

        //获取当前合同模板的编号规则
        public bool GetTemplateDraftNumRule(string TemplateID, out string DataListXml, out string errMsg)
        {

            DataListXml = "";
            errMsg = "";
            DataSet dataList = _dal.GetTemplateDraftNumRule(TemplateID, out errMsg);
            if (dataList != null)
            {

                DataListXml = DSXmlConvertor.GetXmlFromDS(dataList);
                return true;

            }
            else
            {

                return false;

            }

        }

        //获取编号预览列表
        public bool GetDraftNumRulePreViewHtml(out string PreViewHtml, out string errMsg)
        {

            PreViewHtml = "";
            DataSet dataList = _dal.GetDraftNumRuleList(out errMsg);
            if (dataList != null)
            {

                // Only the first table of the DataSet is read. Its columns are looked up by their
                // Chinese names, so a renamed column makes the DataRow indexer throw
                // ArgumentException inside this loop.
                DataTable dt = dataList.Tables[0];
                StringBuilder strABuilder = new StringBuilder();
                strABuilder.Append("<table><tr>");
                bool styleflag = true;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string NumRuleID = dr["编号"].ToString();
                    ContractDraftNumberRule cdnr = new ContractDraftNumberRule();
                    cdnr.OrderRule = dr["排序规则"].ToString();
                    cdnr.OrderRuleLeft = dr["编号前缀"].ToString();
                    cdnr.OrderRuleRight = dr["编号后缀"].ToString();
                    // A bit column's ToString gives "True" or "False"; a DBNull value gives an
                    // empty string, which counts as not increasing.
                    cdnr.IsIncrease = dr["是否自增"].ToString() == "True" ? true : false; ;
                    string NumRulePreViewHtml = getPreViewFormat(3, cdnr);
                    // The id goes into two places. The numId attribute needs only HTML encoding.
                    // The onclick and ondblclick handlers need JavaScript string encoding first
                    // and HTML encoding second, because the browser decodes the attribute value
                    // before the script parser sees the quoted literal.
                    string attrNumRuleID = HttpUtility.HtmlEncode(NumRuleID);
                    string jsNumRuleID = HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(NumRuleID));
                    // styleflag flips after every rule across the whole list, not per row, so with
                    // three columns the first cell of the second row gets li_odd.
                    if (styleflag)
                    {


                        strABuilder.Append("<td class=\"li_even\" numId=\"" + attrNumRuleID + "\" ondblclick=\"chooseNumRule(this,'" + jsNumRuleID + "');SaveConfig();\" onclick=\"chooseNumRule(this,'" + jsNumRuleID + "')\">");

                    }
                    else
                    {

                        strABuilder.Append("<td class=\"li_odd\" numId=\"" + attrNumRuleID + "\" ondblclick=\"chooseNumRule(this,'" + jsNumRuleID + "');SaveConfig();\" onclick=\"chooseNumRule(this,'" + jsNumRuleID + "')\">");

                    }

                    strABuilder.Append("<div><ul>");
                    strABuilder.Append(NumRulePreViewHtml);
                    strABuilder.Append("</ul></div></td>");
                    // Closes a row after every third cell unless that cell is the last one, so no
                    // empty row is left behind. With 6 rules, i = 2 closes row one, and at i = 5
                    // the test 5 < 5 fails, so the table ends with two full rows. With 0 rules the
                    // output is <table><tr></tr></table>.
                    if ((i + 1) % 3 == 0 && i < (dt.Rows.Count - 1))
                    {

                        strABuilder.Append("</tr><tr>");

                    }


                    styleflag = !styleflag;
                }
                strABuilder.Append("</tr></table>");
                PreViewHtml = strABuilder.ToString();

                return true;

            }
            else
            {

                return false;

            }


        }


        //获取编号预览html
        private string getPreViewFormat(int _count, ContractDraftNumberRule cdnr)
        {
            // Builds _count list items. An increasing rule asks GetNumberRule for the sequence
            // numbers 1 to _count, while a fixed rule repeats the same prefix, rule and suffix on
            // every line. Only the rule text is HTML-encoded; the " 合同文本" suffix and the tags are
            // literals.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < _count; i++)
            {
                builder.Append("<li>");
                if (cdnr.IsIncrease)
                {
                    builder.Append(HttpUtility.HtmlEncode(cdnr.GetNumberRule((i + 1))));
                }
                else
                {
                    builder.Append(HttpUtility.HtmlEncode(cdnr.OrderRuleLeft + cdnr.OrderRule + cdnr.OrderRuleRight));
                }
                builder.Append(" 合同文本");
                builder.Append("</li>");
            }
            return builder.ToString();
        }



        //根据编号规则ID返回编号规则列表

        public bool GetDraftNumRuleByNumRuleID(string NumRuleID, out string XmlDraftModel, out string errMsg)
        {
            XmlDraftModel = "";
            // errMsg comes from the data layer; on null the out XML stays empty.
            DataSet dsNumRule = _dal.GetDraftNumRuleListByNumRuleID(NumRuleID, out errMsg);
            if (dsNumRule != null)
            {
                string DataListXml = DSXmlConvertor.GetXmlFromDS(dsNumRule);
                XmlDocument doc = new XmlDocument();
                // LoadXml and GetOuterXml run outside any try, so malformed converter output
                // throws to the caller instead of making the method return false.
                doc.LoadXml(DataListXml);
                XmlDraftModel = XmlOperator.GetOuterXml(doc, "Table");
                return true;

            }
            else
            {

                return false;

            }

        }


        //添加编号规则
        public bool AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
        {

            return _dal.AddDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg);

        }

        //修改编号规则
        public bool EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
        {

            return _dal.EditDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg);

        }

        //删除编号规则
        public bool DelDraftNumRule(string NumRuleID, out string errMsg)
        {

            return _dal.DelDraftNumRule(NumRuleID, out errMsg);

        }

        //取得模板使用的编号规则
        public bool GetTemplateUsingNumRule(string TemplateID, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";
            // Unlike the other reads in this class, failures here are caught. errMsg gets the full
            // exception text, and the method returns false with dataXml left empty.
            try
            {
                MinoLix.DA.FormatDraft.FormatterDraftDA fd = new MinoLix.DA.FormatDraft.FormatterDraftDA();
                dataXml = DSXmlConvertor.GetXmlFromDS(fd.GetContractDraftNumberRuleDS(TemplateID));
                result = true;
            }
            catch (System.Exception e)
            {
                errMsg = e.ToString();
            }
            return result;
        }

    }
}

/*
 * Turns the style chosen for one clause of a contract template into XML in two lookups. The first
 * reads the selection row for the template and clause pair to get its StyleID. The second reads
 * that style's rows from the style template table and serializes them with DSXmlConvertor. A
 * DAOBase instance is held by composition, so its ParamList is reused and cleared between the two
 * queries.
 */
using System;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.DA.FormatDraft
{
    public class ContractDraftItemStyleOperator
    {
        private DAOBase Bao;
        public ContractDraftItemStyleOperator()
        {
            Bao = new DAOBase();
        }

        public bool GetContractDraftItemStyle(string moduleId, int itemId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@moduleId", moduleId);
                Bao.ParamList.Add("@itemId", itemId);
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@moduleId and 条款编号=@itemId");
                DataSet styleDataSet = Bao.DaoService.GetDBDataSet(CommandType.Text,strSql,Bao.ParamList);
                if (!DataSetUtil.IsEmptyRows(styleDataSet))
                {
                    // Only the first selection row is read. A database null StyleID becomes an
                    // empty string through ToString(), so it falls into the not-found path.
                    string styleId = styleDataSet.Tables[0].Rows[0]["StyleID"].ToString();
                    if (!string.IsNullOrEmpty(styleId))
                    {
                        Bao.ParamList.Clear();
                        Bao.ParamList.Add("@styleID", styleId);
                        string strSql1 = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@styleID");
                        DataSet styleDs = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql1, Bao.ParamList);
                        // The method returns true even when no style rows match the StyleID. In
                        // that case dataXml is whatever the converter produces for an empty
                        // result.
                        dataXml = DSXmlConvertor.GetXmlFromDS(styleDs);
                        ret = true;
                    }
                }
                else
                {
                    // A row with an empty StyleID also returns false, but there errMsg stays "",
                    // whereas here errMsg is set.
                    errMsg = "没有设置样式";
                    ret = false;
                }
            }
            catch (Exception e)
            {
                // Only the message is kept, unlike the DraftNumRuleDA methods, which keep the full
                // ToString().
                errMsg = e.Message;
                ret = false;
            }
            return ret;
        }
    }
}

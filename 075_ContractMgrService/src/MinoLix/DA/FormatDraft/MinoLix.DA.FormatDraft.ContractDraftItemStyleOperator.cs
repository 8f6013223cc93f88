/*
 * Finds the formatted style for one contract template clause in two queries. The first reads the
 * selection row matching the template id and clause id and takes its StyleID. The second reads the
 * style template rows for that StyleID and returns them as XML. Both queries use this class's own
 * DAOBase instance, and its ParamList is cleared and refilled between them. Failures come back as
 * false plus a message and are never thrown.
 */
using System;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA.FormatDraft
{
    public class ContractDraftItemStyleOperator
    {
        #region 构造函数
        DAOBase Bao;
        public ContractDraftItemStyleOperator()
        {
            Bao = new DAOBase();
        }
        #endregion

        //获取合同格式化条文样式
        public bool GetContractDraftItemStyle(string moduleId, int itemId, out string  dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@moduleId", moduleId);
                Bao.ParamList.Add("@itemId", itemId);
                //获取StyleID
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@moduleId and 条款编号=@itemId");

                // Only the first matching selection row is used; any further rows are ignored.
                DataSet tempDs1 = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList);

                if (!DataSetUtil.IsEmptyRows(tempDs1))
                {
                   string strStyleID=tempDs1.Tables[0].Rows[0]["StyleID"].ToString();
                   // An empty StyleID returns false with an empty errMsg and empty dataXml, unlike
                   // the no-row case below.
                   if (!string.IsNullOrEmpty(strStyleID))
                   {
                       Bao.ParamList.Clear();
                       Bao.ParamList.Add("@styleID", strStyleID);

                       //根据StyleID获取样式
                       string strSql2 = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@styleID");
                       DataSet tempDs2 = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql2, Bao.ParamList);
                       // If the style table has no row for this StyleID, the resulting XML is
                       // still returned and ret is set to true.
                       dataXml = DSXmlConvertor.GetXmlFromDS(tempDs2);
                       ret = true;
                   }
                }
                else
                {
                    // This message is set only when no selection row exists for the template and
                    // clause.
                    errMsg = "没有设置样式";
                    ret = false;
                }
	            
            }
            catch (Exception ex)
            {
                
                // Any exception becomes its message with a false result, and dataXml keeps
                // whatever it held when the exception was thrown.
                errMsg = ex.Message;
                ret = false;
            }
            return ret;
        }
    }
}

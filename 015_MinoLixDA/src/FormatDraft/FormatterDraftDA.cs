/*
 * Reads the data needed to lay out a formatted contract from a template or a draft. Most methods
 * take a template id (合同模板编号), but GetFillVariableDS and GetContractDraftWareDS take a draft id
 * (合同草案编号). Each method clears the inherited ParamList, binds one parameter and returns the
 * DataSet from DaoService. Only GetTemplateDSById catches exceptions; the other methods let them
 * propagate to the caller. A missing id gives an empty table rather than null.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;

namespace MinoLix.DA.FormatDraft
{
    /// <summary>
    /// 格式化合同草案的DA层；
    /// </summary>
    public class FormatterDraftDA : DAOBase
    {
        #region 构造函数
        public FormatterDraftDA()
        { }
        #endregion


        #region 工作状态初始化
        /// <summary>
        /// 返回模板的样式表的DataSet；
        /// </summary>
        /// <param name="contractModelId">合同模板的编号</param>
        /// <returns>模板样式表DataSet</returns>
        public DataSet GetModelStyleDs(string contractModelId)
        {
            // This reads a view rather than a table, filtered on the template id.
            string strSql = SqlUtil.GetSelSql("*", "格式化合同草案模板样式视图", "合同模板编号=@contractModelId");
            ParamList.Clear();
            ParamList.Add("@contractModelId",contractModelId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// Keyed by draft id, not template id. It returns the draft view rows for one draft.
        /// </summary>
        public DataSet GetFillVariableDS(string contractDraftID)
        {
            string strSql = SqlUtil.GetSelSql("*", "合同草案视图", "合同草案编号=@contractDraftID");
            ParamList.Clear();
            ParamList.Add("@contractDraftID", contractDraftID);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 返回条款表的DataSet；
        /// </summary>
        /// <param name="contractModelId">合同模板的编号</param>
        /// <returns>条款表的DataSet</returns>
        public DataSet GetItemDS(string contractModelId)
        {
            // 序号 is passed as an extra GetSelSql argument after the filter. The template-level
            // queries without such an argument pass only three.
            string strSql = SqlUtil.GetSelSql("*", "格式化合同模板条款表", "合同模板编号=@contractModelId","序号");
            ParamList.Clear();
            ParamList.Add("@contractModelId", contractModelId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 按条款编号组合排序字段编号
        /// </summary>
        /// <param name="contractModelId"></param>
        /// <returns></returns>
        public DataSet GetItemPartDS(string contractModelId)
        {
            // 排序编号 is passed as the extra argument here, in the same position as 序号 in GetItemDS.
            string strSql = SqlUtil.GetSelSql("*", "格式化合同模板条款段表", "合同模板编号=@contractModelId","排序编号");
            ParamList.Clear();
            ParamList.Add("@contractModelId", contractModelId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 返回变量表的DataSet；
        /// </summary>
        /// <param name="contractModelId">合同模板的编号</param>
        /// <returns>变量表的DataSet</returns>
        public DataSet GetVariableDS(string contractModelId)
        {
            string strSql = SqlUtil.GetSelSql("*", "格式化模板条款变量表", "合同模板编号=@contractModelId");
            ParamList.Clear();
            ParamList.Add("@contractModelId", contractModelId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 返回商品细节表的DataSet;
        /// </summary>
        /// <param name="contractDraftID">合同草案编号</param>
        /// <returns>商品细节表的DataSet</returns>
        public DataSet GetContractDraftWareDS(string contractDraftID)
        {
            // This is keyed by draft id. It returns every product detail row for that draft.
            string strSql = SqlUtil.GetSelSql("*", "合同草案商品细节表", "合同草案编号=@contractDraftID");
            ParamList.Clear();
            ParamList.Add("@contractDraftID", contractDraftID);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 得到合同草案所选用的编号规则相关信息
        /// </summary>
        /// <param name="contractModelId"></param>
        /// <returns></returns>
        public DataSet GetContractDraftNumberRuleDS(string contractModelId)
        {
            // The rule selected for the template comes from a view. The selection and rule tables
            // are handled by DraftNumRuleDA.
            string strSql = SqlUtil.GetSelSql("*", "格式化合同草案编号规则视图", "合同模板编号=@contractModelId");
            ParamList.Clear();
            ParamList.Add("@contractModelId", contractModelId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }
        #endregion 工作状态初始化

        #region 加载格式化合同范本.

        /// <summary>
        /// 获取合同模板单条数据
        /// </summary>
        /// <param name="contractModelId">合同模板ID</param>
        /// <returns>数据集合;发生异常时返回Null</returns>
        public DataSet GetTemplateDSById(string contractModelId)
        {
            // The empty DataSet is always replaced: on success by the query result, and on an
            // exception by null.
            DataSet ds = new DataSet();
            try
            {
                ParamList.Clear();
                // The column list mixes template metadata with page layout fields such as margins,
                // orientation and paper size, so a caller gets both in one row.
                string strSql = SqlUtil.GetSelSql(@" 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,纸张类型, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance,PaperWidth,PaperHeight", "格式化合同模板表", "合同模板编号=@contractModelId");
                ParamList.Add("@contractModelId", contractModelId);
                ds = DaoService.GetDBDataSet(CommandType.Text, strSql, ParamList);
                return ds;
            }
            catch (System.Exception)
            {
                // A failure returns null, while a missing template returns a DataSet with no rows.
                // Callers need to handle both.
                return null;
            }
        }

      
        #endregion 加载格式化合同范本
    }
}

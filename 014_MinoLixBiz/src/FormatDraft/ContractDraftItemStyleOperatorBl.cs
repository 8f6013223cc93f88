/*
 * Business-layer pass-through for item style queries. The constructor creates one
 * ContractDraftItemStyleOperator, and GetContractDraftItemStyle forwards the template and item IDs
 * to it, returning its bool result, data XML and error message unchanged.
 */
using MinoLix.DA.FormatDraft;

namespace MinoLix.Biz.FormatDraft
{
    public class ContractDraftItemStyleOperatorBl
    {
        ContractDraftItemStyleOperator _ContractDraftItemStyleOperator;

        public ContractDraftItemStyleOperatorBl()
        {
            _ContractDraftItemStyleOperator = new ContractDraftItemStyleOperator();
        }

        #region 条款样式表操作
        /// <summary>
        /// 查询条款样式
        /// </summary>
        public bool GetContractDraftItemStyle(string moduleId, int itemId, out string dataXml, out string errMsg)
        {
            return _ContractDraftItemStyleOperator.GetContractDraftItemStyle(moduleId, itemId, out dataXml, out errMsg);
        }
        #endregion
    }
}

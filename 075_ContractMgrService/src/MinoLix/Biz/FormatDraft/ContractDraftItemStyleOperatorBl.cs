using MinoLix.DA.FormatDraft;

namespace MinoLix.Biz.FormatDraft
{
    /// <summary>
    /// 草案样式业务逻辑类
    /// </summary>
    public class ContractDraftItemStyleOperatorBl
    {
        /// <summary>
        /// 数据访问器
        /// </summary>
        private ContractDraftItemStyleOperator _ContractDraftItemStyleOperator;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ContractDraftItemStyleOperatorBl()
        {
            // Each business-logic instance holds its own data accessor.
            _ContractDraftItemStyleOperator = new ContractDraftItemStyleOperator();
        }

        /// <summary>
        /// 获取合同草案样式
        /// </summary>
        /// <param name="moduleId">模板编号</param>
        /// <param name="itemId">条款编号</param>
        /// <param name="dataXml">样式Xml</param>
        /// <param name="errMsg">错误提示信息</param>
        /// <returns>操作是否成功标志</returns>
        public bool GetContractDraftItemStyle(string moduleId, int itemId, out string dataXml, out string errMsg)
        {
            // The accessor's success flag and out values are passed back unchanged.
            return _ContractDraftItemStyleOperator.GetContractDraftItemStyle(moduleId, itemId, out dataXml, out errMsg);
        }

    }
}

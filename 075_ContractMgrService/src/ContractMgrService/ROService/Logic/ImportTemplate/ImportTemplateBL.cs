using MinoLix.Util;

namespace ContractMgrService.ROService.Logic.ImportTemplate
{
    /// <summary>
    /// 模板导入处理层 - 业务类
    /// </summary>
    class ImportTemplateBL
    {
        #region 成员变量
        /// <summary>
        /// 数据访问层对象
        /// </summary>
        ImportTemplateDAO ITDAO;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportTemplateBL()
            : base()
        {
            // One data access object is created per business object and reused by every call on
            // it.
            ITDAO = new ImportTemplateDAO();
        }

        #endregion

        #region 函数
        /// <summary>
        /// 获取导入文件模板配置
        /// </summary>
        /// <param name="DestFunID"></param>
        /// <param name="DestFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetImportConfig(int DestFunID, string DestFieldName, int SourceFunID, out string dataXml, out string ErrMsg)
        {
            return ITDAO.GetImportConfig(DestFunID, DestFieldName, SourceFunID, out dataXml, out ErrMsg);
        }

        /// <summary>
        /// 通过模板配置表中的功能项ID获取导入模板文件配置
        /// </summary>
        /// <param name="DestFunID"></param>
        /// <param name="dataXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg)
        {
            return ITDAO.GetImportConfigByFunID(DestFunID, out dataXml, out ErrMsg);
        }

        /// <summary>
        /// 根据模板配置表中的附加多个条件字段获取导入模板文件配置表的数据集
        /// </summary>
        /// <param name="sourceFunID"></param>
        /// <param name="sourceFieldName"></param>
        /// <param name="sourceExtraField"></param>
        /// <param name="dataXml"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField,out string dataXml, out string ErrMsg)
        {
            return ITDAO.GetTemplateDS(sourceFunID, sourceFieldName, sourceExtraField, out dataXml, out ErrMsg);
        }
        #endregion
    }
}

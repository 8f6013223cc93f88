using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// Remote contract for import template configuration. Configurations are keyed by a destination
    /// function ID, optionally narrowed by a destination field name and a source function ID, and
    /// template datasets are keyed by the source side. All results come back as XML in dataXml,
    /// with failures reported through the bool return and ErrMsg. Parameter names here use a
    /// capitalised style that differs from the other service contracts, and callers binding by name
    /// must match them as written.
    /// </summary>
    public interface IImportTemplateService : IROService
    {
        /// <summary>
        /// 获取导入配置列表
        /// </summary>
        /// <param name="DestFunID">目标功能FunID</param>
        /// <param name="DestFieldName">目标字段FieldName</param>
        /// <param name="dataXml">导入配置集DataXml</param>
        /// <param name="SourceFunID">源FunID</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns></returns>
        bool GetImportConfig(int DestFunID,string DestFieldName,int SourceFunID, out string dataXml, out string ErrMsg);

        /// <summary>
        /// 获取导入配置列表
        /// </summary>
        /// <param name="DestFunID">目标功能FunID</param>
        /// <param name="dataXml">导入配置集DataXml</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns></returns>
        bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg);

        /// <summary>
        /// 获取导入模板DataSet
        /// </summary>
        /// <param name="sourceFunID">源FunID</param>
        /// <param name="sourceFieldName">源FieldName</param>
        /// <param name="sourceExtraField">源附加字段</param>
        /// <param name="dataXml">模板dataSet集DataXml</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns></returns>
        bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField, out string dataXml, out string ErrMsg);
    }
}

using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// Remote contract for editing per-language grid column captions and field settings. Every
    /// method reports success through its bool return and puts a failure message in errMsg, so
    /// callers should check the return value before reading any out data. A language column name
    /// passed as a string must match the stored column name exactly, including case. Results come
    /// back as serialized XML in dataXml, not as typed objects. GetTableSchema has
    /// the same signature as the method on ISysFreeGridConfigService, yet each interface declares
    /// its own copy, so a change to one is not carried over to the other. The ByDataXml variants
    /// apply a batch of caption edits for a single language in one call. The field-by-field
    /// variants each change one field and name the target language column directly.
    /// </summary>
    public interface IGridColumnCaptionConfigService : IROService
    {
        /// <summary>
        /// 修改从表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="updateLanguageField">修改的语言列(注意:大小写|名字要一致)</param>
        /// <param name="languageFieldValue">需要修改的值(如"中文","韩文")</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdateDetailGridViewCaption(int funId, string fieldName, string updateLanguageField, string languageFieldValue, out string errMsg);

        /// <summary>
        /// 修改主表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="updateLanguageFieldName">修改的语言列(注意:大小写|名字要一致)</param>
        /// <param name="fieldLanguageCaption">需要修改的值(如"中文","韩文")</param>
        /// <param name="allowSearch">是否允许快捷查询(true|false)</param>
        /// <param name="serialNumber">序号</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdateMainGridViewCaption(int funId, string fieldName, string updateLanguageFieldName, string fieldLanguageCaption, bool allowSearch,int serialNumber,out string errMsg);
        
        /// <summary>
        /// 修改供应商主表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="updateLanguageFieldName">修改的语言列(注意:大小写|名字要一致)</param>
        /// <param name="languageFieldValue">需要修改的值(如"中文","韩文")</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <param name="fieldVisibility">字段是否显示</param>
        /// <param name="fieldReadOnly">字段是否只读</param>
        /// <param name="fieldMustFill">字段是否必须输入</param>
        /// <returns></returns>
        bool UpdataDetailVindicatorGridColumnCaption(int funId, string fieldName, string updateLanguageFieldName,
                                              string languageFieldValue, bool fieldVisibility, bool fieldReadOnly,
                                              bool fieldMustFill, out string errMsg);

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableOrViewName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableSchema(string tableOrViewName, out string dataXml, out  string errMsg);

        /// <summary>
        /// 修改主表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="language">语言类型</param>
        /// <param name="modifyDataXml">需要修改的dataXml</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdateMainGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg);


        /// <summary>
        /// 修改从表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="language">语言类型</param>
        /// <param name="modifyDataXml">需要修改的dataXml</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdateDetailGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg);
        
        /// <summary>
        /// 修改供应商主表列头显示的语言
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="language">语言类型</param>
        /// <param name="modifyDataXml">需要修改的dataXml</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdataDetailVindicatorGridColumnCaptionByDataXml(int funId, string language,
                                                             string modifyDataXml, out string errMsg);

        /// <summary>
        /// 立即升级
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="viewName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpgradeViewField(int funId,string viewName,out string errMsg);

        /// <summary>
        /// 获取表单布局维护从表列网格界面数据
        /// </summary>
        /// <param name="language"></param>
        /// <param name="dataXml"></param>
        /// <param name="funId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetFormDetailGridUIControlData(string language, int funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据视图名称，是否从表获取当前视图的查询字段
        /// </summary>
        /// <param name="language">语言</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="isDetail">是否从表</param>
        /// <param name="dataXml">数据集</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns>是否操作成功(true|false)</returns>
        bool GetSysBaseViewFindConfigData(string language, string viewName, bool isDetail, out string dataXml, out string errMsg);
    }
}

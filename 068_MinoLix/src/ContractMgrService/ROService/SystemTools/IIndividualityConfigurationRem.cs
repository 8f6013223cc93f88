using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// Per-user individuality settings.
    /// </summary>
    public interface IIndividualityConfigurationRem : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 获取所有个性化配置
        /// </summary>
        /// <param name="userId">用户唯一标识</param>
        /// <param name="outXml">输出数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool</returns>
        bool GetIndividualityConfiguration(string userId, out string outXml, out string errMsg);

        /// <summary>
        /// 修改个性化配置
        /// </summary>
        /// <param name="userId">用户唯一标识</param>
        /// <param name="defaultSearchPageSize">默认搜索界面大小</param>
        /// <param name="defaultWorkRemindPeriod">默认日历时间范围</param>
        /// <param name="defaultLanguage">默认语言</param>
        /// <param name="DisplaySaveAndAdd">保存时默认打开新增界面</param>
        /// <param name="DisplaySaveAndClose">保存时默认关闭当前界面</param>
        /// <param name="DefaultAssociatePanelOpen">默认打开关联面板</param>
        /// <param name="DefaultSearchTreePanelOpen">默认打开搜索树面板</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true or false</returns>
        bool UpdateIndividualityConfiguration(string userId, string defaultSearchPageSize, string defaultWorkRemindPeriod,
            string defaultLanguage, bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen,
            string DetailGridEditMode, out string errMsg);

        /// <summary>
        /// 添加个性化配置
        /// </summary>
        /// <param name="userId">用户唯一标识</param>
        /// <param name="defaultSearchPageSize">默认搜索界面大小</param>
        /// <param name="defaultWorkRemindPeriod">默认日历时间范围</param>
        /// <param name="defaultLanguage">默认语言</param>
        /// <param name="DisplaySaveAndAdd">保存时默认打开新增界面</param>
        /// <param name="DisplaySaveAndClose">保存时默认关闭当前界面</param>
        /// <param name="DefaultAssociatePanelOpen">默认打开关联面板</param>
        /// <param name="DefaultSearchTreePanelOpen">默认打开搜索树面板</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true or false</returns>
        bool InsertIndividualityConfiguration(string userId, string defaultSearchPageSize, string defaultWorkRemindPeriod,
            string defaultLanguage, bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen,
            string DetailGridEditMode, out string errMsg);

    }
}

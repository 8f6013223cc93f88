/// <summary>
/// 列显示配置服务方法
/// </summary>
internal interface IColumnVisibilityConfigServiceMethods
{
    /// <summary>
    /// Every method returns a success flag and hands back its result and ErrMsg through out
    /// parameters.
    /// </summary>
    bool GetCurrentMainVisibleField(int FunCode, string UserId, out string CurrentMainVisibleField, out string ErrMsg);
    bool GetEMLoadSearchFieldConfigByUser(int FunCode, string UserId, out string DataXml, out string ErrMsg);
    bool GetEMLoadSearchFieldConfigByFuncCode(int FunCode, out string DataXml, out string ErrMsg);
    /// <summary>
    /// iPage selects the detail page; the main-field methods take no page.
    /// </summary>
    bool GetEMDetailOutFieldListByUserAndPage(int FunCode, string UserId, int iPage, out string DataXml, out string ErrMsg);
    bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg);
    /// <summary>
    /// The field list comes before the user id here, while UpdateMainVisibleField takes the user id
    /// first.
    /// </summary>
    bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string ErrMsg);
    bool UpdateMainVisibleField(int FunCode, string UserId, string visiblefields, out string ErrMsg);
    bool UpdateDetailVisibleField(int FunCode, string UserId, string visiblefields, int ipage, out string ErrMsg);
    bool GetEMDetailOutFieldList(int FunCode, string UserId, int iPage, out string CurrentVisibleField, out string ErrMsg);
    /// <summary>
    /// Same order as SaveMainVisibleField plus ipage, unlike UpdateDetailVisibleField, which takes
    /// the user id before the fields.
    /// </summary>
    bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string ErrMsg);
}

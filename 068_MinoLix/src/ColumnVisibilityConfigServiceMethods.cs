/*
 * Forwards column-visibility requests to the service object returned by
 * GetIColumnVisibilityConfigService from the AccessROServer base, and implements
 * IColumnVisibilityConfigServiceMethods that way. Each method passes its arguments through
 * unchanged and returns the service's bool, with its out values such as ErrMsg and any XML
 * assigned by that call. Methods for the main grid take a function code and a user. The
 * detail-grid methods also take a page index.
 */
using RemObjects.SDK;

public class ColumnVisibilityConfigServiceMethods : AccessROServer, IColumnVisibilityConfigServiceMethods
{
    public ColumnVisibilityConfigServiceMethods()
    {
    }

    /// <summary>
    /// The argument order differs between methods: here the field list comes before the user id,
    /// while UpdateMainVisibleField takes UserId first. Each call passes the arguments in the order
    /// its service method declares.
    /// </summary>
    public bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().SaveMainVisibleField(funcode, visiblefield, userid, out ErrMsg);
    }
    public bool GetCurrentMainVisibleField(int FunCode, string UserId, out string CurrentMainVisibleField, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().GetCurrentMainVisibleField(FunCode, UserId, out CurrentMainVisibleField, out ErrMsg);
    }

    public bool UpdateMainVisibleField(int FunCode, string UserId, string visiblefields, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().UpdateMainVisibleField(FunCode, UserId, visiblefields, out ErrMsg);
    }

    public bool GetEMLoadSearchFieldConfigByFuncCode(int FunCode, out string DataXml, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().GetEMLoadSearchFieldConfigByFuncCode(FunCode, out DataXml, out ErrMsg);
    }
    public bool GetEMLoadSearchFieldConfigByUser(int FunCode, string UserId, out string DataXml, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().GetEMLoadSearchFieldConfigByUser(FunCode, UserId, out DataXml, out ErrMsg);

    }

    public bool GetTableSchema(string detailtablename, out string DataXml, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().GetTableSchema(detailtablename, out DataXml, out ErrMsg);
    }

    /// <summary>
    /// The detail methods carry the page index iPage alongside the function code and user, and send
    /// it through unchanged.
    /// </summary>
    public bool GetEMDetailOutFieldListByUserAndPage(int FunCode, string UserId, int iPage, out string DataXml, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().GetEMDetailOutFieldListByUserAndPage(FunCode, UserId, iPage, out DataXml, out ErrMsg);
    }
    public bool UpdateDetailVisibleField(int FunCode, string UserId, string visiblefields, int ipage, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().UpdateDetailVisibleField(FunCode, UserId, visiblefields, ipage, out ErrMsg);
    }
    public bool GetEMDetailOutFieldList(int FunCode, string UserId, int iPage, out string CurrentVisibleField, out string ErrMsg)
    {
        ////使用RemObjects进行调用
        return GetIColumnVisibilityConfigService().GetEMDetailOutFieldList(FunCode, UserId, iPage, out CurrentVisibleField, out ErrMsg);

    }

    public bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string ErrMsg)
    {
        return GetIColumnVisibilityConfigService().SaveDetailVisibleField(funcode, visiblefield, userid, ipage, out ErrMsg);

    }
}

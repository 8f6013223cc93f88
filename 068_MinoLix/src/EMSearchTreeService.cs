/*
 * A WCF service whose methods each create their own business objects per call and return strings.
 * Depending on the method, the result is a check message, XML produced from a DataSet by
 * DSXmlConvertor, or a search session GUID. The attribute allows ASP.NET compatibility mode.
 * GetAdvSearchGUID relies on it to reach HttpContext.Current.Application.
 */
using System.Data;

using System.ServiceModel.Activation;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)] 
public class EMSearchTreeService : IEMSearchTreeService
{
    /// <summary>
    /// 获取用户在模块数据视图上的快速高级查询
    /// </summary>
    /// <param name="str_userID">用户ID</param>
    /// <param name="funId">功能模块的功能号</param>
    public string GetAdvFastSearchData(string str_userID,int funId)
    {
        AdvanceSearch_Ser advanceSearch_EMWebServices = new AdvanceSearch_Ser();
        string str_CheckErr = "";
        string str_DataViewName = "";

        SysModuleListBiz  bizServer=new SysModuleListBiz();
        DataSet  dataSource = bizServer.GetSysModuleListData(funId);
        // If the module has no row, the view name stays empty and is still passed on to
        // GetExistMethod.
        if(dataSource.Tables[0].Rows.Count>0)
        {
           str_DataViewName = dataSource.Tables[0].Rows[0]["数据视图名称"].ToString();
        }
        // str_DataViewName is both an input and an out argument, so it is overwritten. Only the
        // check message is returned.
        advanceSearch_EMWebServices.GetExistMethod(str_userID, str_DataViewName, out  str_CheckErr, out  str_DataViewName);

        return  str_CheckErr;
    }

    /// <summary>
    /// 获取系统查找树的配置
    /// </summary>
    /// <param name="funID">功能模块的功能号</param> 
    /// <returns>返回带有系统查找树配置的XML</returns>
    public string GetSearchTreeConfig(int funID)
    {
        EMSysSearchTreeConfigBLL configBLL = new EMSysSearchTreeConfigBLL();
        DataSet ds = configBLL.GetSysSearchTreeDataByFunID(funID);
        return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
    }

    public string GetBaseDataXml(string tabName)
    {
        EMSysSearchTreeConfigBLL configBLL = new EMSysSearchTreeConfigBLL();
        return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(configBLL.GetBaseData(tabName));
    }

    public string GetAdvSearchGUID(string SchemeGUID, string Language, string oldGuid, int FunId, string UserId)
    {
        string tmpSQL = "";
        string tmpOrderBy = "";
        AdvSearchSchemeVindHelper helper = new AdvSearchSchemeVindHelper();
        // When no scheme is found for SchemeGUID, the method returns an empty string.
        if (helper.GetAdvSearchScheme(SchemeGUID, out tmpSQL, out tmpOrderBy))
        {
            EMSessionCreator searchCreator = new EMSessionCreator();
            EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache();
            // The cache is backed by application state, which every request and user share.
            cache.DataCacheContainer = System.Web.HttpContext.Current.Application;
            searchCreator.Language = Language;
            searchCreator.OldGUID = oldGuid;
            searchCreator.FunCode = FunId;
            //根据SQL条件获取数据
            searchCreator.FindCondition = tmpSQL;
            searchCreator.ClientCache = cache;
            searchCreator.OrderByFieldList = tmpOrderBy;
            searchCreator.UserID = UserId;
            // The returned GUID identifies a search session built from the scheme's SQL condition
            // and ORDER BY list, opened in a new window.
            string strGUID = searchCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
            return strGUID;
        }
        return "";
    }
}

/*
 * Reads basic table data through the remote basic-data service. The first overload forwards a
 * table name directly to GetBaseDataXml. The filtered overload builds a single Like search
 * condition as XML and registers it on an EMSessionNotFunId to obtain a search value. It then
 * passes that value to the grid-data service, which fills the XML and error outputs.
 */
using ContractMgrService.ROService.SystemTools;
using ContractMgrService;
using MinoLix.Util.DS;
public class BasicDataBiz : AccessROServer
{
    /// <summary>
    /// The service is obtained once in the constructor and reused by every call on this instance.
    /// </summary>
    IBasicDataService bds;
    public BasicDataBiz()
    {
        bds = GetBasicDataService();
    }

   /// <summary>
    /// 获得普通表的信息
   /// </summary>
   /// <param name="tableName"></param>
   /// <param name="dataXml"></param>
   /// <param name="errMsg"></param>
   /// <returns></returns>
    public bool GetSpecialTableInfo(string tableName, out string dataXml, out string errMsg)
    {
        return bds.GetBaseDataXml(tableName, out dataXml, out errMsg);
    }

    /// <summary>
    /// 专门用于获得普通表的信息；支持过滤条件
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="KeyFieldName"></param>
    /// <param name="KeyWords"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetSpecialTableInfo(string oldGuid, string tableName, string keyFieldName,string KeyWords, out string dataXml, out string errMsg)
    {
        bool isOk = false;
        // Builds a single Like condition on keyFieldName. The keywords and the
        // field name are XML-escaped.
        string conditionxml = "<SearchXml><XFieldName>" + System.Security.SecurityElement.Escape(keyFieldName) + "</XFieldName><XOperator>Like</XOperator><XDataType>string</XDataType><XConditionValue>" + System.Security.SecurityElement.Escape(KeyWords) + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
        // The search object carries the condition, the view or table name, the caller's previous
        // GUID, the key field and "*" as the output field list.
        EMSessionNotFunId searchGrid = new EMSessionNotFunId();
        searchGrid.FindCondition = conditionxml;
        searchGrid.DataViewName = tableName;
        searchGrid.OldGUID = oldGuid;
        searchGrid.KeyFieldName = keyFieldName;
        searchGrid.OutSearchFieldList = "*";
        // The value returned here is the first argument of the grid-data request below.
        string reVal = searchGrid.GetSearchGUID();
        AccessROServer emas = new AccessROServer();
        int dataCount = 0;
        // keyFieldName is an out parameter of this call, so the local copy is overwritten. dataXml
        // and errMsg come straight from the service, and isOk is true only when the service call
        // returns true.
        if (emas.GetGridData().GetGridData(reVal, -100, out dataCount, out keyFieldName, out dataXml, out errMsg))
        {
            isOk = true;
        }
        return isOk;

    }

}

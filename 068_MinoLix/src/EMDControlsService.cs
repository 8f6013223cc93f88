/*
 * Implements a service contract whose methods mostly create one helper object, pass the arguments
 * through, and return its result or one of its out values. GetDetailGridData does more work. It
 * reads the master record and looks up how the master and related functions are linked. It then
 * queries the related view filtered by the linking value, replaces column captions from an
 * application-wide cache, and returns the rows as XML. No state is kept on the service between
 * calls.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel;
using System.ServiceModel.Activation;

using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.EMPopedomQuery;
using MinoLix.EMDBDControl;
using MinoLix.OperateDataSet;
using MinoLix.CommonService;
using MinoLix.EMData;
using MinoLix.Util.Str;
using EMDataCache;
using MinoLix.DataBaseClient;


/// <summary>
/// GetDetailGridData reads HttpContext.Current.Application, which exists only when the host runs
/// the service in ASP.NET compatibility mode. Allowed permits that mode but does not require it.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMDControlsService : IEMDControlsService
{
    /// <summary>
    /// 根据查询GUID获取表格数据
    /// </summary>
    public GridDataEntity GetMasterGridDataXml(string searchGUID,int _icurrentPage)
    {
        EMPopedomSearchDataByGUID searchDataByGUID = new EMPopedomSearchDataByGUID();

        string refreshType = "";
        int  iPageCount = 0;
        string gridDataXml, errMsg;
        // Only the XML, the error message and the page count reach the caller; refreshType is
        // filled but not returned.
        searchDataByGUID.GetGridDataByGUID(searchGUID, _icurrentPage, out iPageCount,out refreshType, out gridDataXml, out errMsg);
        return new GridDataEntity() { gridDataXml = gridDataXml, errMsg = errMsg,PageCount=iPageCount };
    }

    public string GetGridSummaryData(string MainFunCode, int funcode, string strUserCode)
    {
        EMDBOperateDController searchDataByGUID = new EMDBOperateDController();

        string strResult = "";
        string strMsg = "";
        // Names are built by prefix, so MainFunCode "12" and funcode 5 ask for "Dataset12" and
        // "DataControllerForm5". strMsg is dropped, so the caller sees only strResult.
        searchDataByGUID.GetGridSummaryFieldList("Dataset" + MainFunCode, "DataControllerForm" + funcode, strUserCode, out strResult, out   strMsg);
        return strResult;
    }

    public string GetDetailTableData(int iFunCode, string strUserID, string language)
    {
        EMDBOperateDController searchDataByGUID = new EMDBOperateDController();

        string strDetailRelationFuntionList, strMsg;

        // Only the list string is returned, and the message is discarded.
        searchDataByGUID.GetDetailRelationFuntionList(iFunCode, strUserID, language, out strDetailRelationFuntionList, out  strMsg);
        return strDetailRelationFuntionList;
    }


    /// <summary>
    /// 根据主功能功能号载入主功能记录对应的从功能记录
    /// </summary>
    /// <param name="MainFunId">主功能功能编号</param>
    /// <param name="RelationFunId">从功能功能编号</param>
    /// <param name="MainKeyFieldValue">主功能主建值</param>
    /// <param name="RelationMode">关联模式</param>

    public string GetDetailGridData(int MainFunId, int RelationFunId, string MainKeyFieldValue, string RelationMode,string userId)
    {
        string strXmlString = "";
        CalnoTro calnoTro = new CalnoTro();

        //这是从功能主功能连接符合查询条件模块
        DataSet ds = calnoTro.GetViewDataXml(MainFunId, MainKeyFieldValue);

        EMRelationFunData emrFunData = new EMRelationFunData();
        DataSet AssociateconfigDs = emrFunData.GetModuleAssociateConfigData(MainFunId, RelationFunId);

        // Without an association configuration row, the method returns an empty string.
        if (!DataSetUtil.IsEmptyRows(AssociateconfigDs))
        {

            // Only the first configuration row is used, even if several match.
            DataRow dr = AssociateconfigDs.Tables[0].Rows[0];
            string strrelationFieldName = dr["关联字段名称"].ToString();
            string strKeyFieldValue = "";
            // If the master view has no rows, the key stays empty and the related view is filtered
            // by an empty string.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // The column read from the master row is named by the configuration row, not by
                // the caller.
                strKeyFieldValue = ds.Tables[0].Rows[0][dr["主功能关联字段名称"].ToString()].ToString();
            }

            DevGridOperator devGridOperation = new DevGridOperator();

            // The field list depends on the user, so the related query returns the columns
            // configured for that user and function.
            string strFieldList = devGridOperation.GetSearchFieldList(userId, RelationFunId);

            EMCommonDAL emCommonDAL = new EMCommonDAL();
            // Rows are selected where the configured relation field equals the master's key value.
            DataSet relationDataSet = emCommonDAL.GetViewDataXml(EMCommonDAL.TableType.View, RelationFunId, strFieldList, strrelationFieldName, strKeyFieldValue);


            //下面的代码修改视图查询出来的中的字段标题名称
            EMClientDataCache dataCache = new EMClientDataCache();
            // Backing the cache with Application state shares it across all requests in the
            // application.
            dataCache.DataCacheContainer = System.Web.HttpContext.Current.Application;
            foreach (DataColumn saField in relationDataSet.Tables[0].Columns)
            {

                // The lookup key is the configured view name plus the column name. Columns with no
                // match keep their existing caption.
                MinoLix.EMData.SysBaseViewFindConfig sysBaseViewFindConfig = dataCache.SysBaseViewFindConfig.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { dr["数据视图名称"].ToString(), saField.ColumnName });
                if (sysBaseViewFindConfig != null)
                {
                    saField.Caption = sysBaseViewFindConfig.Chinese;
                }
            }

            // Conversion runs only after the caption loop, so the new captions are already on the
            // columns.
            strXmlString = DSXmlConvertor.GetXmlFromDS(relationDataSet);
        }
        return strXmlString;
    }

    public string GetSysFreeGridConfigData(string formName, string dataSetName, string userCode)
    {
        DevGridOperator devGridOperation = new DevGridOperator();
        return devGridOperation.GetGridOperationFieldNameList(formName, dataSetName, userCode);
    }

    public EMSessionLoad GetEMSessionData(string searchGUID)
    {
        EMSessionLoadData emSessionData = new EMSessionLoadData();
        return emSessionData.ObtainEMSession(searchGUID);
    }

    public EMSysModuleListEntity GetSysModuleListData(int funId)
    {

        SysModuleListDataLoad sysModuleListDataload = new SysModuleListDataLoad();
        return sysModuleListDataload.GetSysModuleListData(funId);
    }


    public EMPopedomOperateEntity GetPopedomOperateData(string userId, int FunctionID)
    {

        EMPopedomOperateLoad emPopedomOperateLoad = new EMPopedomOperateLoad();
        return emPopedomOperateLoad.LoadPopedomOperateData(userId, FunctionID);

    }
    public  string  BeforeEditVialdate(int funcode, string UserID, string strlanguage, string KeyFieldValue, string OpenType)
    {
        EMDataVindicator aaEMDataVindicator = new EMDataVindicator();
        return  aaEMDataVindicator.ModifyBeginChecked(funcode, UserID, strlanguage, KeyFieldValue, OpenType);
    }
}

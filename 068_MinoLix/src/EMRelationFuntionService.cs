/*
 * WCF service for related-function data. It returns the relation function list, the main table
 * name of an associated report template, a user's permission data as XML, and the main record's
 * value used to open a related function. Each call creates its own data helper and keeps no state.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.DBQuery;
using MinoLix.Util.Xml;
using MinoLix.CommonService;
using MinoLix.EMGeneral;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMRelationFuntionService : IEMRelationFuntionService
{
    /// <summary>
    /// 目前只是用于FRSDesign.rb的打开关联功能报表文件时的关联功能
    /// </summary>
    public string GetRelationFunData(int iFunCode, int iPage, string strUserCode,
        string slanguage, string strOperatorMode)
    {
        EMGetDataServer emFun = new EMGetDataServer();
        // The fixed relation-type argument selects which kind of relation list is returned.
        return emFun.GetRelationFunctionList(iFunCode, iPage, strUserCode, slanguage, "内容关联", strOperatorMode);
    }


    public string GetRelationCommonReportData(int iFunCode,string PostID)
    {
        EMDBQuery db = new EMDBQuery();
        string tableName;
        string primaryKey;

        // Only the table name is returned; the primary key output is discarded.
        db.GetAssRptTemplateData(iFunCode, true, PostID, "MainControl", out tableName, out primaryKey);
        return tableName;
    }

    public string GetPopedomFunDataByUserID(string userId)
    {
        EMPopedomBiz eMPopedomBiz = new EMPopedomBiz();
        return DSXmlConvertor.GetXmlFromDS(eMPopedomBiz.GetPopedomData(userId));
    }

    /// <summary>
    /// 获取关联字段的值 供自定义关联功能使用
    /// </summary>
    public string GetRelationFieldValue(int MainFunId, int RelationFunId, string MainKeyFieldValue)
    {

        CalnoTro calnoTro = new CalnoTro();
        DataSet dsMainFunView = calnoTro.GetViewDataXml(MainFunId, MainKeyFieldValue);
        string val = "";
        DataSet ds = new EMRelationFunData().GetModuleAssociateConfigData(MainFunId, RelationFunId);
        // Only the first association row and the first main-view row are used, and if either set
        // has no rows the result stays an empty string. The main-view column that is read is the
        // one named in the association row's main-function field column.
        if(!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
        {
            System.Data.DataRow dr = ds.Tables[0].Rows[0];
            string item = dr["关联字段名称"].ToString();
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsMainFunView))
            {
                val = dsMainFunView.Tables[0].Rows[0][dr["主功能关联字段名称"].ToString()].ToString();
            }
        }
        return val;
     
    }

}

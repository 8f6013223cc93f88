/*
 * Data access for copy-relation and auto-handover settings. Each method builds a SELECT * with
 * SqlUtil, binds one parameter and returns the DataSet from DaoService.
 */
using System;
using MinoLix.DA;
using MinoLix.Util.Str;
using System.Data;

public class DVRelationCopyDataDAL : DAOBase
{
    public DVRelationCopyDataDAL()
    { 
    
    }

    public DataSet getRelationCopyData(String GUID)
    {
        String sql = SqlUtil.GetSelSql("*", "EMModuleRelationCopyDataConfig", "GUID=@GUID");
        // ParamList is inherited and reused across calls, so it is emptied first to drop
        // parameters left by an earlier query.
        ParamList.Clear();
        ParamList.Add("@GUID", GUID);
        return DaoService.GetDBDataSet(sql, ParamList);
    }

    public DataSet GetTableDataByKeyValue(String tabname, String strConditionFieldName, String strConditionFieldVal)
    {
        // Only the value is bound as a parameter; tabname and strConditionFieldName go into the
        // SQL text exactly as passed.
        String sql = SqlUtil.GetSelSql("*", tabname, strConditionFieldName + "=@strConditionFieldVal");
        ParamList.Clear();
        ParamList.Add("@strConditionFieldVal", strConditionFieldVal);
        return DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 取得自动关联配置信息
    /// </summary>
    /// <returns></returns>
    public DataSet GetAutoAssociateDataConfigDS(Int32 GNID)
    {
        String strSql = SqlUtil.GetSelSql("*", "EMAutoHandOverDataConfig", "GNID=@GNID");

        ParamList.Clear();
        ParamList.Add("@GNID", GNID);

        return DaoService.GetDBDataSet(strSql, ParamList);
    }
}

/*
 * Business layer for sort order and data sharing. Each method passes its arguments unchanged to
 * one EMPublicClassDAL and returns what the data layer gives back, with no checks or conversion
 * here.
 */
using System.Data;
using MinoLix.DynamicEntity.EMDataSetBase;
using MinoLix.Util.Xml;

public class EMPublicClassBLL
{
    
    /// <summary>
    /// Created in the constructor and reused by every method, so an instance needs no further setup
    /// before use.
    /// </summary>
    private EMPublicClassDAL _dal;
    public EMPublicClassBLL()
    {
        _dal = new EMPublicClassDAL();
    }

    #region 排序顺序
    /// <summary>
    /// 获取项目配置数据
    /// </summary>
    public DataSet GetProjectData(string tabname, string viewName, string userid)
    {
        return _dal.GetProjectData(tabname, viewName, userid);
    }
    /// <summary>
    /// 保存默认排序数据
    /// </summary>
    public int UpdateSortData(string tabname, string s_code, int EMSortID)
    {
        // The integer comes straight from the data layer; this method adds no meaning to its
        // value.
        return _dal.UpdateSortData(tabname, s_code, EMSortID);
    }
    #endregion

    #region 批量共享
    /// <summary>
    /// 批量为数据加入共享人员
    /// </summary>
    public int UpdateShareUser(int funId, string str_tabName, string keyFieldName, string keyFieldVal, string shareList)
    {
        // shareList is passed on as a single string without being split or checked here, so its
        // format is whatever the data layer expects.
        return _dal.UpdateShareUser(funId, str_tabName, keyFieldName, keyFieldVal, shareList);
    }
    /// <summary>
    /// 批量为数据加入共享部门
    /// </summary>
    public int UpdateShareDept(int funId, string str_tabName, string keyFieldName, string keyFieldVal, string shareList)
    {
        return _dal.UpdateShareDept(funId, str_tabName, keyFieldName, keyFieldVal, shareList);
    }
    /// <summary>
    /// 更新共享权限
    /// </summary>
    public void UpdateShareData(int funId, string funType, string keyFieldVal, string shareList,string zrrcode)
    {
        // Unlike the other sharing calls, this one returns nothing, so callers get no result back
        // from it.
        _dal.UpdateShareData(funId, funType, keyFieldVal, shareList, zrrcode);
    }
    /// <summary>
    /// 移除数据共享
    /// </summary>
    public bool RemoveShareData(string TableKey, string KeyValue, string FieldValue, string tableName)
    {
        return _dal.RemoveShareData(TableKey, KeyValue, FieldValue, tableName);
    }
    #endregion
}

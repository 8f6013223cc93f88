using System.Data;
/// <summary>
/// 查询相关信息及复制信息BLL类
/// </summary>
public class EMRelationCopyDataBLL
{
    DVRelationCopyDataDAL _dal;

    public EMRelationCopyDataBLL()
    {
        _dal = new DVRelationCopyDataDAL();
    }
    /// <summary>
    /// 获取关联及可复制数据
    /// </summary>
    /// <returns></returns>
    public DataSet getRelationCopyData(string GUID)
    {
        return _dal.getRelationCopyData(GUID);
    }
    /// <summary>
    /// 获取指定表名和要求的数据记录
    /// </summary>
    /// <param name="tabname">表名</param>
    /// <param name="strConditionFieldName">字段名</param>
    /// <param name="strConditionFieldVal">字段值</param>
    /// <returns></returns>
    public DataSet GetTableDataByKeyValue(string tabname, string strConditionFieldName, string strConditionFieldVal)
    {
        // The three values are forwarded unchanged. Any checking of the table or field name is
        // left to the DAL.
        return _dal.GetTableDataByKeyValue(tabname, strConditionFieldName, strConditionFieldVal);
    }
}

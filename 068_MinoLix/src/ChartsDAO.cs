/*
 * Data access helper that builds a SELECT from a caller-supplied field list, table name and
 * filter, and returns the rows as a DataSet.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

public class ChartsDAO:MinoLix.DA.DAOBase
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public ChartsDAO() { }

    /// <summary>
    /// 根据字段和数据库表的名称得到数据
    /// </summary>
    /// <param name="outFields"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataSet GetTableData(string outFields,string tableName,string whereStr)
    {
        string strSql = SqlUtil.GetSelSql(outFields, tableName, whereStr);
        // Cleared so that no parameters from an earlier call on this DAO go with the query.
        this.ParamList.Clear();
        return base.DaoService.GetDBDataSet(strSql, ParamList);
    }
}

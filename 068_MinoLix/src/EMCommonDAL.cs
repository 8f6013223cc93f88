/*
 * Looks up a function's configuration row through SysModuleListDAL, takes the table or view name
 * from it (and, for key lookups, the key column), and runs a parameterised single-condition select
 * against that object. The public GetViewDataXml overloads resolve names from a function number
 * and both end in GetTableDataXml. The three-argument GetTableDataXml selects all columns by
 * passing "*" to the four-argument form. GetApporeData is separate: it counts rows in 审批记录表 for
 * one source, function and approver whose result is 未处理.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

/// <summary>
/// 公用DAL类
/// </summary>
public class EMCommonDAL:DAOBase
{
    #region 枚举类型
    /// <summary>
    /// Chooses which name column of the configuration row is read: Table reads 数据表名称 and View reads
    /// 数据视图名称.
    /// </summary>
    public enum TableType
    { 
        Table,
        View
    }
    #endregion

    public EMCommonDAL()
	{
	}

    /// <summary>
    /// 获取指定主键值的视图数据
    /// </summary>
    /// <param name="funId">功能编号</param>
    /// <param name="keyValue">关键字段的值</param>
    /// <returns>查询结果DataSet，若未找到则返回空的dataset</returns>
    public DataSet GetViewDataXml(int funId, string keyValue)
    {
        // Always asks for the view, so the query runs against 数据视图名称 and filters on the column
        // named in 关键字段名称.
        return GetDataXml(funId, TableType.View, keyValue);
    }

    /// <summary>
    /// 根据表或视图名称获取数据
    /// </summary>
    /// <param name="type">TableType枚举类型</param>
    /// <param name="funId">功能编号</param>
    /// <param name="searchFieldList">查询列列表</param>
    /// <param name="searchFieldName">搜索列</param>
    /// <param name="searchValue">搜索值</param>
    /// <returns>查询结果DataSet，若未找到则返回空的dataset</returns>
    public DataSet GetViewDataXml(TableType type, int funId, string searchFieldList, string searchFieldName, string searchValue)
    {
        string tableName = string.Empty;
        string keyField = string.Empty;
        SysModuleListDAL smdDal = new SysModuleListDAL();
        DataSet ds = smdDal.GetSysModuleListData(funId);
        // When the function number has no configuration row, tableName stays empty and the select
        // is still built and run with it.
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            // Only the first configuration row is used; any further rows for the same function
            // number are ignored.
            DataRow smRow = ds.Tables[0].Rows[0];
            if (type == TableType.Table)
            {
                tableName = smRow["数据表名称"].ToString();
            }
            else
            {
                tableName = smRow["数据视图名称"].ToString();
            }
        }
        // Here the caller supplies both the column list and the filter column; only the table name
        // comes from configuration.
        return GetTableDataXml(tableName, searchFieldList, searchFieldName, searchValue);
    }

    #region 内部实现
    /// <summary>
    /// 获取指定主键值的表或视图数据
    /// </summary>
    /// <param name="type">TableType枚举类型</param>
    /// <param name="funId">功能编号</param>
    /// <param name="keyValue">关键字段的值</param>
    /// <returns>查询结果DataSet，若未找到则返回空的dataset</returns>
    private DataSet GetDataXml(int funId, TableType type, string keyValue)
    {
        string tableName = string.Empty;
        string keyField = string.Empty;
        SysModuleListDAL smdDal = new SysModuleListDAL();
        DataSet ds = smdDal.GetSysModuleListData(funId);
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            DataRow smRow = ds.Tables[0].Rows[0];
            if (type == TableType.Table)
            {
                tableName = smRow["数据表名称"].ToString();
            }
            else
            {
                tableName = smRow["数据视图名称"].ToString();
            }
            // Read only when a configuration row exists; otherwise keyField stays empty as well.
            keyField = smRow["关键字段名称"].ToString();
        }
        return GetTableDataXml(tableName, keyField, keyValue);
    }

    /// <summary>
    /// 获取指定主键值的表或视图数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="keyField">ID名称的字段名</param>
    /// <param name="keyFieldVal">ID值</param>
    /// <returns>查询结果DataSet，若未找到则返回空的dataset</returns>
    public DataSet GetTableDataXml(string tableName, string keyField, string keyFieldVal)
    {
        // Example: GetTableDataXml("T", "ID", "5") builds a select of * from T with the condition
        // ID=@KeyFieldVal and binds "5" to @KeyFieldVal.
        return GetTableDataXml(tableName, "*", keyField, keyFieldVal);
    }
    /// <summary>
    /// 获取指定主键值的表或视图数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="searchFieldList">搜索的字段列表</param>
    /// <param name="keyField">ID名称的字段名</param>
    /// <param name="keyFieldVal">ID值</param>
    /// <returns>查询结果DataSet，若未找到则返回空的dataset</returns>
    public DataSet GetTableDataXml(string tableName, string searchFieldList, string keyField, string keyFieldVal)
    {
        // Only the value is bound as a parameter; the column list, table and key column are placed
        // into the SQL text as given, so they must be valid names in the database.
        string strSQL = SqlUtil.GetSelSql(searchFieldList, tableName,
                             keyField + "=@KeyFieldVal");
        EMParameterList pl = new EMParameterList();
        pl.Add("@KeyFieldVal", keyFieldVal);
        return DaoService.GetDBDataSet(strSQL, pl);
    }

    public int GetApporeData(int funid, string sourceID,string userid )
    {
        // The result is the number of matching rows, and 0 when none match. A non-zero count means
        // this user still has an entry marked 未处理 for this source and function.
        int Having = 0;//该流程是否已经审批
        string strSQLHaving = SqlUtil.GetSelSql("编号", "审批记录表",
                                                             "来源编号=@SourceId and 功能编号=@funId and 审批结果=@result and 审批人编号=@userID");
        EMParameterList pl1 = new EMParameterList();
        pl1.Add("@SourceId", sourceID);
        pl1.Add("@funId", funid);
        pl1.Add("@result", "未处理");
        pl1.Add("@userID", userid);
        DataSet dsHaving = DaoService.GetDBDataSet(strSQLHaving, pl1);
        // An empty result set leaves the count at 0 instead of reading Rows.Count.
        if (!DataSetUtil.IsEmptyRows(dsHaving))
        {
            Having = dsHaving.Tables[0].Rows.Count;
        }
        return Having;
    }
    #endregion
}

/*
 * Inserts one imported row into the table behind a function id, and exposes the lookups that
 * insert relies on. InsertOneRow gets the table name and key column from SysModuleList and rejects
 * rows without a key value. It then reads the table's columns through a query that returns no rows
 * and inserts only the dictionary entries whose names match a column. Every method clears the
 * shared ParamList, so the insert binds its parameters only after all lookups finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

/// <summary>
///ImportModExcelDataDAO 的摘要说明
/// </summary>
public class ImportModExcelDataDAO : DAOBase
{
    public ImportModExcelDataDAO()
	{
	}

    /// <summary>
    /// 按功能编号向对应表插入一行数据
    /// </summary>
    public bool InsertOneRow(int gnid, Dictionary<string, object> dataDict)
    {
        //根据gnid获取表名
        string tableName = this.GetTableName(gnid);
        
        //根据gnid获取主键 
        string keyField = this.GetKeyField(gnid);
        //不可能主键没有值，没有主键就是脏数据，视为不合法数扔掉
        if (!dataDict.ContainsKey(keyField) || dataDict[keyField] == null || dataDict[keyField] == DBNull.Value)
        {
            // A missing, null or DBNull key value returns false; up to this point only the two
            // lookup queries have run.
            return false;
        }
        // 获取记录结构
        DataSet ds = this.GetModSchema(tableName);
        List<string> fieldNames = new List<string>();
        List<string> mapFieldNames = new List<string>();
        // Cleared again because GetModSchema has just reused ParamList; the loop below fills it
        // with the insert's values.
        ParamList.Clear();
        //通过dataDict传进来的键值对只是按照Excel文件收集而来，如果与数据库表结构比较有缺失，无法插入，所以第1强校验过滤要在前端推广工具执行校验。
        //这里校验一次即可，故意而为之。
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            // Dictionary entries with no matching column are skipped. Columns with no entry are
            // left out of the insert, so the database default or NULL applies to them.
            if(dataDict.ContainsKey(dc.ColumnName))
            {
                fieldNames.Add(dc.ColumnName);
                mapFieldNames.Add("@" + dc.ColumnName);
                ParamList.Add("@" + dc.ColumnName, dataDict[dc.ColumnName]);
            }
        }
        string strSQL = SqlUtil.GetInsertsql(tableName, fieldNames.EMJoin(","), mapFieldNames.EMJoin(","));
        int iRtn = DaoService.ExecuteNonQuery(CommandType.Text, strSQL, ParamList);
        // Success means exactly one affected row; any other count returns false.
        if (iRtn == 1)
            return true;

        return false;
    }

    /// <summary>
    /// 根据gnid获取表主键，用于实现insert update 的逻辑分支判断
    /// </summary>
    public string GetKeyField(int gnid)
    {
        string strSQL = SqlUtil.GetSelSql("关键字段名称", "SysModuleList", "功能编号=@GNID");
        ParamList.Clear();
        ParamList.Add("@GNID", gnid);
        // The first column of the first matching row is turned into the returned string by
        // EMToString.
        return DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList).EMToString();
    }

    /// <summary>
    /// 根据gnid获取表表名，主键，实现动态造包，供组装insert upddate组件
    /// </summary>
    public string GetTableName(int gnid)
    {
        string strSQL = SqlUtil.GetSelSql("数据表名称", "SysModuleList", "功能编号=@GNID");
        ParamList.Clear();
        ParamList.Add("@GNID", gnid);
        return DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList).EMToString();
    }

    /// <summary>
    /// 根据传进来的结构字符，获取结构集
    /// </summary>
    public DataSet GetModSchema(string tableName)
    {
        // The filter 1<>1 matches no row, so only the column structure comes back, whether the
        // table holds data or not.
        string strSQL = SqlUtil.GetSelSql("*", tableName, "1<>1");
        ParamList.Clear();
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }

    /// <summary>
    /// 获取Excel导入的配置信息
    /// </summary>
    public DataSet GetMapImportGoodsExcelDic(int gnid)
    {
        string strSQL = SqlUtil.GetSelSql("*", "EMImportExcelMapConfig", "GNID=@GNID");
        ParamList.Clear();
        ParamList.Add("@GNID", gnid);
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }
}

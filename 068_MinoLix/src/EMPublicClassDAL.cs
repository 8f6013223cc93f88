/*
 * Handles data access for per-user project configuration rows, the 共享人编号 and 共享部门编号 share columns
 * of any table, records in 共享数据表, and EMSort ordering. Every method clears the inherited ParamList
 * before adding its own parameters, so values left by an earlier call are not sent again. Table
 * and key column names are placed into the SQL text by SqlUtil, while values are bound as
 * parameters.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Data.OleDb;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.ToDoList;

public class EMPublicClassDAL : DAOBase
{
    public EMPublicClassDAL()
    {
    }

    /// <summary>
    /// 获取用户的项目配置数据
    /// </summary>
    /// <param name="tabname">项目表名</param>
    /// <param name="viewName">执行表或视图名称</param>
    /// <param name="userid">用户id</param>
    /// <returns>返回数据集</returns>
    public DataSet GetProjectData(string tabname,string viewName,string userid)
    {
        // The default filter is 执行表或视图名称. EMCommonPivotConfig is keyed by 功能编号 instead, so for it
        // viewName must be an integer string or int.Parse throws. Rows come back ordered by
        // EMSort.
        string sql = SqlUtil.GetSelSql("*", tabname, "责任人编号=@UserID and 执行表或视图名称=@ViewName", "EMSort");
        ParamList.Clear();
        ParamList.Add("@UserID", userid);
        if (tabname == "EMCommonPivotConfig")
        {
            sql = SqlUtil.GetSelSql("*", tabname, "责任人编号=@UserID and 功能编号=@ViewName", "EMSort");
            ParamList.Add("@ViewName", int.Parse(viewName));
        
        }
        else
        {
            ParamList.Add("@ViewName", viewName);
        
        }
        return DataAccess.GetDBDataSet(sql,ParamList);
    }

    /// <summary>
    /// 更新带共享人数据
    /// </summary>
    /// <param name="funId">功能编号</param>
    /// <param name="str_tabName">修改的数据表</param>
    /// <param name="keyFieldName">键值主键名</param>
    /// <param name="keyFieldVal">键值主键值</param>
    /// <param name="shareList">共享人列表</param>
    public int UpdateShareUser(int funId, string str_tabName,string keyFieldName,string keyFieldVal,string shareList)
    {
        ParamList.Clear();
        ParamList.Add("@shareList", shareList);
        ParamList.Add("@Code", keyFieldVal);
        // Only keyFieldVal and shareList are bound; the table and key column names become part of
        // the SQL text. Returns the affected row count.
        return DataAccess.ExecuteNonQuery(CommandType.Text,SqlUtil.GetUpdatesql(str_tabName, "共享人编号=@shareList", keyFieldName+"=@Code"),ParamList);
    }
    /// <summary>
    /// 更新带共享部门数据
    /// </summary>
    /// <param name="funId">功能编号</param>
    /// <param name="str_tabName">修改的数据表</param>
    /// <param name="keyFieldName">键值主键名</param>
    /// <param name="keyFieldVal">键值主键值</param>
    /// <param name="shareList">共享部门列表</param>
    public int UpdateShareDept(int funId, string str_tabName,string keyFieldName,string keyFieldVal,string shareList)
    {
        ParamList.Clear();
        ParamList.Add("@shareList", shareList);
        ParamList.Add("@Code", keyFieldVal);
        // Works like UpdateShareUser but writes the 共享部门编号 column.
        return DataAccess.ExecuteNonQuery(CommandType.Text,SqlUtil.GetUpdatesql(str_tabName, "共享部门编号=@shareList", keyFieldName+"=@Code"),ParamList);
    }
    /// <summary>
    /// 添加共享数据
    /// </summary>
    public int AddShareData(int funId, string funType, string keyFieldVal, string shareList,string zrrcode)
    {
        string sql = SqlUtil.GetInsertsql("共享数据表", "来源编号,来源类型,功能编号,共享时间,共享人编号,责任人", "@来源编号,@来源类型,@功能编号,@共享时间,@共享人编号,@责任人");;
        ParamList.Clear();
        ParamList.Add("@来源编号", keyFieldVal);
        ParamList.Add("@来源类型", funType);
        ParamList.Add("@功能编号", funId);
        // The share time is stamped with the server's current local time.
        ParamList.Add("@共享时间", DateTime.Now);
        ParamList.Add("@共享人编号", shareList);
        ParamList.Add("@责任人", zrrcode);
        return DataAccess.ExecuteNonQuery(CommandType.Text, sql,ParamList);
    }

    /// <summary>
    /// 更新共享数据
    /// </summary>
    public void UpdateShareData(int funId, string funType, string keyFieldVal, string shareList,string zrrcode)
    {
        ParamList.Clear();
        ParamList.Add("@来源编号", keyFieldVal);
        ParamList.Add("@功能编号", funId);
        ParamList.Add("@共享人编号", shareList);
        // Looks for an existing record by source id and function id: if none exists a new one is
        // inserted, otherwise its 共享人编号 is updated.
        if (DataAccess.GetDBDataSet(SqlUtil.GetSelSql("*", "共享数据表", "来源编号=@来源编号 and 功能编号=@功能编号"), ParamList).Tables[0].Rows.Count == 0)
        {
            // AddShareData clears and rebuilds ParamList itself, so the existence check must run
            // before it.
            AddShareData(funId, funType, keyFieldVal, shareList,zrrcode);
        }
        else
        {
            // The update reuses the parameter list built before the check, which is why @共享人编号 was
            // added there.
            DataAccess.ExecuteNonQuery(CommandType.Text, SqlUtil.GetUpdatesql("共享数据表", "共享人编号=@共享人编号", "来源编号=@来源编号 and 功能编号=@功能编号"), ParamList);
        }
    }
    /// <summary>
    /// 更新排序
    /// </summary>
    /// <param name="tabname">执行表或视图名称</param>
    /// <param name="s_code">主键</param>
    /// <param name="EMSortID">排序字段值</param>
    public int UpdateSortData(string tabname, string s_code,int EMSortID)
    {
        ParamList.Clear();
        ParamList.Add("@Code", s_code);
        ParamList.Add("@EMSortID", EMSortID);
        // The key column is always 编号 here, unlike the share updates, which take it as an
        // argument.
        return DataAccess.ExecuteNonQuery(CommandType.Text, SqlUtil.GetUpdatesql(tabname, "EMSort=@EMSortID", "编号=@Code"), ParamList);
    }

    /// <summary>
    /// 取消共享
    /// </summary>
    public bool RemoveShareData(string TableKey, string KeyValue,string FieldValue ,string tableName)
    {
        string sql = SqlUtil.GetUpdatesql(tableName, "共享人编号=@共享人编号", TableKey + "=@主键值"); ;
        ParamList.Clear();
        ParamList.Add("@共享人编号", FieldValue);
        ParamList.Add("@主键值", KeyValue);
        // Goes through DaoService rather than DataAccess; true means at least one row changed.
        if (DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}

/*
 * Supplies raw data for selection screens. SysModuleListDataDAL lists enabled system functions and
 * reads stored temporary report data by GUID. DataGridViewDAL returns either the contents or the
 * column layout of a table whose name the caller supplies. Each query comes back as a DataSet from
 * dataAccess.
 */
using System.Data;
using MinoLix.DalraNix;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace FastReportDesign.DAL
{
    public class SysModuleListDataDAL : FRDataAccessBase
    {
        /// <summary>
        /// 系统功能列表数据访问结构
        /// </summary>
        public SysModuleListDataDAL()
            : base()
        {
        }

        /// <summary>
        /// 获取系统功能列表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetSysModuleListData()
        {
            // Only enabled functions are kept, and only those whose 执行模式 is one of the four mode
            // strings bound below; any other mode is left out.
            string strSql = SqlUtil.GetSelSql("*", "SysModuleList", "启用=1 and (执行模式=@ExecMode1 or 执行模式=@ExecMode2 or 执行模式=@ExecMode3 or 执行模式=@ExecMode4)", "功能编号");
            ParamList.Clear();
            ParamList.Add("@ExecMode1", "录入数据");
            ParamList.Add("@ExecMode2", "统计数据");
            ParamList.Add("@ExecMode3", "管理中心");
            ParamList.Add("@ExecMode4", "协同功能");
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }
        /// <summary>
        /// 根据GUID获取临时报表数据
        /// </summary>
        /// <param name="guid">模板文件guid</param>
        /// <returns>DataSet</returns>
        public DataSet GetReportData(string guid)
        {
            // All columns are returned for the rows whose GUID matches the given value.
            string strSql = SqlUtil.GetSelSql("*", "EMTempReportData", "GUID=@Id");
            ParamList.Clear();
            ParamList.Add("@Id", guid);
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }
    }

    public class DataGridViewDAL : FRDataAccessBase
    {
        /// <summary>
        /// 获取网格列表数据对象
        /// </summary>
        public DataGridViewDAL()
            : base()
        {
        }

        /// <summary>
        /// 根据系统功能表配置项中的功能表名获取该表的数据内容
        /// </summary>
        /// <param name="viewName">功能表名</param>
        /// <returns></returns>
        public DataSet GetGridDataByFunTable(string viewName)
        {
            // viewName goes into the statement text as the table name and is not bound as a
            // parameter, so ParamList stays empty and every row is returned.
            string strSql = SqlUtil.GetSelSql("*", viewName);
            ParamList.Clear(); 
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public DataSet GetTableSchema(string tableName)
        {
            // The condition 1<>1 is never true, so the result holds the table's columns and no
            // rows, which is enough to read its schema.
            string strSql = SqlUtil.GetSelSql("*", tableName, "1<>1");
            ParamList.Clear();
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 根据系统功能表配置项中的功能表名获取该表的数据内容
        /// </summary>
        /// <param name="tableName">功能表名</param>
        /// <returns></returns>
        public DataSet GetGridDataByFunTableAndWhereSql(string tableName, string strWhereSQL)
        {
            // strWhereSQL becomes the whole condition text, so any values in it must already be
            // written into the string, because no parameters are bound.
            string strSql = SqlUtil.GetSelSql("*", tableName, strWhereSQL);
            ParamList.Clear();
            return dataAccess.GetDBDataSet(strSql, ParamList);
        }
    }
}

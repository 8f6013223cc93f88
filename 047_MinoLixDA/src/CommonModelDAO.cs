/*
 * Runs general read-only queries that return DataSets: caller-supplied SQL, module configuration
 * rows, an empty schema-only set for a view, the global configuration row, a row looked up by a
 * key column, and a table's columns split by whether their type is image. Every method builds or
 * receives SQL text, fills the inherited ParamList and runs it through DaoService, except GetData,
 * which goes through DataAccess. Some methods clear ParamList before adding values and others add
 * straight to it.
 */
using System;
using System.Collections;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    /// <summary>
    /// 通用数据集处理数据访问层，主要是处理DataSet数据集的增删改查
    /// </summary>
    public class CommonModelDAO : DAOBase
    {
        public DataSet GetDSByCondition(string strSql, ArrayList parameterNameList, ArrayList parameterValueList)
        {
            // Names and values are paired by index and the loop is driven by the value list, so
            // the name list needs at least as many entries; an empty value list adds nothing.
            for (int i = 0; i < parameterValueList.Count; i++)
            {
                this.ParamList.Add(parameterNameList[i].ToString(), parameterValueList[i]);
            }
            return this.DaoService.GetDBDataSet(strSql, this.ParamList);
        }

        public DataSet GetSysConfigForWF(int GNID)
        {
            string strSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@GNID");
            this.ParamList.Add("@GNID", GNID);
            return this.DaoService.GetDBDataSet(CommandType.Text, strSql, this.ParamList);
        }

        /// <summary>
        /// 获取空数据集
        /// </summary>
        /// <param name="viewName">视图名称</param>
        /// <returns></returns>
        public DataSet NullDataSet(string viewName)
        {
            // The condition 1<>1 matches no row, so the result carries the view's columns with
            // mapped schema but no data.
            string strSql = SqlUtil.GetSelSql("*", viewName, "1<>1");
            return DaoService.GetDBDataSetWithSchema(strSql, null, SchemaType.Mapped);
        }



        public DataSet GetSysGlobalConfig()
        {
            // top 1 is SQL Server syntax and limits the result to a single configuration row.
            string strSql = SqlUtil.GetSelSql("top 1 *","SysEMGlobalConfig");
            return this.DaoService.GetDBDataSet(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 获取行记录数据
        /// </summary>
        /// <param name="strViewName">视图名称</param>
        /// <param name="strKeyFieldName">关键字段名</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <returns></returns>

        public DataSet GetData(string strViewName, string strKeyFieldName, string strKeyFieldVal)
        {
            String Sql = "";
             
            {
                // Only the value is a parameter; the key column name is placed into the SQL text
                // as given.
                Sql = SqlUtil.GetSelSql("*", strViewName, strKeyFieldName + "=@Val");
                this.ParamList.Clear();
                this.ParamList.Add("@Val", strKeyFieldVal);    

            }

            // This query runs through DataAccess rather than DaoService, unlike the other methods
            // of the class.
            return this.DataAccess.GetDBDataSet(CommandType.Text, Sql, this.ParamList);
       }

        /// <summary>
        /// 获取image类型字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataSet GetImageField(string tableName)
        {
            // syscolumns and systypes are joined on xusertype and object_id resolves the table
            // name, so each result row names one column of that table whose type is image, with
            // its type name.
            string strSql = SqlUtil.GetSelSql("syscolumns.name as 字段名,systypes.name as 数据类型", "syscolumns,systypes", "syscolumns.xusertype=systypes.xusertype and systypes.name='image' and syscolumns.id=object_id(@tableName)");
            this.ParamList.Clear();
            this.ParamList.Add("@tableName", tableName);
            return this.DaoService.GetDBDataSet(CommandType.Text, strSql, this.ParamList);
        }
        /// <summary>
        /// 获取非image类型字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataSet GetNotImageField(string tableName)
        {
            // The same catalog query as GetImageField with the type test reversed, so every column
            // whose type is not image is listed.
            string strSql = SqlUtil.GetSelSql("syscolumns.name as 字段名,systypes.name as 数据类型", "syscolumns,systypes", "syscolumns.xusertype=systypes.xusertype and systypes.name <>'image' and syscolumns.id=object_id(@tableName)");
            this.ParamList.Clear();
            this.ParamList.Add("@tableName", tableName);
            return this.DaoService.GetDBDataSet(CommandType.Text, strSql, this.ParamList);
        }

        public DataSet GetModuleExtendInfo(int GNID)
        {
            string strSql = SqlUtil.GetSelSql("*", "SysModuleListExtend", "GNID=@GNID");
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            return this.DaoService.GetDBDataSet(CommandType.Text, strSql, this.ParamList);
        }
    }
}

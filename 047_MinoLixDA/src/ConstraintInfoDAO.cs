/*
 * Reads values from any table by primary key, either one constraint column as a scalar or all
 * columns of the matching rows as a DataSet. Table and column names go into the SQL text while the
 * key value is passed as a parameter on the inherited ParamList.
 */
using System.Data;
using MinoLix.DataModel;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
namespace MinoLix.DA
{
    /// <summary>
    /// 约束条件DAO
    /// </summary>
    public class ConstraintInfoDAO : DAOBase
    {
        /// <summary>
        /// 获取约束字段的值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">主键名</param>
        /// <param name="constraintField">约束字段名</param>
        /// <param name="fieldKeyValue">主键值</param>
        /// <returns>返回约束字段的值，object类型</returns>
        public object GetConstraintValue(string tableName, string primaryKey, string constraintField, string fieldKeyValue)
        {
            string strSql = SqlUtil.GetSelSql(constraintField, tableName, primaryKey + "=@fieldKeyValue");
            this.ParamList.Add("@fieldKeyValue", fieldKeyValue);
            // ExecuteScalar returns the constraint column of the first matching row as an object,
            // which the caller has to cast to the column's type.
            return this.DaoService.ExecuteScalar(System.Data.CommandType.Text, strSql, this.ParamList);
        }

        /// <summary>
        /// 获取源数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">主键名</param>
        /// <param name="fieldKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet LXG_GetSourceDataSet(string tableName, string primaryKey, string fieldKeyValue)
        {
            string strSql = SqlUtil.GetSelSql("*", tableName, primaryKey + "=@fieldKeyValue");
            this.ParamList.Add("@fieldKeyValue", fieldKeyValue);
            // Every column is selected, so the DataSet holds the complete source row or rows for
            // that key value.
            return this.DaoService.GetDBDataSet(strSql, this.ParamList);
        }
    }
}

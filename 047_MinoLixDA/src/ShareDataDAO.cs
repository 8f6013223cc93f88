/*
 * Loads shared data for a function number and source record, and loads one record from a named
 * table by a key column. Both clear the inherited ParamList, query through DaoService and name the
 * resulting DataSet after the table it came from.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DataModel;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    /// <summary>
    /// 共享数据的数据访问层
    /// </summary>
    public class ShareDataDAO : DAOBase
    {
        /// <summary>
        /// 获取共享数据
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="sourceId">源表中记录的主键的值</param>
        /// <returns></returns>
        public DataSet GetShareData(int GNID, string sourceId)
        {
            string strSql = SqlUtil.GetSelSql("*", "共享数据表", "功能编号=@GNID AND 来源编号=@sourceId");
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            this.ParamList.Add("@sourceId", sourceId);
            DataSet dsResult = DaoService.GetDBDataSet(strSql, this.ParamList);
            
            dsResult.DataSetName = "共享数据表";
            return dsResult;
        }

        public DataSet GetContractRecord(string tableName, string keyFieldVal, string keyFieldName)
        {
            CommonModelDAO com = new CommonModelDAO();

            DataSet logRecDS = com.GetNotImageField(tableName);

            DataSet ds = new DataSet();

            // When the catalog lookup finds no non-image columns, for example because the table
            // name does not resolve through object_id, the new empty DataSet is returned and no
            // record query runs.
            if (!DataSetUtil.IsEmptyRows(logRecDS))
            {
                string strColNames = "";
                foreach (DataRow dr in logRecDS.Tables[0].Rows)
                {
                    strColNames = dr["字段名"].ToString() + ",";
                }

                strColNames = strColNames.TrimEnd(',');

                // All columns are selected; the key column name goes into the SQL text and only
                // its value is passed as a parameter.
                string strSql = SqlUtil.GetSelSql("*", tableName, keyFieldName + "=@keyFieldVal");
                this.ParamList.Clear();
                this.ParamList.Add("@keyFieldVal", keyFieldVal);

                ds = DaoService.GetDBDataSet(strSql, this.ParamList);

                ds.DataSetName = tableName;

                return ds;
            }
            else
            {
                return ds;
            }
        }
    }
}

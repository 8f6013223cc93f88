/*
 * Reads and updates rows of the SysModuleList table and returns each result as a success flag,
 * with XML data or an error message in out parameters. The readers select fixed column lists,
 * filtered by a function ID or a status column, and turn the DataSet into XML with DSXmlConvertor.
 * The writers first load an empty SysModuleList result set to get its columns.
 * EnsureModuleListColumn checks every caller-supplied column name against those columns before the
 * name is placed into SQL text. Every method except SelectSysModuleList clears the inherited
 * paraList field before adding its own parameters. Exceptions become a false result: some methods
 * log them through ExceptionHandler, others return ex.ToString().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
    /// <summary>
    /// 配置模块属性
    /// </summary>
    class ConfigModule : DataAccessBase
    {
        /// <summary>
        /// 获取部分模块的配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetPartModuleList(int funId, out string dataXml, out string errMsg)
        {
            bool success = false;
            // Out parameters are set before the try so they hold defined values even when the
            // query throws.
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string strSql = SqlUtil.GetSelSql("Chinese,FanTi,English,工作流模式,允许修改自动编号,允许自行审核,允许业务催办,允许业务传阅,允许业务协助,允许自动填写经手人,允许附加关联记录,不用附件,保留记录版本,允许审核人修改"
                                                , "SysModuleList", "功能编号=@funId");
                // paraList is a shared field of the instance, so parameters left over from an
                // earlier call are removed first.
                this.paraList.Clear();
                this.paraList.Add("@funId", funId);

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;



        }
        /// <summary>
        /// 获取所有模块的信息
        /// </summary>
        /// <returns></returns>
        public bool GetAllSysModuleList(out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Only rows whose 启用 column equals 1 are returned; the query takes no parameters,
                // so null is passed as the parameter list.
                string strSql = SqlUtil.GetSelSql("功能编号, 功能名称, 功能类别,Chinese,FanTi,English,工作流模式,允许修改自动编号,允许自行审核,允许业务催办,允许业务传阅,允许业务协助,允许自动填写经手人,允许附加关联记录,不用附件", "SysModuleList", "启用=1", "功能编号");

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, null));
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;
        }

        /// <summary>
        /// 更新业务模块配置表
        /// </summary>
        /// <param name="operName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateSysModuleList(string operName, string value, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                // The condition 1=2 matches no rows, so only the column schema comes back; it is
                // used to validate column names.
                DataSet dsSource = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "sysModuleList", "1=2"), null);
                // operName is concatenated into the SET clause, so an empty name or one that is
                // not a SysModuleList column throws ArgumentException, which the catch turns into
                // false.
                EnsureModuleListColumn(dsSource, operName);
                // No row condition is passed here, unlike SaveDetailConfig and UpdateModuleList,
                // which restrict the update by 功能编号.
                string strSql = SqlUtil.GetUpdatesql("SysModuleList", operName + "=@values", null);
                this.paraList.Clear();
                this.paraList.Add("@values", Util.BoolToInt(value));
                // Success does not depend on the affected row count, so an update that touches
                // zero rows still returns true.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, this.paraList);
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;
        }

        /// <summary>
        /// 批量设置模块的详细配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="configXml"></param>
        /// <param name="operType"></param>
        /// <returns></returns>
        public bool SaveDetailConfig(int funId,  string configXml,string operType, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                // Only the first row of the first table in configXml is read; an empty table
                // throws and yields false.
                DataSet configDs = DSXmlConvertor.GetDSFromXml(configXml);
                DataSet dsSource = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "sysModuleList", "1=2"), null);
                
                string sql = null;
                this.paraList.Clear();
                // Any operType other than "detail" takes the second branch.
                if (operType == "detail")//修改详细配置
                {
                    // 工作流模式 is read from column index 2 by position, while the language columns
                    // are read by name.
                    this.paraList.Add("@工作流模式", configDs.Tables[0].Rows[0][2].ToString());
                    this.paraList.Add("@Chinese", configDs.Tables[0].Rows[0]["Chinese"].ToString());
                    this.paraList.Add("@FanTi", configDs.Tables[0].Rows[0]["FanTi"].ToString());
                    this.paraList.Add("@English", configDs.Tables[0].Rows[0]["English"].ToString());
                    StringBuilder sb = new StringBuilder("工作流模式=@工作流模式,");
                    sb.Append("Chinese=@Chinese,");
                    sb.Append("FanTi=@FanTi,");
                    sb.Append("English=@English,");
                    // Columns from index 3 up to but not including Count-4 become SET entries;
                    // with 10 columns, indexes 3, 4 and 5 are written and the last four are
                    // skipped.
                    for (int i = 3; i < (configDs.Tables[0].Columns.Count-4);i++ )
                    {
                        EnsureModuleListColumn(dsSource, configDs.Tables[0].Columns[i].ColumnName);
                        // Values are written into the SQL text as the result of Util.BoolToInt
                        // rather than as parameters; the column name has already been checked.
                        sb.Append(configDs.Tables[0].Columns[i].ColumnName + "=" + Util.BoolToInt(configDs.Tables[0].Rows[0][i].ToString()) + ",");
                    }
                    sql = sb.ToString();
                }
                else//对所有模块配置
                {
                    StringBuilder sb = new StringBuilder();
                    // Columns from index 3 up to but not including Count-1 are written; with 10
                    // columns, indexes 3 to 8 are used and only the last is skipped.
                    for (int i = 3; i < configDs.Tables[0].Columns.Count - 1; i++)
                    {
                        EnsureModuleListColumn(dsSource, configDs.Tables[0].Columns[i].ColumnName);
                        sb.Append(configDs.Tables[0].Columns[i].ColumnName + "=" + Util.BoolToInt(configDs.Tables[0].Rows[0][i].ToString()) + ",");
                    }
                    sql = sb.ToString();
                }
                // Drops the trailing comma. If no column was appended, for example in the second
                // branch with four or fewer columns, sql is empty, Remove throws, and the method
                // returns false.
                sql = sql.Remove(sql.Length - 1, 1);
                sql = SqlUtil.GetUpdatesql("SysModuleList", sql, "功能编号=@功能编号");
                this.paraList.Add("@功能编号",funId);
                // True only when at least one row matched funId; an unknown funId gives false with
                // an empty errMsg.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, this.paraList)>0)
                {
                    success = true;
                }

            }
            catch (Exception ex)
            {
                success = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;
        }     

        /// <summary>
        /// 获取指定模块配置的数据。
        /// </summary>
        /// <param name="functionID"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool SelectSysModuleListByTableName(int functionID,out string dataXml,out string errMsg )
        {
            try
            {
                this.paraList.Clear();
                this.paraList.Add("@functionID", functionID);
                // The result columns are fixed; an exception is returned as ex.ToString() without
                // going through ExceptionHandler.
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, "select 数据表名称,数据视图名称,允许自由流审批人终审,允许审批结果提醒所有参与人,允许自由流终审提醒所有参与人,审批状态字段,提醒内容字段,允许审批人给他人发提醒,允许审批人修改 from SysModuleList where 功能编号 = @functionID", paraList));
                errMsg = "";
                return true;
            }
            catch(Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取指定表的结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg)
        {
            try
            {
                this.paraList.Clear();
                this.paraList.Add("@tableName", tableName);
                // OBJECT_ID returns NULL for a name that is not a database object, so only names
                // it resolves reach the concatenated query below.
                DataSet dsObject = dataAccessIntf.GetDBDataSet("select OBJECT_ID(@tableName)", this.paraList);
                if (dsObject.Tables.Count == 0 || dsObject.Tables[0].Rows.Count == 0 || dsObject.Tables[0].Rows[0][0] == DBNull.Value)
                {
                    throw new ArgumentException("表名无效: " + tableName);
                }
                this.paraList.Clear();
                
                    // TOP 0 returns the table's columns with no rows, so the XML carries structure
                    // only.
                    dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, "select top 0 * from " + tableName, this.paraList));
                    errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 修改该模块的配置信息
        /// </summary>
        /// <param name="functionID"></param>
        /// <param name="configDataXml"></param>
        /// <returns></returns>
        public bool UpdateModuleList(int functionID,string configDataXml, out string errMsg)
        {
            bool success = false;
            try
            {
                this.paraList.Clear();
                DataSet ds = DSXmlConvertor.GetDSFromXml(configDataXml);
                this.paraList.Add("@functionID", functionID);
                DataSet dsSource = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "sysModuleList", "1=2"), null);
                StringBuilder sb = new StringBuilder();
                // Every column of the incoming table becomes one SET entry with a named parameter
                // of the same name.
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string columnName = ds.Tables[0].Columns[i].ColumnName;
                    EnsureModuleListColumn(dsSource, columnName);
                    sb.Append(columnName + "=@" + columnName);
                    // The type check uses the database column's type from dsSource, not the XML
                    // column's type; boolean columns get Util.BoolToInt of the text, and other
                    // columns get the raw value.
                    if (dsSource.Tables[0].Columns[columnName].DataType.Name.ToLower() == "boolean")
                    {
                        this.paraList.Add("@" + columnName, Util.BoolToInt(ds.Tables[0].Rows[0][i].ToString()));
                    }
                    else
                    {
                        this.paraList.Add("@" + columnName, ds.Tables[0].Rows[0][i]);
                    }
                    // A comma is added after every entry except the last, so no trailing comma
                    // needs to be removed.
                    if (i != (ds.Tables[0].Columns.Count - 1))
                    {
                        sb.Append(",");
                    }
                }
                string strSql = SqlUtil.GetUpdatesql("SysModuleList", sb.ToString(), "功能编号=@functionID");
                
                // Zero affected rows gives false with an empty errMsg.
                if(dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql,this.paraList)>0)
                {
                    success = true;
                }
                errMsg = "";
                return success;

            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取所有需要审批的模块列表。
        /// </summary>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool SelectSysModuleList(out string dataXml, out string errMsg)
        {
            try
            {
                // Only rows whose 执行模式 equals '录入数据' are returned.
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, "select 功能编号,功能名称,允许自由流审批人终审,允许审批结果提醒所有参与人,允许自由流终审提醒所有参与人,审批状态字段,提醒内容字段,允许审批人给他人发提醒 from SysModuleList where 执行模式 = '录入数据'", paraList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 确认列名属于业务模块配置表
        /// </summary>
        private static void EnsureModuleListColumn(DataSet schema, string columnName)
        {
            // Throws for a null or empty name or for a name that the schema's first table does not
            // contain; every caller catches this and returns false.
            if (string.IsNullOrEmpty(columnName) || !schema.Tables[0].Columns.Contains(columnName))
            {
                throw new ArgumentException("列名无效: " + columnName);
            }
        }

    }
}

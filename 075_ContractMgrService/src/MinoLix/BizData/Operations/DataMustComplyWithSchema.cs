/*
 * Business rule that checks incoming contract data against the database table definition. Execute
 * checks the main data set and then the first detail data set. The first violation throws
 * EMBusinessRuleException and stops all further checks. For each table, a zero-row query on the
 * table named by the DataSet's name supplies the column definitions, and the rows are compared
 * with them column by column, by position. Besides checking, the rule writes 0 into empty int and
 * other numeric cells, so NewData is changed in place.
 */
using System;
using System.Data;

using ContractMgrService.ROService.Rules;
using MinoLix.Common;

using MinoLix.DA;
using MinoLix.DataBaseClient;

namespace MinoLix.BizData.Operations
{
    /// <summary>
    /// 数据必须符合数据表的Schema
    /// </summary>
    class DataMustComplyWithSchema : BusinessRule
    {
        /// <summary>
        /// The main table is checked first, so a main-table error hides any detail-table error.
        /// </summary>
        public override void Execute()
        {
            MainTableDataMustComplyWithSchema();

            DetailTableDataMustComplyWithSchema();
        }


        private void MainTableDataMustComplyWithSchema()
        {
            // There is nothing to check when there is no main data or no row in its first table.
            if (NewData.MainDataSet == null || NewData.MainDataSet.Tables[0].Rows.Count == 0)
            {
                return;
            }

            // 下列断言未必是完全正确的。
            // 例如新增合同时，某个字段的NULLABLE为0，但在DataSet中仍有可能是null
            CheckTable(NewData.MainDataSet, "主表");

           
         
           
            
        }


        private void DetailTableDataMustComplyWithSchema()
        {
            if (NewData.DetailDataSets == null || NewData.DetailDataSets.Count == 0)
            {
                return;
            }

            // 子表可能有多个，这里只取第一个子表作测试
            CheckTable(NewData.DetailDataSets[0], "明细表");
        }


        /// <summary>
        /// 将表名（可含架构前缀）的每一部分用方括号括起
        /// </summary>
        private static string QuoteTableName(string name)
        {
            // Each dotted part is bracket-quoted, so dbo.Contract becomes [dbo].[Contract]. A part
            // already in brackets is unwrapped first so that it is not quoted twice.
            string[] parts = (name ?? string.Empty).Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    // Undoes the doubling of ] inside an already quoted part. The next step
                    // doubles it again, so [a]]b] comes back unchanged.
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }


        /// <summary>
        /// 检查某一个表是否符合数据库的Schema
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="tableCategory">该表的描述，比如【主表】【明细表】</param>
        private void CheckTable(DataSet ds, string tableCategory)
        {
            if (ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];

                // The table name is taken from DataSetName, so the DataSet must be named after the
                // database table.
                string Sql = "SELECT * FROM " + QuoteTableName(ds.DataSetName) + " WHERE 1<>1";
                // The condition 1<>1 returns no rows, only the column definitions used below for
                // AllowDBNull and MaxLength.
                DataTable dtSchema = new DA.DataAccessCreator().DataAccess.GetDBDataSetWithSchema(Sql, null, SchemaType.Mapped).Tables[0];



                // The columns of dt and of the schema are matched by index, so the DataSet's
                // columns must be in the table's column order.
                for (int rowOrder = 0; rowOrder <= dt.Rows.Count - 1; rowOrder++)
                {
                    for (int colOrder = 0; colOrder <= dt.Columns.Count - 1; colOrder++)
                    {
                        // 数据表定义：不允许为空
                        // 比如月度台账的索引列KeyID，设置单据号codeRule时就为DBNull
                        if (!dtSchema.Columns[colOrder].AllowDBNull && dt.Rows[rowOrder][colOrder] is DBNull)
                        {
                            // This check runs before the number fill-ins below, so an empty value
                            // in a non-nullable numeric column is rejected rather than turned into
                            // 0.
                            throw new EMBusinessRuleException(tableCategory + " 【" + dt.Columns[colOrder].Caption + "】 字段值不能为空！");
                        }

                        // 检查日期类型
                        if (dt.Columns[colOrder].DataType.Equals(typeof(DateTime)) && !(dt.Rows[rowOrder][colOrder] is DBNull))
                        {
                            // SQL Server数据库允许一个DateTime字段最大值为9999-12-31，
                            // 但【合同管理系统】中不允许超过2050-01-01
                            if (DateTime.Parse(dt.Rows[rowOrder][colOrder].ToString()) > DateTime.Parse("2050-01-01"))
                            {
                                // The limit is inclusive: 2050-01-01 00:00 passes, and 2050-01-01
                                // 00:00:01 is rejected.
                                throw new EMBusinessRuleException(tableCategory + " 【" + dt.Columns[colOrder].Caption + "】 字段值不能大于2050-1-01");
                            }
                        }

                        // 检查int类型
                        if (dt.Columns[colOrder].DataType.Equals(typeof(int)))
                        {
                            double num = dt.Rows[rowOrder][colOrder] is DBNull ? 0 : double.Parse(dt.Rows[rowOrder][colOrder].ToString());

                            if (dt.Rows[rowOrder][colOrder] is DBNull)
                            {
                                // ds.Tables[0] is dt, so the empty int cell is replaced by 0 in
                                // the data being validated.
                                ds.Tables[0].Rows[rowOrder][colOrder] = num;
                            }
                        }

                        // 检查数字类型(double,decimal,float)
                        if (dt.Columns[colOrder].DataType.Equals(typeof(double)) ||
                            dt.Columns[colOrder].DataType.Equals(typeof(decimal)) ||
                            dt.Columns[colOrder].DataType.Equals(typeof(float)))
                        {
                            // An empty cell counts as 0; any other value is parsed as a double
                            // from its string form.
                            double num = dt.Rows[rowOrder][colOrder] is DBNull ? 0 : double.Parse(dt.Rows[rowOrder][colOrder].ToString());

                            if (dt.Rows[rowOrder][colOrder] is DBNull)
                            {
                                ds.Tables[0].Rows[rowOrder][colOrder] = num;
                            }


                            // This is an upper bound only: 999999999999 passes and 1000000000000
                            // fails, while negative values are not limited.
                            if (num > 999999999999)
                            {
                                throw new EMBusinessRuleException(tableCategory + " 【" + dt.Columns[colOrder].Caption + "】 字段值太大！");
                            }


                        }


                        // 数据表定义：字符串长度范围
                        // 超出数据库字段长度的字符串有可能会导致SQL Server截断数据库操作
                        if (dt.Columns[colOrder].DataType.Equals(typeof(string)))
                        {
                            // For strings, the schema column is found by the index, like the
                            // other checks. A MaxLength of -1 means the length was not reported.
                            Int32 dataTableAllowMaxLength = dtSchema.Columns[colOrder].MaxLength;

                            // An empty cell counts as a zero-length string.
                            string strVal = dt.Rows[rowOrder][colOrder] is DBNull ? string.Empty : dt.Rows[rowOrder][colOrder].ToString();
                            if (strVal.Length > dataTableAllowMaxLength)
                            {
                                // Example: with a MaxLength of 50, a 51-character value throws,
                                // and the message shows both 50 and 51.
                                throw new EMBusinessRuleException(tableCategory + " 【" + dt.Columns[colOrder].Caption + "】 字段值长度不能大于" + dataTableAllowMaxLength + ", 实际为" + strVal.Length);
                            }
                        }
                    }
                }
            }
        }
    }
}

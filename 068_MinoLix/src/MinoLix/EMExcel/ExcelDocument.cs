/*
 * Turns an Excel worksheet into a DataSet shaped by the schema configured for a function code. For
 * some codes it then fills defaults into blank numeric cells, and it can run a code-specific
 * validator over the result. A caller constructs ExcelDocument with a function code, which picks
 * the validator, then calls ReadExcel, then Validate. ReadExcel fills ExcelDataSet through
 * ExceltoDataSet and then runs the defaulting pass. The converter copies only columns whose names
 * exist in both the worksheet and the schema, numbers the rows it keeps and drops rows with no
 * data.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.Util.Str;
using NLog;
using MinoLix.Util.DS;

namespace MinoLix.EMExcel
{
    public class ExcelDocument
    {
        private int FunCode;
        /// <summary>
        /// Stays null until ReadExcel runs; it is public so callers read the loaded rows directly.
        /// </summary>
        public DataSet ExcelDataSet = null;
        /// <summary>
        /// Chosen once from the constructor's code. ReadExcel takes its own FunCode argument, which
        /// drives loading and defaulting but not which validator runs.
        /// </summary>
        private IValidator validator;
        public ExcelDocument(int funcode)
        {
            FunCode = funcode;
            validator = ValidatorFactory.CreateValidator(funcode);
        }
        public void ReadExcel(int FunCode, string filename, string TableName, string ExcelTableName, string KeyField,EMClientDataCache _clientCache)
        {
            ExcelDataSet = ExceltoDataSet.ExceltoDataSetConvertor(FunCode, filename, TableName, ExcelTableName, KeyField, _clientCache);
            // Defaults are applied right after loading, so Validate sees the filled values when it
            // is called after ReadExcel.
            UpdateExcelDS(FunCode);
        }
        private void UpdateExcelDS(int FunCode)
        {
            // Only the listed codes get defaults; 603, 728, 730 and any other code leave the data
            // as loaded.
            switch (FunCode)
            {
                case 222:
                case 315:
                case 326:
                case 602:
                case 604:
                case 727:
                case 729:
                case 731:
                    for (int i = 0; i < ExcelDataSet.Tables[0].Rows.Count; i++)
                    {
                        // DBNull converts to an empty string, so missing and empty cells both
                        // count as blank. A row with 单价, 折扣 and 数量 blank ends with 单价 0, 折扣 1 and
                        // 数量 1, and existing values are kept.
                        if (ExcelDataSet.Tables[0].Columns.Contains("税率") && ExcelDataSet.Tables[0].Rows[i]["税率"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["税率"] = 0;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("调整金额") && ExcelDataSet.Tables[0].Rows[i]["调整金额"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["调整金额"] = 0;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("单价") && ExcelDataSet.Tables[0].Rows[i]["单价"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["单价"] = 0;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("原价") && ExcelDataSet.Tables[0].Rows[i]["原价"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["原价"] = 0;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("折扣") && ExcelDataSet.Tables[0].Rows[i]["折扣"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["折扣"] = 1;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("金额") && ExcelDataSet.Tables[0].Rows[i]["金额"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["金额"] = 0;
                        }
                        if (ExcelDataSet.Tables[0].Columns.Contains("数量") && ExcelDataSet.Tables[0].Rows[i]["数量"].ToString() == "")
                        {
                            ExcelDataSet.Tables[0].Rows[i]["数量"] = 1;
                        }
                    }
                    break;
                case 603:
                    break;
                case 728:
                    break;
                case 730:
                    break;
                default:
                    break;
            }
        }
        public void Validate()
        {
            // With no validator for the code, validation is skipped. If this is called before
            // ReadExcel, the validator receives a null DataSet.
            if (validator != null)
            {
                validator.Validator(ExcelDataSet);
            }
        }
    }
    internal class ExceltoDataSet
    {
        /// <param name="filename">excel包含全路径的文件名</param>
        /// <param name="tablename">pvs中的表名——对应功能编号FunCode</param>
        /// <param name="exceltablename">excel画布的名称</param>
        public static DataSet ExceltoDataSetConvertor(int FunCode, string filename, string tablename, string exceltablename, string KeyField, EMClientDataCache _clientCache)
        {
            DataSet excelDataSet = new DataSet();
            Logger log = LogManager.GetCurrentClassLogger();
            OleDbConnection excelConnection = new OleDbConnection();
            try
            {
                CalnoTro cp = new CalnoTro();
                string gridKeyFieldName = string.Empty;
                string ErrMsg = string.Empty;
                // A false result aborts the import through the outer catch, which returns the
                // DataSet still empty.
                if (!cp.GetSchemaXml(FunCode, out gridKeyFieldName, out ErrMsg))
                {
                    throw new Exception(ErrMsg);
                }
                //构造DataSet
                excelDataSet = DSXmlConvertor.GetDSFromXml(gridKeyFieldName);

                // The extension, compared in lower case, picks the OLE DB provider. .xlsx uses ACE
                // 12.0 with HDR=Yes, so the first sheet row supplies the column names; any other
                // file uses Jet 4.0 with Excel 8.0.
                if (filename.ToLower().EndsWith(".xlsx"))
                {
                    excelConnection.ConnectionString =
                    "Provider=Microsoft.ACE.OLEDB.12.0;";//2010版本使用
                    excelConnection.ConnectionString +=
                    "Data Source=" + filename + ";";
                    excelConnection.ConnectionString +=
                    @"Extended Properties=""Excel 12.0 Xml;HDR=Yes"";";
                }
                else
                {
                    excelConnection.ConnectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0;";
                    excelConnection.ConnectionString +=
                    "Data Source=" + filename + ";";
                    excelConnection.ConnectionString +=
                    "Extended Properties=Excel 8.0;";
                }
                excelConnection.Open();
                // The sheet name is wrapped in brackets with each ] doubled, so it stays one
                // identifier. A null name becomes empty brackets.
                string sql = "select * from [" + (exceltablename ?? string.Empty).Replace("]", "]]") + "]";
                OleDbDataAdapter objda = new OleDbDataAdapter(sql, excelConnection);
                DataSet objds = new DataSet();
                objda.Fill(objds);

                // The detail config whose DetailTableGNID equals FunCode supplies the grid key
                // column and the master key column used below.
                MinoLix.EMData.EMSysModuleDetailConfig primalConfig = _clientCache.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", FunCode);
                string gridDataPropertyName = primalConfig.DetailTableKeyFieldName;
                if (objds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < objds.Tables[0].Rows.Count; i++)
                    {
                        DataRow itemdr = excelDataSet.Tables[0].NewRow();
                        for (int j = 0; j < excelDataSet.Tables[0].Columns.Count; j++)
                        {
                            // A cell that cannot be stored in its target column is skipped and
                            // left empty rather than failing the row.
                            try
                            {
                                if (objds.Tables[0].Columns.Contains(excelDataSet.Tables[0].Columns[j].ColumnName))
                                {
                                    itemdr[j] = objds.Tables[0].Rows[i][excelDataSet.Tables[0].Columns[j].ColumnName];
                                }
                            }
                            catch
                            {
                            }
                        }
                        // This check runs before the index columns below are filled, since once
                        // they hold values every row would appear to have data.
                        bool rowHasData = HasData(itemdr, gridDataPropertyName);
                        if (excelDataSet.Tables[0].Columns.Contains("编号"))
                        {
                            // 编号, 细节编号, ID and the master key column all get the worksheet row
                            // index i, which counts skipped rows, so kept rows can have gaps.
                            itemdr["编号"] = i;
                        }
                        if (excelDataSet.Tables[0].Columns.Contains("细节编号"))
                        {
                            itemdr["细节编号"] = i;
                        }
                        if (excelDataSet.Tables[0].Columns.Contains("ID"))
                        {
                            itemdr["ID"] = i;
                        }
                        if (excelDataSet.Tables[0].Columns.Contains(primalConfig.MasterTableKeyFieldName))
                        {
                            itemdr[primalConfig.MasterTableKeyFieldName] = i;
                        }
                        
                        try
                        {
                            if (excelDataSet.Tables[0].Rows.Count != 0)
                            {
                                // The grid key continues from the last row already added. With
                                // data in worksheet rows 0 and 2 and row 1 empty, the kept rows
                                // get grid keys 0 and 1 while 编号 gets 0 and 2.
                                int b = excelDataSet.Tables[0].Rows.Count - 1;
                                if (excelDataSet.Tables[0].Rows[b][gridDataPropertyName] != DBNull.Value)
                                {
                                    itemdr[gridDataPropertyName] = Convert.ToInt32(excelDataSet.Tables[0].Rows[b][gridDataPropertyName]) + 1;
                                }
                                else
                                {
                                    itemdr[gridDataPropertyName] = 0;
                                }
                            }
                            else
                            {
                                itemdr[gridDataPropertyName] = 0;
                            }
                            // A missing key value is stored as an empty string instead of DBNull.
                            if (excelDataSet.Tables[0].Columns.Contains(KeyField) && itemdr[KeyField] == DBNull.Value)
                            {
                                itemdr[KeyField] = "";
                            }
                            // Rows without data are dropped. A failure anywhere in this block logs
                            // its message and drops only this row.
                            if (rowHasData)
                            {
                                excelDataSet.Tables[0].Rows.Add(itemdr);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Debug(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged at debug level, and the DataSet built so far is
                // returned, so callers get a partial or empty table instead of an exception.
                log.Debug(ex.Message);
            }
            finally
            {
                // Runs on every path, including when the failure came before the connection
                // opened.
                excelConnection.Close();
            }
            return excelDataSet;
        }
        private static bool HasData(DataRow dr, string GridKeyFieldName)
        {
            // Any non-null, non-empty value counts except the grid key column. It is called before
            // the index values are written into 编号, 细节编号, ID and the master key column.
            bool HasData = false;
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                if (dr.Table.Columns[i].ColumnName == GridKeyFieldName)
                {
                    continue;
                }
                // Only DBNull and the exact empty string count as no data; whitespace text or a
                // zero counts as data.
                if (!(dr[i] is DBNull) && (!dr[i].Equals(string.Empty)))
                {
                    HasData = true;
                    break;
                }
            }
            return HasData;
        }
    }
}

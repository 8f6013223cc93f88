/*
 * Expands the rows of a DataSet's first table according to one configuration row, building the
 * result in a schema-only clone. The configuration gives the mode (DisposeMeans), the target
 * column, a separator set and a chunk size (Increment). In "Count" mode a numeric value larger
 * than Increment becomes several rows of at most Increment each. In "Split" mode a delimited text
 * value becomes one row per piece. Any other mode, or a column not in the table, returns a copy of
 * the input unchanged.
 */
using System;
using System.Linq;
using System.Data;

/// <summary>
/// DatasetRowSpliter 的摘要说明
/// </summary>
public class DatasetRowSpliter
{
    public DatasetRowSpliter()
    {
    }
    /// <summary>根据行拆分的配置拆分Dataset的行
    /// </summary>
    /// <param name="ds">需要拆分的Dataset</param>
    /// <param name="rowConfig">行拆分的配置</param>
    /// <returns>拆分后的Dataset</returns>
    public DataSet SplitDatasetRowByConfig(DataSet ds, DataRow rowConfig)
    {
        //  .......................DisposeMeans  处理方式
        //【Count】      
        //      【０】   IsSplitRowZero 为真时当前行保持不变
        //      【小于等于Increment】   当前行增加一次
        //      Increment  大于０ 
        //          　ｉｎｃｒｅｍｅｎｔ＝225,
        //          （1000/225＝4.44）   ５个　嵌套循环５次，能整除的 增加到４个。
        //【Split】
        //         DisposeSign 为空时根据默认符号拆分  
        // 
        //         DisposeFieldName 为空或不在Dataset中时不进行拆分
        string DisposeMeans = rowConfig["DisposeMeans"] == DBNull.Value ? "Count" : rowConfig["DisposeMeans"].ToString();
        string DisposeSign = rowConfig["DisposeSign"] == DBNull.Value ? "," : rowConfig["DisposeSign"].ToString();
        string DisposeFieldName = rowConfig["DisposeFieldName"].ToString();
        // A missing or non-positive Increment falls back to 1, which keeps the chunking loop
        // advancing and the modulo below from dividing by zero.
        int Increment = rowConfig["Increment"] == DBNull.Value ? 1 : Convert.ToInt32(rowConfig["Increment"]);
        if (Increment <= 0)
        {
            Increment = 1;
        }
        // bool.Parse throws FormatException when the stored value is not a boolean string.
        bool IsSplitRowZero = rowConfig["IsSplitRowZero"] != DBNull.Value && bool.Parse(rowConfig["IsSplitRowZero"].ToString());
        // Clone copies tables and columns but no rows, so every row in the result is added
        // explicitly below.
        DataSet newDs = ds.Clone();
        // If the field is missing or empty, or DisposeMeans is neither Count nor Split, a copy of
        // the unsplit data is returned.
        if (!newDs.Tables[0].Columns.Contains(DisposeFieldName))
        {
            return ds.Copy();
        }
        if (newDs.Tables[0].Columns.Contains(DisposeFieldName))
        {
            switch (DisposeMeans)
            {
                default:
                    return ds.Copy();

                    #region ......................................计数合并
                case "Count":
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        int sub = 0;
                        // Rows with a null count are carried over unchanged.
                        if (row[DisposeFieldName] == DBNull.Value)
                        {
                            DataRow newRow = newDs.Tables[0].NewRow();
                            newRow.ItemArray = row.ItemArray;
                            newDs.Tables[0].Rows.Add(newRow);
                            continue;
                        }
                        // When parsing fails, sub stays 0, so non-numeric text is handled like
                        // zero. A zero row is kept only when IsSplitRowZero is true; otherwise no
                        // branch matches and the row is dropped. Negative values fall into the
                        // next branch and are kept once.
                        int.TryParse(row[DisposeFieldName].ToString(), out sub);
                        if (IsSplitRowZero && sub == 0)
                        {
                            DataRow newRow = newDs.Tables[0].NewRow();
                            newRow.ItemArray = row.ItemArray;
                            newDs.Tables[0].Rows.Add(newRow);
                        }
                        else if (sub <= Increment && sub != 0)
                        {
                            DataRow newRow = newDs.Tables[0].NewRow();
                            newRow.ItemArray = row.ItemArray;
                            newDs.Tables[0].Rows.Add(newRow);
                        }
                        else if (sub > Increment)
                        {
                            int end = 0;
                            // Example with Increment 225 and sub 1000: end takes the values 0,
                            // 225, 450 and 675, giving rows of 225 each. At end 900, 900+225
                            // exceeds 1000, so the last row gets 1000%225 = 100, for five rows in
                            // total. With sub 900 the loop stops after four rows of 225.
                            while (end < sub)
                            {
                                DataRow newRow = newDs.Tables[0].NewRow();
                                newRow.ItemArray = row.ItemArray;
                                if (end + Increment > sub)
                                {
                                    newRow[DisposeFieldName] = sub % Increment == 0 ? 1 : sub % Increment;
                                }
                                else
                                {
                                    newRow[DisposeFieldName] = Increment;
                                }
                                newDs.Tables[0].Rows.Add(newRow);
                                end = end + Increment;
                            }
                        }
                    }
                    break;
                #endregion

                    #region .................................按字符串拆分
                case "Split":
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each character of DisposeSign is a separate separator, and empty pieces
                        // are discarded. For example, "a,,b" with "," yields rows "a" and "b"; a
                        // value with no non-empty pieces adds no row.
                        string[] vals = row[DisposeFieldName].ToString().Split(DisposeSign.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < vals.Length; i++)
                        {
                            DataRow newRow = newDs.Tables[0].NewRow();
                            newRow.ItemArray = row.ItemArray;
                            newRow[DisposeFieldName] = vals[i];
                            newDs.Tables[0].Rows.Add(newRow);
                        }
                    }
                    break;
                #endregion  
            }
        }
        return newDs;
    }
}

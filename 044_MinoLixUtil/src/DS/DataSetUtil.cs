/*
 * Static helpers that check and edit a DataSet, always working on its first table, Tables[0]. The
 * checks build on each other: IsNull tests the reference, IsEmpty adds a zero-table test,
 * IsNullOrEmpty combines them, and IsEmptyRows adds a row count. The methods that read Tables[0]
 * call one of these first, so that table is only touched when it exists. QueryRows wraps
 * DataTable.Select, the field checks pass it filters built from a column name, and the edit
 * methods change the table in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.DS
{
    /// <summary>
    /// 数据集相关操作工具类
    /// </summary>
    public static class DataSetUtil
    {
        /// <summary>
        /// 深度复制
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet GetDeepCopy(DataSet ds)
        {
            // DataSet.Copy copies schema and rows together, so edits to the result leave ds as it
            // was; a null ds throws here.
            return ds.Copy();
        }

        /// <summary>
        /// 判断一个数据集是否为空
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNull(DataSet ds)
        {
            bool o = false;
            if (ds == null)
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        /// <summary>
        /// 判断数据集是否为空
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmpty(DataSet ds)
        {
            bool o = false;
            // IsNull is tested first so ds.Tables is only read on a real object; a DataSet with
            // tables but no rows still counts as not empty.
            if (IsNull(ds))
            {
                o = true;
            }
            else if (ds.Tables.Count <= 0)
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullOrEmpty(DataSet ds)
        {
            bool o = false;
            if (IsNull(ds) || IsEmpty(ds))
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }
        
        /// <summary>
        /// 判断数据集是否为空
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmptyRows(DataSet ds)
        {
            bool o = false;
            // The || short-circuits, so Tables[0] is read only after a table is known to exist;
            // rows in later tables are not counted.
            if (IsNullOrEmpty(ds)||ds.Tables[0].Rows.Count<=0)
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        /// <summary>
        /// 查询数据集
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataRow[] QueryRows(DataSet ds,string sqlWhere)
        {
            // Returns null, not an empty array, when ds is null or has no tables; sqlWhere is
            // DataTable filter syntax, not SQL sent to a database.
            if (!IsNullOrEmpty(ds))
            {
                return ds.Tables[0].Select(sqlWhere);
            }
            return null;
        }

        /// <summary>
        /// 修改列标题
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ModifyColCaption(DataSet ds, Dictionary<string, string> dic)
        {
            bool o = false;
            // Once the guard passes the result is true, even if no caption matched any key.
            if (dic == null || dic.Count <= 0 || IsNullOrEmpty(ds))
            {
                o = false;
            }
            else
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    foreach (KeyValuePair<string, string> kp in dic)
                    {
                        // Matching is on the current Caption, which starts equal to ColumnName;
                        // example: {Name: Full name} relabels the column while ColumnName stays
                        // Name, so name lookups keep working.
                        if (dc.Caption == kp.Key)
                        {
                            dc.Caption = kp.Value;
                            // break stops at the first matching key, so one column is renamed at
                            // most once per call.
                            break;
                        }
                    }
                }
                o = true;
            }
            return o;
        }

        /// <summary>
        /// 修改列值
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ModifyColmns(DataSet ds, Dictionary<string, object> dic)
        {
            bool o = false;
            // IsEmptyRows is used here, so a table with columns but no rows returns false.
            if (dic == null || dic.Count <= 0 || IsEmptyRows(ds))
            {
                o = false;
            }
            else
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    foreach (KeyValuePair<string, object> kp in dic)
                    {
                        if (dc.ColumnName == kp.Key)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Every row of the column gets the same value, overwriting what
                                // was there; example: {Status: 0} sets Status to 0 in all rows.
                                dr[dc.ColumnName] = kp.Value;
                            }
                        }
                    }
                }
                o = true;
            }
            return o;
        }
        /// <summary>
        /// 增加数据行
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddRow(DataSet ds, DataRow dr)
        {
            bool o = false;
            if (IsNullOrEmpty(ds) || dr == null)
            {
                o = false;
            }
            else
            {
                // A fresh row is filled instead of adding dr itself, because a DataRow that
                // belongs to another table cannot be added to a second one.
                DataRow ndr = ds.Tables[0].NewRow();
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    // Columns match by name; target columns absent from dr's table keep their
                    // defaults, and extra source columns are dropped.
                    if (dr.Table.Columns.Contains(dc.ColumnName))
                    {
                        ndr[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
                ds.Tables[0].Rows.Add(ndr);
                o = true;
            }
            return o;
        }

        /// <summary>
        /// 判断数据集表中列是否为空
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullField(DataSet ds, string colName)
        {
            bool o = false;
            // A missing column also returns true; the string indexer of DataColumnCollection gives
            // null for an unknown name rather than throwing.
            if (IsNullOrEmpty(ds) || ds.Tables[0].Columns[colName] == null)
            {
                o = true;
            }
            else
            {
                // Brackets let names with spaces parse: colName Order Date gives [Order Date] is
                // null, and one DBNull row is enough for true.
                string strWhere = "[" + colName + "] is null";
                if (QueryRows(ds, strWhere).Length > 0)
                {
                    o = true;
                }
                else
                {
                    o = false;
                }
            }
            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmptyField(DataSet ds, string colName)
        {
            bool o = false;
            // A true from IsNullField short-circuits, so the comparison below only runs when the
            // column exists and holds no nulls.
            if (IsNullOrEmpty(ds) || IsNullField(ds, colName))
            {
                o = true;
            }
            else
            {
                // Convert turns each value into text so non-string columns can be compared with
                // ''; one row that converts to an empty string makes the result true.
                string strWhere = "Convert([" + colName + "], 'System.String')=''";
                if (QueryRows(ds, strWhere).Length > 0)
                {
                    o = true;
                }
                else
                {
                    o = false;
                }
            }
            return o;
        }

        /// <summary>
        /// 判断数据集表中列是否为NULL或空值
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullOrEmptyField(DataSet ds, string colName)
        {
            bool o = false;
            // True when the table or column is missing, or when any row of the column is DBNull or
            // converts to an empty string.
            if (IsNullField(ds, colName) || IsEmptyField(ds, colName))
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }
    }
}

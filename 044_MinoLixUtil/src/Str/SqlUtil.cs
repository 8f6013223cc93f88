/*
 * Builds SQL statement text by joining caller fragments with fixed keywords. The SELECT overloads
 * share CreateSelSql, which returns its StringBuilder so the ordered overload can append ORDER BY
 * before converting it to a string. DELETE, UPDATE and INSERT each build their own string. Every
 * fragment is appended exactly as given, with no quoting or escaping, so each must already be
 * valid SQL for the target database. A missing table name, SET list or VALUES list throws
 * ArgumentNullException, while an empty condition just leaves WHERE off.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// 用于产生Sql语句工具类
    /// </summary>
    public static class SqlUtil
    {
        #region Create Sql

        /// <summary>
        /// 获得查询Sql语句
        /// </summary>
        /// <param name="outField">查询出来的字段</param>
        /// <param name="tableName">表名</param>
        /// <param name="whereCondition">条件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSelSql(string outField, string tableName, string whereCondition)
        {
            StringBuilder o = CreateSelSql(outField, tableName, whereCondition);
            return o.ToString();
        }

        /// <summary>
        /// 获得查询Sql语句
        /// </summary>
        /// <param name="outField">查询出来的字段</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSelSql(string outField, string tableName)
        {
            // A null condition makes CreateSelSql omit the WHERE clause.
            StringBuilder o = CreateSelSql(outField, tableName, null);
            return o.ToString();
        }

        /// <summary>
        /// 获得查询Sql语句
        /// </summary>
        /// <param name="outField">查询出来的字段</param>
        /// <param name="tableName">表名</param>
        /// <param name="whereCondition">条件</param>
        /// <param name="orderField">排序字段</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSelSql(string outField, string tableName, string whereCondition, string orderField)
        {
            // Example: (Id,Name; Users; Id > 5; Name) gives SELECT Id,Name FROM Users WHERE Id > 5
            // ORDER BY Name.
            StringBuilder o = CreateSelSql(outField, tableName, whereCondition);
            if (!string.IsNullOrEmpty(orderField))
            {
                o.Append(" ORDER BY ");
                o.Append(orderField);
            }
            return o.ToString();
        }

        /// <summary>
        /// 创建查询Sql语句实现，产生基础语句
        /// </summary>
        /// <param name="outField"></param>
        /// <param name="tableName"></param>
        /// <param name="whereCondition"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringBuilder CreateSelSql(string outField, string tableName, string whereCondition)
        {
            StringBuilder o = new StringBuilder();
            o.Append("SELECT ");
            // A null or empty field list falls back to *, which selects every column.
            if (!string.IsNullOrEmpty(outField))
            {
                o.Append(outField);
            }
            else
            {
                o.Append("*");
            }
            if (!string.IsNullOrEmpty(tableName))
            {
                o.Append(" FROM ");
                o.Append(tableName);
            }
            else
            {
                // SELECT is already in the builder at this point, but the builder is dropped when
                // this throws, so no partial statement is returned.
                throw new ArgumentNullException(tableName);
            }
            if (!string.IsNullOrEmpty(whereCondition))
            {
                o.Append(" WHERE ");
                o.Append(whereCondition);
            }
            return o;
        }

        /// <summary>
        /// 获得删除Sql语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="whereCondition"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDelsql(string tableName, string whereCondition)
        {
            StringBuilder o = new StringBuilder();
            // With no condition the result is DELETE FROM table, which applies to every row.
            o.Append("DELETE");
            o.Append(" FROM ");
            if (!string.IsNullOrEmpty(tableName))
            {
                o.Append(tableName);
            }
            else
            {
                throw new ArgumentNullException(tableName);
            }
            if (!string.IsNullOrEmpty(whereCondition))
            {
                o.Append(" WHERE ");
                o.Append(whereCondition);
            }
            return o.ToString();
        }

        /// <summary>
        /// 获得更新Sql语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldValues"></param>
        /// <param name="wHereCondition"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUpdatesql(string tableName, string fieldValues, string wHereCondition)
        {
            StringBuilder o = new StringBuilder();
            if (!string.IsNullOrEmpty(tableName))
            {
                o.Append("UPDATE ");
                o.Append(tableName);
            }
            else
            {
                throw new ArgumentNullException(tableName);
            }
            if (!string.IsNullOrEmpty(fieldValues))
            {
                o.Append(" SET ");
                o.Append(fieldValues);
            }
            else
            {
                throw new ArgumentNullException(fieldValues);
            }
            // As with DELETE, an empty condition gives an UPDATE with no WHERE, so fieldValues, a
            // ready assignment list such as Name='x', Age=3, applies to every row.
            if (!string.IsNullOrEmpty(wHereCondition))
            {
                o.Append(" WHERE ");
                o.Append(wHereCondition);
            }
            return o.ToString();
        }

        /// <summary>
        /// 获得插入Sql语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldList"></param>
        /// <param name="valueList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInsertsql(string tableName, string fieldList, string valueList)
        {
            StringBuilder o = new StringBuilder();
            if (!string.IsNullOrEmpty(tableName))
            {
                o.Append("INSERT INTO ");
                o.Append(tableName);
            }
            else
            {
                throw new ArgumentNullException(tableName);
            }
            if (!string.IsNullOrEmpty(fieldList))
            {
                // No space comes before the parenthesis: INSERT INTO T(a,b) VALUES (1,2). Without
                // fieldList the statement is INSERT INTO T VALUES (1,2), and the values must then
                // follow the table's column order.
                o.Append("(");
                o.Append(fieldList);
                o.Append(")");
            }
            if (!string.IsNullOrEmpty(valueList))
            {
                o.Append(" VALUES (");
                o.Append(valueList);
                o.Append(")");
            }
            else
            {
                throw new ArgumentNullException(valueList);
            }
            return o.ToString();
        }

        #endregion
    }
}

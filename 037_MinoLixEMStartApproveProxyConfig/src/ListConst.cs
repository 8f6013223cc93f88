/*
 * Provides static lookups between the keys and values of pair lists and rewrites DataTable columns
 * in place through them, returning an empty string when nothing matches. It also searches the
 * visual tree for child elements by type and name. Two extension methods in the System namespace
 * convert objects to a target type, with a fallback value. Two more swap angle brackets and their
 * HTML entities.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Linq;
using C1.Silverlight.Data;
using System.Windows.Media; 

namespace MinoLix.EMStartApproveProxyConfig
{
    /// <summary>
    /// 对照表及其辅助方法
    /// </summary>
    public class ListConst
    {
        /// <summary>
        /// 通过值在对照表中得到符合的键
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="list">list(键，值)</param>
        public static string GetKey(string value, List<KeyValuePair<string, string>> list)
        {
            string strResult = string.Empty;

            // The first pair whose value matches wins; First throws when none does, which is
            // caught, so GetKey("add", DetailTypelist) gives "新增时提醒" and an unknown value gives
            // "".
            if (value == null)
                return "";

            try
            {
                strResult = list.Where(dr => dr.Value == value).Select(dr => { return dr.Key; }).First();
            }
            catch (Exception)
            {
            }

            return strResult;
        }
        /// <summary>
        /// 通过键与的名称对照表得到符合的值
        /// </summary>
        /// <param name="Key">键</param>
        /// <param name="list">list(键，值)</param>
        public static string GetValue(string Key, List<KeyValuePair<string, string>> list)
        {
            string strResult = string.Empty;
            if (Key == null)
                return "";
            try
            {
                // Mirrors GetKey in the other direction: GetValue("本部门", DepTypelist) gives "0",
                // and a missing key or a null list gives "".
                strResult = list.Where(dr => dr.Key == Key).Select(dr => { return dr.Value; }).First();
            }
            catch (Exception)
            {
            }

            return strResult;
        }
        /// <summary>
        /// 改变行显示名称的函数，通过value得到Key
        /// </summary>
        /// <param name="source">要遍历的数据源</param>
        /// <param name="FieldName">要要改变的字段名称</param>
        /// <param name="list">list的对照表</param>
        public static DataTable ChangeFieldKey(DataTable source, string FieldName, List<KeyValuePair<string, string>> list)
        {
            foreach (DataRow dr in source.Rows)
            {
                foreach (DataColumn dc in source.Columns)
                {
                    // This is a substring test on FieldName, so "TypeA,TypeB" selects both
                    // columns, and so does any column whose name appears inside the string. Values
                    // with no match in the list become empty strings, and the same table is
                    // returned.
                    if (FieldName.Contains(dc.ColumnName))
                    {
                        if (dr[dc.ColumnName] != null)
                        {
                            dr[dc.ColumnName] = GetKey(dr[dc.ColumnName].ToString(), list);
                        }

                    }
                }
            }
            return source;
        }
        /// <summary>
        /// 改变行显示名称的函数，通过Key得到Value
        /// </summary>
        /// <param name="source">要遍历的数据源</param>
        /// <param name="FieldName">要要改变的字段名称</param>
        /// <param name="list">list的对照表</param>
        public static DataTable ChangeFieldValue(DataTable source, string FieldName, List<KeyValuePair<string, string>> list)
        {
            foreach (DataRow dr in source.Rows)
            {
                foreach (DataColumn dc in source.Columns)
                {
                    // Applies the same column matching as ChangeFieldKey but maps keys to values.
                    if (FieldName.Contains(dc.ColumnName))
                    {
                        if (dr[dc.ColumnName] != null)
                        {
                            dr[dc.ColumnName] = GetValue(dr[dc.ColumnName].ToString(), list);
                        }

                    }
                }
            }
            return source;
        }
        //获取子对象.
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();
            // Searches depth-first in pre-order; a null or empty name matches every element of
            // type T, and a match's own children are still searched.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (((T)child).Name == name | string.IsNullOrEmpty(name)))
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child, name));
            }
            return childList;
        }

        //List的对照表
        public static List<KeyValuePair<string, string>> DetailTypelist = new List<KeyValuePair<string, string>>
            { new KeyValuePair<string, string>("新增时提醒","add"),
              new KeyValuePair<string, string>("修改时提醒","update"),
              new KeyValuePair<string, string>("删除时提醒","delete"),
              new KeyValuePair<string, string>("审批中提醒","Approve_Process"),
              new KeyValuePair<string, string>("协同提醒时提醒","coorfination"),
              new KeyValuePair<string, string>("提交审批时提醒","Remind_Approve"),
              new KeyValuePair<string, string>("终审同意时提醒","Approve_PASS"),
              new KeyValuePair<string, string>("终审不同意时提醒","Approve_NO_PASS"),       
            };
        //List的对照表
        public static List<KeyValuePair<string, string>> DepTypelist = new List<KeyValuePair<string, string>>
            {
              new KeyValuePair<string, string>("本部门","0"),
              new KeyValuePair<string, string>("上级部门","1"),  
              new KeyValuePair<string, string>("本部门及上级部门","2"),      
            };


    }
}

namespace System
{
    /// <summary>
    /// 类型转化类
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// 转换值的类型
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="source">源</param>
        /// <returns>转换得到的类型</returns>
        public static T EMTo<T>(this object source)
        {
            // Falls back to default(T), so "x".EMTo<int>() gives 0.
            return source.EMTo<T>(default(T));
        }

        /// <summary>
        /// 转换值的类型
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="source">源</param>
        /// <param name="defaultVal">默认值</param>
        /// <returns>转换得到的类型,如果失败,返回默认值</returns>
        public static T EMTo<T>(this object source, T defaultVal)
        {
            object result = defaultVal;

            try
            {
                if (source != null)
                {
                    // Nullable targets are unwrapped before converting, so "5".EMTo<int?>() gives
                    // 5. A null source or a failed conversion keeps the default, so
                    // "abc".EMTo<int>(-1) gives -1.
                    result = Convert.ChangeType(source, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), null);
                }
            }
            catch { }

            return (T)result;
        }

        public static string ReplaceUsualStr(this string sourceStr)
        {
            // Null or empty input gives "". Only < and > are replaced, so "a<b" becomes "a&lt;b".
            if (sourceStr == null || sourceStr == "")
            {
                sourceStr = "";
            }
            else
            {
                sourceStr = sourceStr.Replace("<", "&lt;");           
                sourceStr = sourceStr.Replace(">", "&gt;");

            }
            return sourceStr;
        }

        public static string ReplaceSpeStr(this string sourceStr)
        {
            // Reverses ReplaceUsualStr, turning "a&lt;b" back into "a<b". Text that already
            // contained "&lt;" before escaping also comes back as "<".
            if (sourceStr == null || sourceStr == "")
            {
                sourceStr = "";
            }
            else
            {
                sourceStr = sourceStr.Replace("&lt;", "<");            
                sourceStr = sourceStr.Replace("&gt;", ">");

            }
            return sourceStr;
        }
    }
}

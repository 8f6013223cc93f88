/*
 * Keeps static lookup lists of label/code pairs, helpers that translate between the two sides of a
 * pair, and a visual-tree search. GetKey and GetValue scan a list from the start and return the
 * first match, or an empty string. ChangeFieldKey and ChangeFieldValue apply those helpers in
 * place to chosen DataTable columns. In the shared lists the Key is the displayed label and the
 * Value is the stored code, so GetKey turns a code into a label and GetValue turns a label into a
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using C1.Silverlight.Data;

namespace MinoLix.EMRemindConfig
{
    public class ListConst
    {
        #region 各种搜索列表的KEY-VALUE

        /// <summary>
        /// 根据value获取Key（单值）
        /// </summary>
        public static string GetKey(string value, List<KeyValuePair<string, string>> list)
        {
            string Key = string.Empty;
            // A null value returns "" at once. If nothing matches, or the list is null, the query
            // throws; the exception is swallowed, so the result stays empty. When values repeat,
            // the first pair wins; for example, GetKey("1", DepTypelist) gives the label of the
            // third entry.
            if (value == null) return "";
            try
            {
                Key = list.Where(dr => dr.Value == value).Select(dr => dr.Key).First();
            }
            catch (Exception)
            {
            }
            return Key;
        }

        /// <summary>
        /// 根据Key获取value（单值）
        /// </summary>
        public static string GetValue(string Key, List<KeyValuePair<string, string>> list)
        {
            string value = string.Empty;
            // Mirror of GetKey that matches on Key and returns the Value, with the same
            // empty-string fallbacks.
            if (Key == null) return "";
            try
            {
                value = list.Where(dr => dr.Key == Key).Select(dr => dr.Value).First();
            }
            catch (Exception)
            {
            }
            return value;
        }

        /// <summary>
        /// 手动翻译Key
        /// </summary>
        public static DataTable ChangeFieldKey(DataTable source, string FieldName, List<KeyValuePair<string, string>> list)
        {
            foreach (DataRow dr in source.Rows)
            {
                foreach (DataColumn dc in source.Columns)
                {
                    // FieldName is tested with string.Contains against each column name, so one
                    // string can name several columns. Any column whose name appears anywhere
                    // inside FieldName is translated.
                    if (FieldName.Contains(dc.ColumnName))
                    {
                        if (dr[dc.ColumnName] != null)
                        {
                            // The cell is overwritten with the matched label, and values with no
                            // match become an empty string. The table is changed in place and
                            // returned as the same instance.
                            dr[dc.ColumnName] = GetKey(dr[dc.ColumnName].ToString(), list);
                        }
                    }
                }
            }
            return source;
        }

        /// <summary>
        /// 手动翻译Value
        /// </summary>
        public static DataTable ChangeFieldValue(DataTable source, string FieldName, List<KeyValuePair<string, string>> list)
        {
            foreach (DataRow dr in source.Rows)
            {
                foreach (DataColumn dc in source.Columns)
                {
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

        #endregion
        /// <summary>
        /// 获取控件
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

            // Depth-first, pre-order walk: a matching child is added before its own descendants,
            // so results follow visual-tree order. An element of type T is kept when its Name
            // equals name; when name is null or empty, every element of type T is kept.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T && (((T)child).Name == name | string.IsNullOrEmpty(name)))
                {
                    childList.Add((T)child);
                }
                // Recursion passes the same name, so the filter applies at every level of the
                // tree.
                childList.AddRange(GetChildObjects<T>(child, name));
            }
            return childList;
        }
        #region 公共数据列表

        public static List<KeyValuePair<string, string>> DetailTypelist = new List<KeyValuePair<string, string>>(){
            new KeyValuePair<string, string>("新增时提醒", "add"), 
            new KeyValuePair<string, string>("修改时提醒", "update"), 
            new KeyValuePair<string, string>("删除时提醒", "delete"),
            new KeyValuePair<string,string>("审批中提醒","Approve_Process"),
            new KeyValuePair<string,string>("协同提醒时提醒","coorfination"),
            new KeyValuePair<string,string>("返回修改时提醒","Back_Update"),
            new KeyValuePair<string,string>("提交审批时提醒","Remind_Approve"),
            new KeyValuePair<string,string>("终审同意时提醒","Approve_PASS"),
            new KeyValuePair<string,string>("终审不同意时提醒","Approve_NO_PASS")
        };

        /// <summary>
        /// Index 0 pairs a blank label with code "-1". NewCTRemind depends on this order, treating
        /// index 0 as the blank choice and index 1 as code "0".
        /// </summary>
        public static List<KeyValuePair<string, string>> DepTypelist = new List<KeyValuePair<string, string>>(){
            new KeyValuePair<string, string>("  ", "-1"),
            new KeyValuePair<string, string>("本部门", "0"), 
            new KeyValuePair<string, string>("上级部门", "1"),
            new KeyValuePair<string, string>("本部门及上级部门", "2")            
        };
 
        #endregion
    }
}

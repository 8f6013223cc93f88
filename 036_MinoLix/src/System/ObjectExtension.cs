/*
 * Extension helpers placed in the System namespace, so they are available wherever System is
 * imported. EMTo converts a value leniently and falls back to a default, a pair of methods escapes
 * and unescapes angle brackets, and SetComboxItemSelect picks a ComboBox entry by matching a
 * string against its items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;

namespace System
{
    /// <summary>
    /// 类型扩展
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Convert类型转换扩展
        /// </summary>
        public static T EMTo<T>(this object source)
        {
            // default(T) is the fallback, so a failed conversion gives 0 for int and null for
            // reference or nullable types.
            return EMTo(source, default(T));
        }

        /// <summary>
        /// Convert类型转扩展(带默认值实现)
        /// </summary>
        public static T EMTo<T>(this object source, T defaultVal)
        {
            // rslt starts as defaultVal and is replaced only when conversion succeeds. A null
            // source, or any exception such as "abc" to int, leaves the default, so "abc".EMTo(-1)
            // gives -1.
            object rslt = defaultVal;
            try
            {
                if (null != source)
                {
                    // A nullable target converts to its underlying type, so "5".EMTo<int?>()
                    // yields a boxed int 5, which unboxes into int? at the cast below.
                    rslt = Convert.ChangeType(source, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), null);
                }
            }
            catch { }

            return (T)rslt;
        }

        /// <summary>
        /// "<" ">" 转&lt; &gt;
        /// </summary>
        public static string ReplaceUsualStr(this string sourceStr)
        {
            // Null input comes back as "", never null. Only angle brackets change and "&" is left
            // as it is, so "a<b>" becomes "a&lt;b&gt;".
            if (string.IsNullOrEmpty(sourceStr))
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
        /// <summary>
        /// "&lt;" "&gt;" 转 &lt; &gt;
        /// </summary>
        public static string ReplaceSpeStr(this string sourceStr)
        {
            // Reverses ReplaceUsualStr, so "a&lt;b&gt;" becomes "a<b>". Null returns "", and other
            // entities such as "&amp;" are left unchanged.
            if (string.IsNullOrEmpty(sourceStr))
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
        /// <summary>
        /// 设置ComboxItem的SetSelect
        /// </summary>
        public static void SetComboxItemSelect(this ComboBox Cb, string value)
        {
            // An empty value first selects item 0, but the loop below still runs and moves the
            // selection if an item matches the empty string.
            if (string.IsNullOrEmpty(value) && Cb.Items.Count > 0)
            {
                //如果为空则根据状态判断
                Cb.SelectedIndex = 0;
            }
            // Each match overwrites SelectedIndex, so the last matching item wins. If a non-empty
            // value matches nothing, the previous selection is kept.
            for (int j = 0; j < Cb.Items.Count; j++)
            {
                if (Cb.Items[j] as ComboBoxItem != null)
                {
                    //比较ComboxItem.Content的值 或则 ComboxItem.Tag的值
                    if (((((Cb.Items[j]) as ComboBoxItem).Content != null) && ((Cb.Items[j]) as ComboBoxItem).Content.ToString() == value)
                        || ((Cb.Items[j]) as ComboBoxItem).Tag != null && ((Cb.Items[j]) as ComboBoxItem).Tag.ToString() == value)
                    {
                        //选中
                        Cb.SelectedIndex = j;
                    }
                }
                // Matches plain string items, whose ToString is the string itself, and any other
                // item by its ToString text.
                if (Cb.Items[j] != null && Cb.Items[j].ToString() == value)
                {
                    //选中
                    Cb.SelectedIndex = j;
                }
                // Items bound as string key-value pairs match on either the Key or the Value.
                if (Cb.Items[j] is KeyValuePair<string, string> &&
                    (((KeyValuePair<string, string>)Cb.Items[j]).Key == value ||
                    ((KeyValuePair<string, string>)Cb.Items[j]).Value == value))  //绑定集合为键值对
                {
                    //选中
                    Cb.SelectedIndex = j;
                }
            }
        }
    }
}

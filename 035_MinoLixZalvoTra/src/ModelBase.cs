/*
 * Base for the change-notifying models. Property values live in one dictionary keyed by lowercased
 * names, typed getters convert whatever object is stored, and setters write to the dictionary and
 * then raise PropertyChanged. Because names are lowercased, two names that differ only in case
 * share one slot. CopyTo and CopyFrom move values between instances by reflection through those
 * same property accessors.
 */
using System;
using System.Windows;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;

using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra
{
    public class ModelBase : INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModelBase()
        {
            propertyDict = new Dictionary<string, object>();
        }

        protected Dictionary<string, object> propertyDict;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, object> GetInnerDictionary()
        {
            // Returns the live dictionary, so changes made through it bypass PropertyChanged.
            return propertyDict;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetPropertyValue<T>(string key)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException("null或空字符串不能作为Key");
            key = key.ToLower();

            object v = null;
            T tValue = default(T);

            // A missing key or a stored null yields default(T), for example 0 for int or null for
            // string.
            if (propertyDict.TryGetValue(key, out v))
            {
                if (null == v) return tValue;
                if (typeof(T).IsEnum)
                {
                    try
                    {
                        tValue = (T)v;
                    }
                    catch
                    {
                        // Fallback for values such as strings. Enum.Parse ignores case and accepts
                        // names or numeric text, and if it also fails, default(T) is returned.
                        try
                        {
                            tValue = (T)Enum.Parse(typeof(T), v.ToString(), true);
                        }
                        catch { }
                    }
                }
                else
                {
                    try
                    {
                        // Values already of type T are returned as they are, and others go through
                        // Convert.ChangeType with the current culture. For example, "12" read as
                        // int gives 12, and "abc" gives 0 because the exception is swallowed.
                        tValue = v is T ? (T)v : (T)Convert.ChangeType(v, typeof(T), null);
                    }
                    catch { }
                }
            }
            return tValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPropertyValue(string key, object val)
        {
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException();

            if (val != this.GetPropertyValue<object>(key.ToLower()))
            {
                propertyDict[key.ToLower()] = val;
                // The dictionary uses the lowercased key, but the event carries the key as passed,
                // so listeners see the property's declared name.
                RaisePropertyChanged(key);
            }
        }

        //获取用于操作数据库的数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetPropertyDBValue(string key)
        {
            object value = this.GetPropertyValue<object>(key);
            if (null == value)
            {
                // Both a missing key and a stored null become DBNull.Value for database use.
                return System.DBNull.Value;
            }
            else
            {
                return value;
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propName);
            if (null != PropertyChanged)
            {
                PropertyChanged(this, e);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(ModelBase target)
        {
            if (null == target) throw new ArgumentNullException();
            // Properties come from this instance's runtime type, so the target must be of that
            // type or derive from it, and each property must be writable. Each value passes
            // through the target's setter, which can raise PropertyChanged.
            PropertyInfo[] propInfoArray = this.GetType().GetProperties();
            PropertyInfo propInfo;
            object sourceValue;
            for (int i = 0; i < propInfoArray.Length; i++)
            {
                propInfo = propInfoArray[i];
                sourceValue = propInfo.GetValue(this, null);
                propInfo.SetValue(target, sourceValue, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyFrom(ModelBase source)
        {
            // Works like CopyTo in reverse: values are read from source using this instance's
            // property list.
            PropertyInfo[] propInfoArray = this.GetType().GetProperties();
            PropertyInfo propInfo;
            object sourceValue;
            for (int i = 0; i < propInfoArray.Length; i++)
            {
                propInfo = propInfoArray[i];
                sourceValue = propInfo.GetValue(source, null);
                propInfo.SetValue(this, sourceValue, null);
            }
        }

    } // ModelBase
}

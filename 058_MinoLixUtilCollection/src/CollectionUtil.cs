/*
 * Static helpers that join a collection into a delimited string and split one back, remove
 * duplicates with a linear scan using object.Equals, pull one column or property out of a
 * DataTable or a list of objects through ConvertUtil.Convert.ConvertType with a fallback value,
 * and intersect or merge two collections. GetDistinctItemCount and Merge both build on
 * GetDistinceItemList, which relies on IsExists, so the order of first occurrences decides the
 * order of their results. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.ConvertUtil;

namespace MinoLix.Util.Collection
{
    public static class CollectionUtil
    {
        #region 集合相关

        /// <summary>
        /// 将集合转换成字符串
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="list">数据集</param>
        /// <param name="splitChar">分隔符</param>
        /// <returns>返回转换后的字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetCollectionString<T>(ICollection<T> list, char splitChar)
        {
            // Each item is followed by the separator, and the trailing ones are trimmed at the
            // end: "a","b" with ',' gives "a,b," and then "a,b". An empty collection gives "".
            StringBuilder sb = new StringBuilder();
            foreach(T t in list)
            {
                // A null item throws here, because ToString is called on it directly.
                sb.Append(t.ToString());
                sb.Append(splitChar);
            }
            // TrimEnd removes every trailing separator, including any that an item's own text ends
            // with.
            return sb.ToString().TrimEnd(splitChar);
        }

        /// <summary>
        /// 将分隔的字符串转换成字符串集合（去掉空项），GetCollectionString 的逆操作
        /// </summary>
        public static ICollection<string> GetSplitStringList(this string str, char splitChar)
        {
            // A null string is treated as empty, so the result is an empty list. Empty entries are
            // dropped, so "a,,b" gives "a" and "b".
            return new List<string>((str ?? string.Empty).Split(new char[] { splitChar }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// 获取集合中不重复元素的个数
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="list">数据集</param>
        /// <returns>返回集合中不重复元素的个数</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetDistinctItemCount<T>(ICollection<T> list)
        {
            // A null collection throws here, because GetDistinceItemList returns null and Count is
            // then read on it.
            return GetDistinceItemList(list).Count;
        }

        /// <summary>
        /// 获取返回集合中所有不重复的元素
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="list">数据集</param>
        /// <returns>返回集合中不重复的元素</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ICollection<T> GetDistinceItemList<T>(ICollection<T> list)
        {
            // Null input gives null rather than an empty list.
            if(list == null)
            {
                return null;
            }
            ICollection<T> result = new List<T>();
            // The first occurrence of each value is kept in its original order. The scan is
            // quadratic, since every item is checked against all items kept so far.
            foreach(T t in list)
            {
                if(!IsExists(result, t))
                {
                    result.Add(t);
                }
            }
            return result;
        }

        /// <summary>
        /// 判断集合中是否存在给定元素
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="list">数据集</param>
        /// <param name="item">给定元素</param>
        /// <returns>false/true</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsExists<T>(ICollection<T> list, T item)
        {
            bool result = false;
            foreach(T t in list)
            {
                // object.Equals treats two nulls as equal and uses the element's own Equals
                // override.
                if(object.Equals(t, item))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取新集合
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="table">数据表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="defalutValue">默认值</param>
        /// <returns>新集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ICollection<T> GetCollection<T>(DataTable table, string fieldName, T defalutValue)
        {
            IList<T> result = null;
            // A null table or a missing column gives null. A table with no rows gives an empty
            // list.
            if(table!=null && table.Columns.Contains(fieldName))
            {
                result = new List<T>();
                foreach(DataRow dr in table.Rows)
                {
                    // Each row adds exactly one item. ConvertType receives defalutValue, so the
                    // output always has one entry per row.
                    result.Add(ConvertUtil.Convert.ConvertType<T>(dr[fieldName], defalutValue));
                }
            }
            return result;
        }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ICollection<T> GetCollection<T>(List<object> listfrom,string fieldName,T defalutValue)
		{
			IList<T> result = null;
			// A null or empty source list gives null rather than an empty collection.
			if(listfrom!=null && listfrom.Count>0)
			{
				result=new List<T>();
				foreach(object o in listfrom)
				{
					// Properties are looked up per object, so the list may hold objects of
					// different types. A null element throws here.
					System.Reflection.PropertyInfo[] prop = o.GetType().GetProperties();
					foreach (System.Reflection.PropertyInfo p in prop)
					{
						// Names are compared exactly and case-sensitively. An object without a
						// matching property adds nothing, so the result can be shorter than the
						// source.
						if(fieldName==p.Name)
						{
							result.Add(ConvertUtil.Convert.ConvertType<T>(p.GetValue(o,null), defalutValue));
						}
					}

				}
			}
			return result;
		}

        /// <summary>
        /// 获取两个集合的交集集合
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="list1">IList 1</param>
        /// <param name="list2">IList 2</param>
        /// <returns>collection[T] 返回两个集合的交集集合</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ICollection<T> InterSectioin<T>(ICollection<T> list1, ICollection<T> list2)
        {
            List<T> result=new List<T>();
            // The order and duplicates of list1 are kept: [1,1,2] with [1] gives [1,1]. Contains
            // uses list2's own equality check.
            foreach(T t in list1)
            {
                if(list2.Contains(t))
                {
                    result.Add(t);
                }
            }
            return result;
        }

        /// <summary>
        /// 两个集合合并
        /// </summary>
        /// <typeparam name="T">类型T</typeparam>
        /// <param name="list_1">list_1</param>
        /// <param name="list_2">list_2</param>
        /// <returns>两个集合合并 </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ICollection<T> Merge<T>(ICollection<T> list_1, ICollection<T> list_2)
        {
            ICollection<T> list = new List<T>();
            // When both inputs are null, the empty list created above is what gets deduplicated,
            // so the result is empty rather than null.
            if(list_1 == null && list_2 != null)
            {
                list = list_2;
            }
            else if(list_1 != null && list_2 == null)
            {
                list = list_1;
            }
            else if(list_1 != null && list_2 != null)
            {
                // list_1's items are appended to a copy of list_2, so list_2's items
                // come first in the merged order.
                list = new List<T>(list_2);
                // Example: list_1 [3,1] and list_2 [1,2] combine into [1,2,3,1], and removing
                // duplicates leaves [1,2,3]. A single non-null input is also copied by
                // GetDistinceItemList, so the caller's collection is never returned as is.
                foreach(T t in list_1)
                {
                    list.Add(t);
                }
            }
            //去除重复值 
            return GetDistinceItemList(list);
        }
        #endregion
    }
}

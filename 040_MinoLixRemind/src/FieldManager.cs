/*
 * Reads the values of the listed column names from a single data row and returns them with
 * duplicates removed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MinoLix.Util.Collection;
using System.Linq;

namespace MinoLix.Remind
{
	/// <summary>
	/// 字段管理器
	/// </summary>
	class FieldManager
	{
		/// <summary>
		/// 得到充当提醒人字段中的员工列表
		/// </summary>
		/// <param name="fieldNameList">字段列表</param>
		/// <param name="dr">记录</param>
		/// <returns>充当提醒人字段中的员工列表</returns>
		public List<string> GetEmployeeList(List<string> fieldNameList,DataRow dr)
		{
			List<string> list = new List<string>();
			List<string> tempList = new List<string>();
			// A null row, a null list or an empty list gives an empty list, not null.
			if (dr == null || fieldNameList == null || fieldNameList.Count <= 0)
			{
				return list;
			}
			for (int i = 0; i < fieldNameList.Count; i++)
			{
				// Blank names and names missing from the row's table are skipped instead of
				// throwing. A DBNull value becomes an empty string.
				if (!string.IsNullOrEmpty(fieldNameList[i]) && dr.Table.Columns.Contains(fieldNameList[i]))
				{
					tempList.Add(dr[fieldNameList[i]].ToString());
				}
			}
			return CollectionUtil.GetDistinceItemList<string>(tempList).ToList();
		}
	}
}

/*
 * Builds a list of model objects from a DataTable, one per row in row order, each filled by its
 * own CopyFromDataRow. A null table gives an empty list, not null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DataModel.WorkFlow;

namespace MinoLix.DataModel.WorkFlow
{
    public static class DataTableExtension
    {
        /// <summary>
        /// 将DataTable转换
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> EMToDataModelList<T>(this DataTable dt) where T : EMDataModelBase
        {
            List<T> list = new List<T>();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Activator.CreateInstance<T> needs a public parameterless constructor on T
                    // and throws if there is none.
                    T t = Activator.CreateInstance<T>();
                    t.CopyFromDataRow(dr);
                    list.Add(t);
                }
            }
            return list;
        }
    }
}

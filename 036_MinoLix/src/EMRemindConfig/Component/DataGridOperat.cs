/*
 * Static helpers that set up a DataGrid. They switch columns between read-only and editable,
 * freeze leading columns, show, hide and reorder columns, and set column widths. They also build
 * columns by reflection over an item type's public properties and bind an ObservableCollection.
 * Apart from FixedDataGrid, the column helpers find columns by their Header text, which the
 * binding overloads set from the property name. The overloads that take a field list finish by
 * calling the private ordering routine, so display order follows the caller's list. Compare checks
 * two objects property by property through reflection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Resources;

namespace MinoLix.EMRemindConfig.Component
{
    /// <summary>
    /// Holds no state: every member is static and acts only on the grid or objects passed in.
    /// </summary>
    public class DataGridOperat
    {
        /// <summary>
        /// 将DataGrid的所有列设置为是否只读
        /// </summary>
        public static void EditDataGrid(DataGrid dgrd, bool bIsEdit)
        {
            // The flag is assigned straight to IsReadOnly, so passing true makes every column
            // read-only and false makes all of them editable.
            int Cols = dgrd.Columns.Count;
            for (int i = 0; i < Cols; i++)
            {
                dgrd.Columns[i].IsReadOnly = bIsEdit;
            }
        }

        /// <summary>
        /// 正常情况下，DataGrid不支持编辑数据，此方法可将特定列进行编辑指定的列
        /// </summary>
        /// <param name="FieldName">列名</param>
        public static void EditDataGrid(DataGrid dgrd, string FieldName, bool bIsEdit)
        {
            int Cols = dgrd.Columns.Count;
            for (int i = 0; i < Cols; i++)
            {
                // This is a substring test: the trimmed header only has to occur somewhere inside
                // FieldName, so one call can pass several names such as "姓名,日期". A header that is
                // only part of a listed name, such as "名", also matches, and an empty header
                // matches any FieldName.
                if (FieldName.IndexOf(dgrd.Columns[i].Header.ToString().Trim()) >= 0)
                {
                    dgrd.Columns[i].IsReadOnly = bIsEdit;
                }
            }
        }


        /// <summary>
        /// 固定DataGrid列视图
        /// </summary>
        /// <param name="index">从第几列开始</param>
        public static void FixedDataGrid(DataGrid dgrd, int index)
        {
            // FrozenColumnCount counts from the left in display order, so 2 keeps the first two
            // displayed columns fixed while the rest scroll, and 0 freezes none.
            dgrd.FrozenColumnCount = index;
        }

        /// <summary>
        /// 动态设置列的显示与顺序
        /// </summary>
        public static void VisibilityDataGrid(DataGrid dgrd, string[] FieldName, bool bIsEdit)
        {
            // With bIsEdit true the listed columns are shown and all others are collapsed. With
            // false the listed columns are hidden and the rest are shown. Headers are trimmed and
            // must equal a listed name exactly.
            foreach (DataGridColumn item in dgrd.Columns)
            {
                if (bIsEdit)
                {
                    item.Visibility = Visibility.Collapsed;
                }
                else
                {
                    item.Visibility = Visibility.Visible;
                }
                if (FieldName.Contains(item.Header.ToString().Trim()))
                {
                    if (bIsEdit)
                    {
                        item.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        item.Visibility = Visibility.Collapsed;
                    }
                }
                //根据传入的字段列表，处理列头布局
                for (int i = 0; i < FieldName.Length; i++)
                {
                    // Display position is the position among the listed names that have a column.
                    // This test uses the untrimmed header, unlike the trimmed visibility test above.
                    if (FieldName[i] == item.Header.ToString())
                    {
                        // For {"A","X","B"} where no column has the header "X", A gets 0 and B
                        // gets 1. Reordering happens in both show and hide modes.
                        item.DisplayIndex = FieldName.Take(i).Where(f => f != FieldName[i]).Distinct().Count(f => dgrd.Columns.Any(c => f == c.Header.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Sets a fixed pixel width on each column whose trimmed header exactly equals one of the
        /// names. Columns that don't match keep their width.
        /// </summary>
        public static void SetColumnWidth(DataGrid dgrd, string[] FieldName, int Width)
        {
            int Cols = dgrd.Columns.Count;
            for (int i = 0; i < Cols; i++)
            {
                if (FieldName.Contains(dgrd.Columns[i].Header.ToString().Trim()))
                {
                    dgrd.Columns[i].Width = new DataGridLength(Width);
                }
            }
        }

        /// <summary>
        /// 绑定指定列内容至DataGrid
        /// </summary>
        public static void ListBindingDataGrid<T>(ObservableCollection<T> list, System.Windows.Data.PagedCollectionView pcv, DataGrid Dg, string[] FiledNameList)
        {
            // Existing columns are dropped first, so repeated calls rebuild the grid instead of
            // appending to it.
            Dg.Columns.Clear();
            // GetProperties with no flags returns public properties only, so a listed name with no
            // such property adds no column.
            PropertyInfo[] Properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in Properties)
            {
                if (FiledNameList.Contains(property.Name.ToString().Trim()))
                {
                    // Only string, int, decimal, double, DateTime and bool get a column. A
                    // property of any other type, including nullable forms such as int?, is
                    // skipped even when it is listed.
                    if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                    {
                        DataGridTextColumn col = new DataGridTextColumn();
                        col.Header = property.Name;
                        col.Binding = new System.Windows.Data.Binding(property.Name);
                        Dg.Columns.Add(col);
                    }
                    else if (property.PropertyType.Equals(typeof(System.DateTime)))
                    {
                        DataGridTextColumn col = new DataGridTextColumn();
                        col.Header = property.Name;
                        col.Binding = new System.Windows.Data.Binding(property.Name);
                        // Dates show as year-month-day only, so the time part is not displayed.
                        col.Binding.StringFormat = "yyyy-MM-dd";
                        Dg.Columns.Add(col);
                    }
                    else if (property.PropertyType.Equals(typeof(bool)))
                    {
                        DataGridCheckBoxColumn col = new DataGridCheckBoxColumn();
                        col.Header = property.Name;
                        col.Binding = new System.Windows.Data.Binding(property.Name);
                        Dg.Columns.Add(col);
                    }
                }
            }
            Dg.ItemsSource = list;
            // Display order follows FiledNameList, not reflection order. A listed name that got no
            // column takes up no index.
            DataGridColumnSequence(Dg, FiledNameList);
        }

        /// <summary>
        /// 绑定全部列内容至DataGrid
        /// </summary>
        public static void ListBindingDataGrid<T>(ObservableCollection<T> list, System.Windows.Data.PagedCollectionView pcv, DataGrid Dg)
        {
            Dg.Columns.Clear();
            PropertyInfo[] Properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in Properties)
            {
                if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                {
                    DataGridTextColumn col = new DataGridTextColumn();
                    col.Header = property.Name;
                    // Only in this overload, and only for text-typed properties, the property 姓名
                    // gets the header 责任人姓名. Header-based helpers must then use that header to
                    // find the column.
                    if (property.Name == "姓名")
                        col.Header = "责任人姓名";
                    col.Binding = new System.Windows.Data.Binding(property.Name);
                    Dg.Columns.Add(col);
                }
                else if (property.PropertyType.Equals(typeof(System.DateTime)))
                {
                    DataGridTextColumn col = new DataGridTextColumn();
                    col.Header = property.Name;
                    col.Binding = new System.Windows.Data.Binding(property.Name);
                    col.Binding.StringFormat = "yyyy-MM-dd";
                    Dg.Columns.Add(col);
                }
                else if (property.PropertyType.Equals(typeof(bool)))
                {
                    DataGridCheckBoxColumn col = new DataGridCheckBoxColumn();
                    col.Header = property.Name;
                    col.Binding = new System.Windows.Data.Binding(property.Name);
                    Dg.Columns.Add(col);
                }
            }
            // A non-null PagedCollectionView is bound in place of the raw list, so the grid shows
            // the items through that view.
            if (pcv != null)
                Dg.ItemsSource = pcv;
            else
                Dg.ItemsSource = list;
        }

        /// <summary>
        /// 绑定指定列内容至DataGrid
        /// </summary>
        public static void ListBindingDataGrid<T>(ObservableCollection<T> list, DataGrid Dg, string[] FiledNameList)
        {
            Dg.Columns.Clear();
            PropertyInfo[] Properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in Properties)
            {
                // The list is scanned once for every property, so a name listed twice adds two
                // columns for the same property.
                for (int i = 0; i < FiledNameList.Length; i++)
                {
                    if (FiledNameList[i] == property.Name.ToString().Trim())
                    {
                        if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                        {
                            DataGridTextColumn col = new DataGridTextColumn();
                            col.Header = property.Name;
                            col.Binding = new System.Windows.Data.Binding(property.Name);
                            Dg.Columns.Add(col);
                        }
                        else if (property.PropertyType.Equals(typeof(System.DateTime)))
                        {
                            DataGridTextColumn col = new DataGridTextColumn();
                            col.Header = property.Name;
                            col.Binding = new System.Windows.Data.Binding(property.Name);
                            col.Binding.StringFormat = "yyyy-MM-dd";
                            Dg.Columns.Add(col);
                        }
                        else if (property.PropertyType.Equals(typeof(bool)))
                        {
                            DataGridCheckBoxColumn col = new DataGridCheckBoxColumn();
                            col.Header = property.Name;
                            col.Binding = new System.Windows.Data.Binding(property.Name);
                            Dg.Columns.Add(col);
                        }
                    }
                }
            }
            Dg.ItemsSource = list;
            // Runs after the columns are built, because the ordering counts only names that
            // already have a column.
            DataGridColumnSequence(Dg, FiledNameList);
        }


        /// <summary>
        /// 比较两个对象的值 返回结果如果参数相同为true,如果不同为false
        /// </summary>
        public static bool Compare<T>(object obj1, object obj2)
        {
            // Both null counts as equal and exactly one null as unequal. These checks come first
            // because GetType below is called on both objects.
            bool isEql = true;
            if (obj1 == null && null == obj2) { return true; }
            if (obj1 == null && null != obj2) { return false; }
            if (obj1 != null && null == obj2) { return false; }
            // Objects that Equals reports as equal return true without any property being read.
            if (obj1.GetType() == obj2.GetType() && !obj1.Equals(obj2))//两个对象类型相同,并比较值
            {
                // Properties come from T, not from the runtime type, so only the public properties
                // visible on T are compared.
                PropertyInfo[] Properties = typeof(T).GetProperties();
                for (int i = 0; i < Properties.Length; i++)
                {
                    // A null property value is replaced by "", so null and an empty string count
                    // as equal. For example, Name null on one object and "" on the other does not
                    // end the comparison.
                    object X = Properties[i].GetValue(obj1, null) == null ? "" : Properties[i].GetValue(obj1, null);//获取某属性的值
                    object Y = Properties[i].GetValue(obj2, null) == null ? "" : Properties[i].GetValue(obj2, null);
                    // The first property that differs returns false at once, and later properties
                    // are not read.
                    if (!X.Equals(Y))
                    {
                        return false;
                    }
                }
            }
            return isEql;
        }


        #region 私有函数

        /// <summary>
        /// Sets each column's DisplayIndex to the position of its header among the names in
        /// FieldName that have a column. Unlisted columns keep the positions the grid gives them.
        /// </summary>
        private static void DataGridColumnSequence(DataGrid Dg, string[] FieldName)
        {
            foreach (DataGridColumn item in Dg.Columns)
            {
                //根据传入的字段列表，处理列头布局
                for (int i = 0; i < FieldName.Length; i++)
                {
                    if (FieldName[i] == item.Header.ToString())
                    {
                        // When a name repeats, the last occurrence sets the index. For
                        // {"A","X","B","A"} with no "X" column, A is first given 0. At i=3 it
                        // counts the distinct names before it that are not A, which are X and B;
                        // only B has a column, so A gets 1, the same index as B.
                        item.DisplayIndex = FieldName.Take(i).Where(f => f != FieldName[i]).Distinct().Count(f => Dg.Columns.Any(c => f == c.Header.ToString()));
                    }
                }
            }
        }

        #endregion
    }
}

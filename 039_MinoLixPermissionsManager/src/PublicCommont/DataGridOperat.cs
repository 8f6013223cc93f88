/*
 * Configures Silverlight DataGrid columns by reflection over a row type T, and reads, compares and
 * writes that type's property values. The binding overloads create one column per supported public
 * property, using the property name as both header and binding path. The other grid methods find
 * columns by comparing header text with the names they are given, so they line up with grids built
 * by those overloads. The class holds no state, so one instance can serve any grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace MinoLix.PermissionsManager.PublicCommont
{
    public class DataGridOperat
    {
        /// <summary>
        /// Applies bIsEdit directly to IsReadOnly on every column, so passing true locks all
        /// columns and false makes them all editable.
        /// </summary>
        public void EditDataGrid(DataGrid dgrd, bool bIsEdit)
        {
            int i = dgrd.Columns.Count;
            for (int j = 0; j < i; j++)
            {
                dgrd.Columns[j].IsReadOnly = bIsEdit;
            }
        }

        public void EditDataGrid(DataGrid dgrd, string FieldName, bool bIsEdit)
        {
            int i = dgrd.Columns.Count;
            for (int j = 0; j < i; j++)
            {
                // The match is a substring search of the trimmed header inside FieldName, so
                // FieldName "Name,Age" affects headers "Name" and "Age" and also a header "Na". A
                // header that trims to "" always matches, because IndexOf("") returns 0. Every
                // column needs a non-null Header, or ToString throws.
                if (FieldName.IndexOf((dgrd.Columns[j].Header).ToString().Trim()) >= 0)
                {
                    dgrd.Columns[j].IsReadOnly = bIsEdit;
                }
            }
        }

        public void FixedDataGrid(DataGrid dgrd, int index)
        {
            // Keeps the first index columns in place during horizontal scrolling; 0 freezes none.
            dgrd.FrozenColumnCount = index;
        }

        /// <summary>
        /// With bIsEdit true, only the listed columns end up visible; with false, all but the
        /// listed ones do. For example, with columns A, B and C and FieldName {B}, true leaves only
        /// B shown, and false leaves A and C.
        /// </summary>
        public void VisibilityDataGrid(DataGrid dgrd, string[] FieldName, bool bIsEdit)
        {
            int i = dgrd.Columns.Count;
            for (int j = 0; j < i; j++)
            {
                if (bIsEdit)
                {
                    dgrd.Columns[j].Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    dgrd.Columns[j].Visibility = System.Windows.Visibility.Visible;
                }
                // Enumerable.Contains on the array needs an exact, case-sensitive match with the
                // trimmed header, unlike the substring test in EditDataGrid.
                if (FieldName.Contains((dgrd.Columns[j].Header).ToString().Trim()))
                {
                    if (bIsEdit)
                    {
                        dgrd.Columns[j].Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                        dgrd.Columns[j].Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public void SetColumnWidth(DataGrid dgrd, string[] FieldName, int Width)
        {
            int i = dgrd.Columns.Count;
            for (int j = 0; j < i; j++)
            {
                if (FieldName.Contains((dgrd.Columns[j].Header).ToString().Trim()))
                {
                    // The int becomes a fixed pixel width, which replaces any auto or star sizing
                    // on the matched columns.
                    dgrd.Columns[j].Width = new DataGridLength(Width);
                }
            }
        }
        /// <summary>
        /// Adds a column only for properties whose names appear in FiledNameList. Columns follow
        /// the order in which reflection returns the properties, not the order of the list. The
        /// grid binds to pcv, so paging, sorting and grouping come from that view.
        /// </summary>
        public void ListBindingDataGrid<T>(ObservableCollection<T> list, PagedCollectionView pcv, DataGrid Dg, string[] FiledNameList)
        {
            // Clearing first means a repeated call rebuilds the columns instead of adding
            // duplicates.
            Dg.Columns.Clear();
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (FiledNameList.Contains((property.Name).ToString().Trim()))
                {
                    object[] MyDisplayAttributes = typeof(T).GetProperty(property.Name).GetCustomAttributes(typeof(DisplayAttribute), true);
                    // The type test is exact, so nullable types such as int? or DateTime?, enums
                    // and other types get no column.
                    if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                    {
                        DataGridTextColumn temp = new DataGridTextColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        Dg.Columns.Add(temp);
                    }
                    else if (property.PropertyType.Equals(typeof(DateTime)))
                    {
                        DataGridTextColumn temp = new DataGridTextColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        // Only the displayed text is formatted: the time part is hidden and the
                        // bound value keeps it.
                        temp.Binding.StringFormat = "yyyy-MM-dd";
                        Dg.Columns.Add(temp);
                    }
                    else if (property.PropertyType.Equals(typeof(bool)))
                    {
                        DataGridCheckBoxColumn temp = new DataGridCheckBoxColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        Dg.Columns.Add(temp);
                    }
                }
            }
            // The view becomes DataContext as well as ItemsSource, so bindings inside the grid
            // resolve against the paged view.
            Dg.DataContext = pcv;
            Dg.ItemsSource = pcv;
        }

        /// <summary>
        /// Builds columns for every supported property of T, with the same type rules as the
        /// filtered overload.
        /// </summary>
        public void ListBindingDataGrid<T>(ObservableCollection<T> list, PagedCollectionView pcv, DataGrid Dg)
        {
            Dg.Columns.Clear();
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                object[] MyDisplayAttributes = typeof(T).GetProperty(property.Name).GetCustomAttributes(typeof(DisplayAttribute), true);
                if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                {
                    DataGridTextColumn temp = new DataGridTextColumn();
                    temp.Header = property.Name;
                    temp.Binding = new Binding(property.Name);
                    Dg.Columns.Add(temp);
                }
                else if (property.PropertyType.Equals(typeof(DateTime)))
                {
                    DataGridTextColumn temp = new DataGridTextColumn();
                    temp.Header = property.Name;
                    temp.Binding = new Binding(property.Name);
                    temp.Binding.StringFormat = "yyyy-MM-dd";
                    Dg.Columns.Add(temp);
                }
                else if (property.PropertyType.Equals(typeof(bool)))
                {
                    DataGridCheckBoxColumn temp = new DataGridCheckBoxColumn();
                    temp.Header = property.Name;
                    temp.Binding = new Binding(property.Name);
                    Dg.Columns.Add(temp);
                }
            }

            // A non-null view takes precedence, so list is bound only when pcv is null.
            if (null != pcv)
            {
                Dg.ItemsSource = pcv;
            }
            else
            {
                Dg.ItemsSource = list;
            }
        }

        //动态的为数据表添加列并绑定数据字段
        public void ListBindingDataGrid<T>(ObservableCollection<T> list, DataGrid Dg, string[] FiledNameList)
        {
            // Same column rules as the overloads above, but it binds straight to the collection,
            // so additions and removals in the ObservableCollection show up in the grid.
            Dg.Columns.Clear();
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (FiledNameList.Contains((property.Name).ToString().Trim()))
                {
                    object[] MyDisplayAttributes = typeof(T).GetProperty(property.Name).GetCustomAttributes(typeof(DisplayAttribute), true);
                    if (property.PropertyType.Equals(typeof(string)) || property.PropertyType.Equals(typeof(int)) || property.PropertyType.Equals(typeof(decimal)) || property.PropertyType.Equals(typeof(double)))
                    {
                        DataGridTextColumn temp = new DataGridTextColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        Dg.Columns.Add(temp);
                    }
                    else if (property.PropertyType.Equals(typeof(DateTime)))
                    {
                        DataGridTextColumn temp = new DataGridTextColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        temp.Binding.StringFormat = "yyyy-MM-dd";
                        Dg.Columns.Add(temp);
                    }
                    else if (property.PropertyType.Equals(typeof(bool)))
                    {
                        DataGridCheckBoxColumn temp = new DataGridCheckBoxColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        Dg.Columns.Add(temp);
                    }
                }
            }
            Dg.ItemsSource = list;
        }

        /// <summary>
        /// Adds check box columns to a grid that already has columns. First it drops columns whose
        /// header equals the name of a bool property, then it adds a check box column for each bool
        /// property at the end, then it reorders columns by FieldName.
        /// </summary>
        public void ListBindingDataGridNoField<T>(ObservableCollection<T> list, DataGrid Dg, string[] FieldName)
        {
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (property.PropertyType.Equals(typeof(bool)))
                {
                    int count = Dg.Columns.Count;
                    for (int j = 0; j < count; j++)
                    {
                        if (Dg.Columns[j].Header.ToString() == property.Name)
                        {
                            Dg.Columns.Remove(Dg.Columns[j]);
                            // Lowering count keeps the loop bound equal to the shrinking column
                            // count, so Columns[j] stays in range.
                            count--;
                        }
                    }
                }
            }


            foreach (PropertyInfo property in pi)
            {
                if (property.PropertyType.Equals(typeof(bool)))
                {
                    // The bool property with this literal name gets no column, even though the
                    // removal pass above may have taken its column out.
                    if (property.Name != ("全选"))
                    {
                        DataGridCheckBoxColumn temp = new DataGridCheckBoxColumn();
                        temp.Header = property.Name;
                        temp.Binding = new Binding(property.Name);
                        Dg.Columns.Add(temp);
                    }
                }
            }
            // Reordering runs after the check box columns are added, so it can also reposition
            // them.
            DataGridColumnSequence(Dg, FieldName);
        }

        /// <summary>
        /// Returns the public property names of T in reflection order, one entry per property. The
        /// array can be passed as the name list of the filtered binding overloads to show every
        /// property.
        /// </summary>
        public string[] FieldName<T>()
        {
            PropertyInfo[] pi = typeof(T).GetProperties();
            string[] strPI = new string[pi.Count()];
            int count = 0;
            foreach (PropertyInfo property in pi)
            {
                strPI[count] = property.Name;
                count++;
            }
            return strPI;
        }

        //比较两个对象值是否相等
        public bool Compare<T>(object obj1, object obj2)
        {
            // If both objects are null, the method returns true. If only one is null, it returns
            // false. If obj1.Equals(obj2) is true, it returns true without reading any property.
            bool IsResult = true;
            if (null == obj1 && null != obj2)
            {
                return false;
            }
            else if (null != obj1 && null == obj2)
            {
                return false;
            }
            else
            {
                if (null != obj1 && obj1.GetType() == obj2.GetType() && !obj1.Equals(obj2))
                {
                    PropertyInfo[] pi = typeof(T).GetProperties();
                    for (int i = 0; i < pi.Length; i++)
                    {
                        // A null property value is replaced by "", so null and "" count as equal.
                        // For example, Name null against Name "" passes, and Name "A" against "B"
                        // returns false at once. Boxed value types compare by value, so 5 equals
                        // 5.
                        object value1 = (pi[i].GetValue(obj1, null) == null ? "" : pi[i].GetValue(obj1, null));
                        object value2 = (pi[i].GetValue(obj2, null) == null ? "" : pi[i].GetValue(obj2, null));
                        if (!value1.Equals(value2))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Sets every bool property of T on obj1 to bFlag. A null obj1 is ignored, and obj1 must be
        /// a T or SetValue throws.
        /// </summary>
        public void SetBoolValues<T>(object obj1, bool bFlag)
        {
            if (null == obj1) return;
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (property.PropertyType.Equals(typeof(bool)))
                {
                    property.SetValue(obj1, bFlag, null);
                }
            }
        }

        /// <summary>
        /// Sets only the property named Field. If no property matches, nothing happens. A match
        /// that is not a bool property makes SetValue throw.
        /// </summary>
        public void SetBoolValues<T>(object obj1, string Field, bool bFlag)
        {
            if (null == obj1) return;
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (property.Name == Field)
                {
                    property.SetValue(obj1, bFlag, null);
                }
            }
        }

        /// <summary>
        /// Sets the property named Field to the given string. A match that is not a string property
        /// makes SetValue throw, and an unknown name changes nothing.
        /// </summary>
        public void SetStringValues<T>(object obj1, string Field, string bFlag)
        {
            if (null == obj1) return;
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                if (property.Name == Field)
                {
                    property.SetValue(obj1, bFlag, null);
                }
            }
        }

        /// <summary>
        /// Copies every public property of T from obj2 into obj1. The copy is shallow, so
        /// reference-type values end up shared. A property without a setter makes SetValue throw.
        /// </summary>
        public void SetValues<T>(object obj1, object obj2)
        {
            if (null == obj1 || null == obj2) return;
            PropertyInfo[] pi = typeof(T).GetProperties();
            foreach (PropertyInfo property in pi)
            {
                property.SetValue(obj1, property.GetValue(obj2, null), null);
            }
        }

        //根据自定义列名进行列排序
        private void DataGridColumnSequence(DataGrid Dg, string[] FieldName)
        {
            foreach (DataGridColumn dgc in Dg.Columns)
            {
                for (int i = 0; i < FieldName.Length - 1; i++)
                {
                    if (FieldName[i] == dgc.Header.ToString())
                    {
                        // A match at index i places the column at DisplayIndex i + 4. For example,
                        // "Name" at FieldName[1] goes to position 5. The grid must have more
                        // columns than the resulting index, or setting DisplayIndex throws.
                        dgc.DisplayIndex = i + 4;
                    }
                }
            }
        }
    }
}

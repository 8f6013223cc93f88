/*
 * Builds the service token from the application's UserCode resource and offers DataGrid helpers.
 * One toggles every column's read-only state. The other creates text columns from a type's
 * properties, binds the list and hides leading columns.
 */
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Data;
using System.Reflection;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;

namespace MinoLix.PermissionsManager.PublicCommont
{
    public class CommontPublic
    {
        public ObservableCollection<Token> piToken
        {
            get { return CustomerInitialization(); }
        }

        ObservableCollection<Token> m_piToken = new ObservableCollection<Token>();
        Token MyToken = new Token();

        private ObservableCollection<Token> CustomerInitialization()
        {
            // UserID is re-read from the resource on each access, so the next read picks up a
            // changed UserCode; the same token is appended again each time.
            MyToken.UserID = App.Current.Resources["UserCode"].ToString();
            m_piToken.Add(MyToken);
            return m_piToken;
        }

        #region GridView的绑定(可用于修改后状态的显示)
        /// <summary>
        /// DataGrid的可编辑与不可编辑状态
        /// </summary>
        /// <param name="dgrd">DataGrid</param>
        /// <param name="bIsEdit">bool为true是不可编辑状态，bool为false可编辑</param>
        public void EditDataGrid(DataGrid dgrd, bool bIsEdit)
        {
            // The column count is taken once into i before the loop; j walks columns 0 to i-1.
            for (int i = dgrd.Columns.Count, j = 0; j < i; j++)
            {
                dgrd.Columns[j].IsReadOnly = bIsEdit;
            }
        }
        #endregion

        #region 绑定数据源
        /// <summary>
        /// 将得到的集合List里面的所有内容显示在DataGrid中（此方法只用于添加记录时用到的，修改时不适用，集合传值是传的地址）
        /// </summary>
        /// <typeparam name="T">集合中的成员Type</typeparam>
        /// <param name="list">数据集合</param>
        /// <param name="HeaderIndex">要隐藏的前几列的列数</param>
        /// <param name="Dg">DataGrid</param>
        public void ListBindingDataGrid<T>(ObservableCollection<T> list, DataGrid Dg, int HeaderIndex)
        {
            PropertyInfo[] pro = typeof(T).GetProperties();
            foreach (PropertyInfo p in pro)
            {
                // Every public property of T must carry DisplayAttribute, otherwise propertys is
                // empty and indexing [0] throws.
                object[] propertys = typeof(T).GetProperty(p.Name).GetCustomAttributes(typeof(DisplayAttribute), true);
                DisplayAttribute da = (DisplayAttribute)propertys[0];
                DataGridTextColumn dTextcoumn = new DataGridTextColumn();
                dTextcoumn.Header = da.Name;
                // The binding path is the property name, so column order follows GetProperties
                // order.
                dTextcoumn.Binding = new Binding(p.Name);
                // Columns are appended after any existing ones, so a second call adds a second
                // full set.
                Dg.Columns.Add(dTextcoumn);
            }
            Dg.ItemsSource = list;
            // Hides the grid's first HeaderIndex columns, counting any that existed before; e.g. 2
            // collapses columns 0 and 1, and a value above the column count throws.
            for (int i = 0; i < HeaderIndex; i++)
            {
                Dg.Columns[i].Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion
    }
}

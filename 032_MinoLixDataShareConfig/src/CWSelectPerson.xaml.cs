/*
 * Lets the user pick people belonging to one post. The constructor takes the post ID, any users
 * already chosen in _ds and the comma-separated ID list personsid, then asks the service for the
 * post's users. When they arrive, listed IDs go to dtselect and the rest to dtAll, or all of them
 * go to dtAll if the list is empty. The move buttons and grid binding work as in
 * CWSelectDepPerson, and both OK and Cancel leave the joined IDs and names in the public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.DataShareConfig.DataShareConfigService;
using MinoLix.SLControlLib;
using C1.Silverlight.Data;

namespace MinoLix.DataShareConfig
{
    public partial class CWSelectPerson : ChildWindow
    {
        public CWSelectPerson(string PostId, DataSet _ds, string personsid)                          
        {
            InitializeComponent();
            dtAll = UserTableStruct();
            dtselect = UserTableStruct();
            if (_ds != null && _ds.Tables.Count > 0)
            {
                // dtselect becomes the caller's first table itself, so moves and the service step
                // change that table.
                dtselect = _ds.Tables[0];
            }
            allowperson = personsid;

            QueryData(PostId);
        }

        DataSet dsPostUserAll = new DataSet();
        DataTable dtAll = new DataTable();
        DataTable dtselect = new DataTable();
        /// <summary>
        /// Comma-separated user IDs from personsid; checked only when the service reply arrives.
        /// </summary>
        string allowperson = string.Empty;

        public string selectedUserId;         //选中用户编号
        public string selectedUserName;       //选中用户名称

        private void QueryData(string PostId)
        {
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetPostUserInfoCompleted += new EventHandler<GetPostUserInfoCompletedEventArgs>(
                (s, e) =>
                {
                    // On an error or an empty reply the handler returns before BindingDataGrid, so
                    // neither grid is bound.
                    if (e.Error != null || e.Result == null || string.IsNullOrEmpty(e.Result)) return;
                    dsPostUserAll.ReadXmlFromString(e.Result);              //将字符串转成DataSet
                    if (dsPostUserAll != null && dsPostUserAll.Tables.Count > 0)
                    {
                        if (allowperson != string.Empty)
                        {
                            // E.g. "u1,u3" against post rows u1, u2 and u3 puts u1 and u3 in
                            // dtselect and u2 in dtAll; matching is exact, so "u1, u3" would not
                            // match u3.
                            string[] perid = allowperson.Split(',');
                            foreach (DataRow row in dsPostUserAll.Tables[0].Rows)
                            {
                                if (perid.Contains(row["用户编号"].ToString()))
                                    dtselect.Rows.Add(row.ItemArray);
                                else
                                    dtAll.Rows.Add(row.ItemArray);
                            }
                        }
                        else
                        {
                            // Without an ID list, dtAll is the service table itself.
                            dtAll = dsPostUserAll.Tables[0];
                        }
                    }

                    BindingDataGrid();
                });
            client.GetPostUserInfoAsync(PostId);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            selectedUserId = SelectALLId();
            selectedUserName = SelectALLName();
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel also fills both strings, so the caller sees the current selection even when
            // DialogResult is false.
            selectedUserId = SelectALLId();
            selectedUserName = SelectALLName();
            this.DialogResult = false;
        }

        #region 获取编号和名称
        /// <summary>
        /// 获取编号
        /// </summary>
        private string SelectALLId()
        {
            // Joins IDs with commas and trims the trailing one, e.g. rows u1 and u2 give "u1,u2";
            // no rows give an empty string.
            string str = string.Empty;
            foreach (DataRow row in dtselect.Rows)
                str += row["用户编号"].ToString() + ",";
            if (!string.IsNullOrEmpty(str))
                str = str.Substring(0, str.Length - 1);

            return str;
        }

        /// <summary>
        /// 获取用户名称
        /// </summary>
        private string SelectALLName()
        {
            string str = string.Empty;
            foreach (DataRow row in dtselect.Rows)
                str += row["用户名称"].ToString() + ",";
            if (!string.IsNullOrEmpty(str))
                str = str.Substring(0, str.Length - 1);
            return str;
        }
        #endregion

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Rows are appended to dtselect by value, then dtAll is emptied.
            foreach (DataRow row in dtAll.Rows)
                dtselect.Rows.Add(row.ItemArray);
            dtAll.Rows.Clear();
            BindingDataGrid();
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            object all = dgrdAll.SelectedItem;
            foreach (DataRow row in dtAll.Rows)
            {

                // GetData(0) reads the first column, the user ID, of the grid's selected
                // DataRowView; the break after Remove stops the foreach over the changed rows.
                if (row["用户编号"] == (all as DataRowView).GetData(0))
                {
                    dtAll.Rows.Remove(row);
                    dtselect.Rows.Add(row.ItemArray);
                    BindingDataGrid();
                    break;
                }
            }
        }

        private void btnReturn_Click(object sender, RoutedEventArgs e)
        {
            object all = dgrdSelect.SelectedItem;
            foreach (DataRow row in dtselect.Rows)
            {

                // Mirror of btnSelect_Click: the row leaves dtselect and its values are appended
                // to dtAll.
                if (row["用户编号"] == (all as DataRowView).GetData(0))
                {
                    dtselect.Rows.Remove(row);
                    dtAll.Rows.Add(row.ItemArray);
                    BindingDataGrid();
                    break;
                }
            }
        }

        private void btnReturnAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (DataRow row in dtselect.Rows)
                dtAll.Rows.Add(row.ItemArray);
            dtselect.Rows.Clear();
            BindingDataGrid();
        }

        #region 绑定数据网格
        /// <summary>
        /// 绑定数据网格
        /// </summary>
        private void BindingDataGrid()
        {
            // Both grids are rebound from the current tables and get their first row selected when
            // not empty, so single moves have a target.
            dgrdAll.ItemsSource = null;
            dgrdSelect.ItemsSource = null;
            dgrdAll.ItemsSource = dtAll.DefaultView;
            if (dtAll.Rows.Count > 0)
                dgrdAll.SelectedIndex = 0;
            dgrdSelect.ItemsSource = dtselect.DefaultView;
            if (dtselect.Rows.Count > 0)
                dgrdSelect.SelectedIndex = 0;
        }
        #endregion

        #region 定义结构
        /// <summary>
        /// 人员信息列结构
        /// </summary>
        private DataTable UserTableStruct()
        {
            DataTable dtS = new DataTable();
            dtS.Columns.Add("用户编号");
            dtS.Columns.Add("用户名称");
            return dtS;
        }
        #endregion
    }
}

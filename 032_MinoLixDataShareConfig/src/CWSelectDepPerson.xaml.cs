/*
 * Lets the user pick people department by department. The constructor requests department rows
 * from the service, and when they arrive AddDepartmentTreeNode builds the tree recursively from
 * parent IDs. Choosing a tree node requests that department's users into dtAll. Four buttons move
 * rows between dtAll and dtselect by value and rebind both grids each time. OK joins the chosen
 * IDs and names into comma-separated strings and copies dtselect into DsSelect, which the caller
 * reads after the dialog closes.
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
    public partial class CWSelectDepPerson : ChildWindow
    {
        /// <summary>
        /// Both tables get the two-column user shape first, so the grids and row copies work when
        /// the caller passes null or an empty DataSet; a given table becomes dtselect itself, so
        /// moves change the caller's table.
        /// </summary>
        public CWSelectDepPerson(DataSet _dsUser)                          
        {
            InitializeComponent();
            dtAll = UserTableStruct();
            dtselect = UserTableStruct();
            if (_dsUser != null && _dsUser.Tables.Count > 0)
            {
                dtselect = _dsUser.Tables[0];
            }

            QueryPostData();
        }

        /// <summary>
        /// Department rows from the service; AddDepartmentTreeNode filters this table on every
        /// recursive call.
        /// </summary>
        private DataSet dsPost = new DataSet();
        /// <summary>
        /// Filled only on OK, which replaces its table with a copy of dtselect.
        /// </summary>
        public DataSet DsSelect = new DataSet();


        /// <summary>
        /// Left grid: users of the department last chosen in the tree, rebuilt on each department
        /// query.
        /// </summary>
        DataTable dtAll = new DataTable();
        DataTable dtselect = new DataTable();

        /// <summary>
        /// Both strings stay empty unless OK is pressed.
        /// </summary>
        public string selectedUserId = string.Empty;         //选中用户编号
        public string selectedUserName = string.Empty;       //选中用户名称

        private string UserID = string.Empty;

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            selectedUserId = SelectALLId();
            selectedUserName = SelectALLName();
            // A copy of dtselect is added, so the caller's DataSet keeps its own table.
            DsSelect.Tables.Clear();
            DsSelect.Tables.Add(dtselect.Copy());
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        #region 查询部门编号
        /// <summary>
        /// 查询部门编号
        /// </summary>
        private void QueryPostData()
        {
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetDepInfoCompleted += new EventHandler<GetDepInfoCompletedEventArgs>(
                (s1, e1) =>
                {
                    // A service error or a null result leaves the tree empty.
                    if (e1.Error != null || e1.Result == null) return;
                    dsPost.ReadXmlFromString(e1.Result);      //将字符串转成DataSet
                    if (dsPost != null && dsPost.Tables.Count > 0 && dsPost.Tables[0].Rows.Count > 0)
                    {
                        // Top-level departments are the rows whose 上级部门编号 is "-1"; e.g. a row with
                        // parent "-1" and ID "10" becomes a root, and rows with parent "10" are
                        // added under it.
                        AddDepartmentTreeNode("-1", null);
                    }
                });
            client.GetDepInfoAsync("");
        }
        #endregion

        #region 获取编号和名称
        /// <summary>
        /// 获取用户编号
        /// </summary>
        private string SelectALLId()
        {
            // Builds "u1,u2" from rows u1 and u2: each ID gets a trailing comma and the last one
            // is cut off; no rows give an empty string.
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
            // Each row is appended to dtselect by its values, then dtAll is emptied and both grids
            // are rebound.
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

                // SelectedItem is the grid's DataRowView, and GetData(0) reads its first column,
                // the user ID, to find the matching row.
                if (row["用户编号"] == (all as DataRowView).GetData(0))
                {
                    // The row is removed while the foreach is running, so the break right after is
                    // needed to stop enumerating the changed collection.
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

                // Same move as btnSelect_Click in the other direction, with the same break after
                // removing the row.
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
            // Clearing both sources first makes each grid drop its old view before taking the
            // current one; the first row is then selected so the single-move buttons have a row to
            // act on.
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

        #region 添加树型节点

        /// <summary>
        /// 添加树型节点
        /// </summary>
        /// <param name="ParentID">父编号</param>
        private void AddDepartmentTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // ParentID is placed inside single quotes in the filter, so rows are matched on
                // 上级部门编号 as text.
                DataRow[] dr = dsPost.Tables[0].Select("上级部门编号='" + ParentID + "'");
                if (dr.Count() > 0)
                {
                    foreach (DataRow row in dr)
                    {
                        TreeViewItem item = new TreeViewItem();
                        item.IsExpanded = true;
                        item.Header = row["部门名称"].ToString();
                        item.DataContext = row["部门编号"];
                        // Only top-level nodes go straight into the tree and are marked selected;
                        // deeper nodes go under their parent item.
                        if (treeViewItem == null)
                        {
                            item.IsSelected = true;
                            this.tevDepartment.Items.Add(item);

                        }
                        else
                            treeViewItem.Items.Add(item);
                        AddDepartmentTreeNode(row["部门编号"].ToString(), item);        //添加子节点
                    }
                }
            }
            catch (Exception ex)
            {
                // Each recursive call has its own catch, so an error in one branch is shown and
                // the caller's loop still adds the remaining siblings.
                Message.InfoMessage(ex.Message);
            }
        }
        #endregion

        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item = tevDepartment.SelectedItem as TreeViewItem;     //选中的部门节点
            // DataContext holds the 部门编号 set in AddDepartmentTreeNode, so that ID is what the user
            // query receives.
            this.QueryUserForDep(item.DataContext.ToString());            //查询选中部门下的用户
        }

        private void QueryUserForDep(string DepID)
        {
            DataShareConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetUserByDepCompleted += new EventHandler<GetUserByDepCompletedEventArgs>(
                (s1, e1) =>
                {
                    // The grid and dtAll are cleared before the checks, so an empty department
                    // shows nothing.
                    dgrdAll.ItemsSource = null;
                    dtAll = UserTableStruct();
                    // An empty or null result returns here, leaving dtAll as an empty two-column
                    // table.
                    if (e1.Result == null || string.IsNullOrEmpty(e1.Result)) return;
                    DataSet dsSelect = new DataSet();
                    dsSelect.ReadXmlFromString(e1.Result);      //将字符串转成DataSet
                    if (dsSelect != null && dsSelect.Tables.Count > 0 && dsSelect.Tables[0].Rows.Count > 0)
                    {
                        // dtAll becomes the service's table itself, with whatever columns it
                        // carries; the right grid is rebound too.
                        dtAll = dsSelect.Tables[0];
                        BindingDataGrid();
                    }
                });
            client.GetUserByDepAsync(DepID);
        }

        #region 定义结构
        /// <summary>
        /// 人员信息列结构
        /// </summary>
        private DataTable UserTableStruct()
        {
            // Gives a table with just the 用户编号 and 用户名称 columns, which SelectALLId and
            // SelectALLName read.
            DataTable dtS = new DataTable();
            dtS.Columns.Add("用户编号");
            dtS.Columns.Add("用户名称");
            return dtS;
        }
        #endregion
    }
}

/*
 * Runs a child window for picking employees. It loads a department tree and an employee list from
 * the service, and lets the user move rows from the full list into a selected list. On OK it joins
 * the chosen IDs and names into comma-separated strings, which the caller reads once DialogResult
 * is true. Each QueryAllUser callback replaces dtAllEmp, but dtSelectEmp is built only by the
 * first successful result, seeded with any rows the constructor preselected. The move buttons then
 * change dtSelectEmp and rebind both grids through BindingDataGrid, so they expect a query to have
 * completed first. In single-select mode the bulk buttons are hidden and each pick replaces the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using C1.Silverlight.Data;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;

namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWUserAddPL : ChildWindow
    {
        /// <summary>
        /// Comma-joined outputs filled by OKButton_Click, for example "A1,A2" with the matching
        /// names in the same order in strReturnName.
        /// </summary>
        public string strReturnID = string.Empty;
        public string strReturnName = string.Empty;
        /// <summary>
        /// Latest query result, replaced on every completed QueryAllUser and shown in the left
        /// grid.
        /// </summary>
        private DataTable dtAllEmp;
        /// <summary>
        /// Selected rows; created once and kept across later queries, so picks survive changes of
        /// department or search text.
        /// </summary>
        private DataTable dtSelectEmp;
        /// <summary>
        /// Department rows read by QueryDepartment and walked recursively by AddTreeNode.
        /// </summary>
        private DataSet dsPost = new DataSet();
        //多选，则为true；单选，为false;
        private bool mulselectflag = true;
        /// <summary>
        /// Preselected rows built by the two-argument constructor with the three columns from
        /// CreateDataTable.
        /// </summary>
        private DataTable usertable;

        public CWUserAddPL()
        {
            // Starts an unfiltered employee query at once; the department tree is loaded later, in
            // ChildWindow_Loaded.
            InitializeComponent();
            QueryAllUser("");
        }
        //flag:true,多选；false,单选
        public CWUserAddPL(string id, string name, bool flag = true)
        {
            // No employee query starts here, so the left grid stays empty until a department is
            // selected or a query button is clicked.
            mulselectflag = flag;
            InitializeComponent();
            if (!mulselectflag)
            {
                this.btnSelectAll.Visibility = System.Windows.Visibility.Collapsed;
                this.btnDeleteAll.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Both lists are split on commas and paired by index, so "A1,A2" with "Li,Wang" gives
            // two rows; unequal counts, such as "A1,A2" with "Li", return early, leaving nothing
            // preselected.
            if (id != string.Empty && name != string.Empty)
            {
                string[] ids = id.Split(',');
                string[] names = name.Split(',');
                if (ids.Length != names.Length)
                    return;
                int len = ids.Length;

                usertable = CreateDataTable();
                for (int i = 0; i < len; i++)
                {
                    DataRow dr = usertable.NewRow();
                    dr["员工编号"] = ids[i];
                    dr["姓名"] = names[i];
                    // Only ID and name are passed in, so the post column stays empty.
                    dr["岗位名称"] = string.Empty;
                    usertable.Rows.Add(dr);
                }
                if (usertable.Rows.Count > 0)
                    this.dgrdSelectUser.ItemsSource = usertable.DefaultView;
            }
        }
        #region "窗体按钮事件"

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Once any query has completed, dtSelectEmp holds the preselected rows as well; before
            // that the constructor's table is returned, so OK works without loading.
            DataTable dtResult = dtSelectEmp ?? usertable;
            for (int i = 0; dtResult != null && i < dtResult.Rows.Count; i++)
            {
                // Each value gets a trailing comma, which is trimmed below; rows A1 and A2 give
                // "A1,A2," and then "A1,A2".
                this.strReturnID = strReturnID + dtResult.Rows[i]["员工编号"].ToString() + ",";
                this.strReturnName = strReturnName + dtResult.Rows[i]["姓名"].ToString() + ",";
            }
            // An empty selection keeps the window open and shows a message instead of returning.
            if (string.IsNullOrWhiteSpace(strReturnID))
            {
                MinoLix.SLControlLib.Message.InfoMessage("没有要增加的用户！");
            }
            else {
                this.strReturnID = strReturnID.Trim(',');
                this.strReturnName = strReturnName.Trim(',');


                // Setting DialogResult closes the ChildWindow and reports success to the caller.
                this.DialogResult = true;
            }
              
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #endregion

        #region "查询"
        //查询部门
        private void QueryDepartment()
        {
            EMStartApproveProxyConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetDepartmentCompleted += (s, e) =>
            {
                // A failed or empty response leaves the tree empty with no message.
                if (e.Error != null || string.IsNullOrWhiteSpace(e.Result))
                    return;
                dsPost.ReadXmlFromString(e.Result);
                // Builds the tree from the rows whose parent code is "-1" downward.
                AddTreeNode("-1", null);
            };
            client.GetDepartmentAsync("");
        }
        //查询所有用户
        private void QueryAllUser(string strWhere)
        {
            // Each call uses its own client and handler, so overlapping queries update the grid in
            // the order their replies arrive.
            EMStartApproveProxyConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.GetAllUserPopeDomCompleted += (s, e) =>
            {
                if (e.Error != null || string.IsNullOrWhiteSpace(e.Result))
                    return;
                DataSet ds = new DataSet();
                ds.ReadXmlFromString(e.Result);

                if (ds == null || ds.Tables.Count <= 0)
                    return;
                dtAllEmp = ds.Tables[0];
                // Only the first successful result creates the selection table, from that result's
                // schema. Preselected rows are added by ItemArray position, so usertable's three
                // columns fill the first three columns of the service table in order.
                if (dtSelectEmp == null)
                {
                    dtSelectEmp = DataTableClone.Clone(ds.Tables[0]);
                    if (usertable != null && usertable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in usertable.Rows)
                        {
                            dtSelectEmp.Rows.Add(dr.ItemArray);
                        }
                    }
                }
                dgrdAlluser.ItemsSource = dtAllEmp.DefaultView;
                // The search-field combo is rebuilt from the grid headers after every result.
                GetColumnName(dgrdAlluser);
            };
            client.GetAllUserPopeDomAsync(strWhere);
        }
        //获得数据列名
        private void GetColumnName(DataGrid dgrd)
        {
            this.cmbSelectName.Items.Clear();
            int intColumns = dgrd.Columns.Count;
            // Besides this entry, SelectUser only acts on the headers 用户编号, 用户名 and 岗位名称; any
            // other header runs no query.
            this.cmbSelectName.Items.Add("===全部===");
            try
            {
                for (int i = 0; i < intColumns; i++)
                {
                    if (dgrd.Columns[i].Header.ToString().Trim() != "选择")
                    {
                        this.cmbSelectName.Items.Add(dgrd.Columns[i].Header.ToString());
                    }
                }
                this.cmbSelectName.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
            }

        }
        //根据数据库中的部门数据填充treeview控件中的树节点
        private void AddTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Child departments are found by an exact match on the parent code.
                DataRow[] drarr = dsPost.Tables[0].Select("上级部门编号='" + ParentID + "'");


                if (drarr.Length > 0)
                {
                    foreach (DataRow dr in drarr)
                    {

                        TreeViewItem tvi = new TreeViewItem();
                        tvi.IsExpanded = true;
                        // Only the first top-level node is selected, because it is added to the
                        // tree before its children are built.
                        if (!(this.tevDepartment.Items.Count > 0))
                            tvi.IsSelected = true;
                        tvi.Header = dr["部门名称"].ToString();
                        tvi.DataContext = dr["部门名称"].ToString();
                        tvi.Tag = dr["部门编号"].ToString();
                        if (treeViewItem == null)
                        {
                            this.tevDepartment.Items.Add(tvi);
                        }
                        else
                        {
                            treeViewItem.Items.Add(tvi);
                        }
                        // Recursing depth-first attaches each department's children under its own
                        // item.
                        AddTreeNode(dr["部门编号"].ToString(), tvi);
                    }
                }

            }
            catch (Exception ex)
            {
                SLControlLib.Message.InfoMessage(ex.Message);
            }
        }

        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                TreeViewItem item = (TreeViewItem)(sender as TreeView).SelectedItem;

                // The employee query runs only for an item with a parent set.
                if (item.Parent != null)
                {
                    // Quotes are doubled so the code stays a literal; the like pattern matches any
                    // code containing it, so "01" also matches "0102" and "1001".
                    string strPeptCode = item.Tag.ToString().Replace("'", "''");
                    QueryAllUser("部门编号 like '%" + strPeptCode + "%'");
                }
            }
            catch (Exception ex) {
            
            }
        }
        #endregion
        #region"窗体加载"
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            QueryDepartment();
        }

        /// <summary>
        /// Resetting ItemsSource to null before reassigning it makes each grid show the changed
        /// rows and move to its first row.
        /// </summary>
        public void BindingDataGrid()
        {
            this.dgrdAlluser.ItemsSource = null;
            this.dgrdAlluser.ItemsSource = dtAllEmp.DefaultView;
            if (dtAllEmp.Rows.Count > 0)
            {
                this.dgrdAlluser.SelectedIndex = 0;
            }

            this.dgrdSelectUser.ItemsSource = null;
            this.dgrdSelectUser.ItemsSource = dtSelectEmp.DefaultView;
            if (dtSelectEmp.Rows.Count > 0)
            {
                this.dgrdSelectUser.SelectedIndex = 0;
            }
        }
        #endregion

        #region "移动按钮事件"
        //全部选取
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (!(dtAllEmp.Rows.Count > 0))
                return;
            foreach (DataRow dr in dtAllEmp.Rows)
            {
                // Rows are compared by 员工编号, so employees already selected are not added twice.
                DataRow[] drs = dtSelectEmp.Select("员工编号 ='" + dr["员工编号"].ToString() + "'");
                if (!(drs.Length > 0))
                {
                    dtSelectEmp.Rows.Add(dr.ItemArray);
                }
            }
            this.BindingDataGrid();

        }
        //选取
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            //如果为单选，则清空数据再添加
            if (!mulselectflag&&dtSelectEmp.Rows.Count>=1) {
                // This clears the selection before the check below, so in single-select mode a
                // click with no row chosen still empties the list.
                dtSelectEmp.Rows.Clear();
            }
            if (!(dtAllEmp.Rows.Count > 0 && dgrdAlluser.SelectedItem != null))
                return;
            DataRow dr = (dgrdAlluser.SelectedItem as DataRowView).GetRow(); //选取当前行
            DataRow[] drs = dtSelectEmp.Select("员工编号 ='" + dr["员工编号"].ToString() + "'");
            if (!(drs.Length > 0))
            {
                dtSelectEmp.Rows.Add(dr.ItemArray);
            }
            this.BindingDataGrid();
        }
        //取消
        private void btnReverse_Click(object sender, RoutedEventArgs e)
        {
            if (!(dtSelectEmp.Rows.Count > 0 && dgrdSelectUser.SelectedItem != null))
                return;
            DataRow dr = (dgrdSelectUser.SelectedItem as DataRowView).GetRow(); //选取当前行
            // The selected grid is bound to dtSelectEmp's view, so GetRow returns a row of that
            // table and Remove can drop it.
            dtSelectEmp.Rows.Remove(dr);
            this.BindingDataGrid();
        }
        //全部取消
        private void btnReverseAll_Click(object sender, RoutedEventArgs e)
        {
            dtSelectEmp.Rows.Clear();
            this.BindingDataGrid();
        }
        #endregion
        #region"快速查询"
        private void SelectUser(string FieldName, string FieldValue)
        {
            try
            {
                // Single quotes are doubled so the value stays inside the like literal.
                if (FieldValue != null)
                    FieldValue = FieldValue.Replace("'", "''");
                switch (FieldName)
                {
                    case "===全部===":
                        // The "all fields" entry ORs USERID, USERNAME and 岗位名称, so "wa" matches a
                        // row if any one of them contains "wa".
                        QueryAllUser(" (USERID like '%" + FieldValue + "%' or USERNAME like '%" + FieldValue + "%' or 岗位名称 like '%" + FieldValue + "%')");
                        break;
                    case "用户编号":
                        QueryAllUser("USERID like '%" + FieldValue + "%'");
                        break;
                    case "用户名":
                        QueryAllUser(" USERNAME like '%" + FieldValue + "%'");
                        break;
                    case "岗位名称":
                        QueryAllUser("岗位名称 like '%" + FieldValue + "%'");
                        break;
                }
            }
            catch (Exception ex)
            { }
        }
        #endregion
        #region"快速查询按钮事件"
        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            string FieldName = this.cmbSelectName.SelectedItem.ToString();
            string FieldValue = this.txtSelectValue.Text.ToString();
            // Whitespace-only text runs the unfiltered query whatever field is chosen.
            if (string.IsNullOrWhiteSpace(FieldValue))
            {
                QueryAllUser("");
            }
            else
            {
                SelectUser(FieldName, FieldValue);
            }
        }

        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            QueryAllUser("");
        }
        #endregion
        #region"tabletype"
        private DataTable CreateDataTable()
        {
            // The column names match those read by OKButton_Click and written in the constructor.
            DataTable dt = new DataTable();
            DataColumn dcID = new DataColumn("员工编号", typeof(string));
            dt.Columns.Add(dcID);

            dcID = new DataColumn("姓名", typeof(string));
            dt.Columns.Add(dcID);

            dcID = new DataColumn("岗位名称", typeof(string));
            dt.Columns.Add(dcID);

            return dt;
        }
        #endregion
    }
}

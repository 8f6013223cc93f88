/*
 * Lets the user pick one or more users from a grid in a modal child window and returns them in
 * SelectList. When the query button loads, a service call fetches departments; its completion
 * starts the post query, builds the department tree from the root marker "-1" and then fetches all
 * users, which fill the grid and the column-name filter list. Filtering by text, department, post
 * or role all goes through SelectUser, which narrows the full user list into a separate list bound
 * to the grid. OK or a double-click on a row fills SelectList and closes the window with
 * DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using MinoLix.SLControlLib;
using MinoLix.ThreePointCite.Staff.UserRoleManagerSvc;
using System.Windows.Controls.Data;
namespace MinoLix.CiteData
{
    public partial class StaffCite : ChildWindow
    {
        #region 定义变量值
       // 部门List
        string DepartmentIDAll = "";
        /// <summary>
        /// Filled from the department query result and read by tree building and by the
        /// department-name filter; it stays empty until that call returns.
        /// </summary>
        ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();

        // 角色List
        ObservableCollection<Role> RoleList = new ObservableCollection<Role>();

        /// <summary>
        /// 存储查询出来的所有用户(未进行条件删选)
        /// </summary>
        ObservableCollection<Popedom> OPopedomList = new ObservableCollection<Popedom>();

        /// <summary>
        /// 存储查询出来的所有用户(经过条件删选)
        /// </summary>
        List<Popedom> PopedomList = new List<Popedom>();

        // 岗位List
        ObservableCollection<PostEntity> PostList = new ObservableCollection<PostEntity>();
        //结果集
        public List<Popedom> SelectList = new List<Popedom>();
        //是否是多重选择
        bool _isManySelected = false;
        /// <summary>
        /// Rows whose UserID equals this value are dropped from the loaded user list, so the caller
        /// cannot pick itself.
        /// </summary>
        string CurrentUserID = null;
        #endregion

        #region 属性

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 登录名称
        /// </summary>
        public string LoginName { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string RoleId { get; set; }
        /// <summary>
        /// 用户映射IID值
        /// </summary>
        public string AppUserIID { get; set; }
        /// <summary>
        /// 用户部门值
        /// </summary>
        public string DepartmentId { get; set; }
        #endregion

        #region 构造函数

        /// <summary>
        /// 用户选择
        /// </summary>
        /// <param name="currentUserID">当前用户Id</param>
        /// <param name="isManySelected">是否可以多选</param>
        public StaffCite(string currentUserID = null, bool isManySelected = false)
        {
            // The grid and checkbox must exist before the column and select-all box can be hidden
            // below.
            InitializeComponent();
            this.CurrentUserID = currentUserID;
            this._isManySelected = isManySelected;

            // In single-select mode the checkbox column and select-all box are hidden, and OK
            // reads the grid's SelectedItem instead.
            if (!this._isManySelected)
            {
                this.dgrdUser.Columns[0].Visibility = Visibility.Collapsed;  // 多选框
                this.checkBox1.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// 点击是（OKButton）时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The value set here is replaced by each checked row before it is added.
            Popedom tmpInfo = new Popedom();
            // Multi-select walks the grid's current ItemsSource, so after a filter only the rows
            // still shown can be collected.
            if (_isManySelected)
            {
                foreach (object objInfo in dgrdUser.ItemsSource)
                {
                    // Rows for which the first column yields no cell content are skipped, so their
                    // checkbox state is not read.
                    if (null != dgrdUser.Columns[0].GetCellContent(objInfo))
                    {
                        CheckBox checkBox = dgrdUser.Columns[0].GetCellContent(objInfo).FindName("chkSelect") as CheckBox;
                        if (checkBox.IsChecked.Value)
                        {
                            tmpInfo = (Popedom)objInfo;
                            this.SelectList.Add(tmpInfo);
                        }
                    }
                }
            }
            else {
                // With no selected row nothing is added, and the empty check below keeps the
                // window open.
                if (null != dgrdUser.SelectedItem)
                {
                    this.SelectList.Add(dgrdUser.SelectedItem as Popedom);
                }
            }
            // Both modes meet here; an empty result shows a message and leaves the window open so
            // the user can choose again.
            if (this.SelectList.Count <= 0)
            {
                Message.InfoMessage("请选择你要引用用户！");
                return;
            }
            // Setting DialogResult closes the ChildWindow; the caller then reads SelectList.
            this.DialogResult = true;
        }

        /// <summary>
        /// 点击否(CancelButton)按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching SelectList, so the caller sees false and whatever the list
            // held before.
            this.DialogResult = false;
        }

        /// <summary>
        /// 查询部门树结构
        /// </summary>
        private void DepartmentQuery()
        {

            // Each query creates its own client and subscribes once, so the handler runs only for
            // this call.
            EMUserRoleManagerServerClient emClient = ServerUtil.GetServerClient();
            emClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            emClient.QueryDepartmentAsync(null, null);
        }

        /// <summary>
        /// Runs when the department list arrives; on an error nothing is built and the user query
        /// is never started.
        /// </summary>
        void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // The list must be stored before AddDepartmentTreeNode, which reads it to find
                // children.
                this.DepartmentList = e.Result;
                this.tevDepartment.Items.Clear();
                // Starts the post query in parallel; the post tree fills whenever that call
                // returns, independent of the steps below.
                this.PostQuery();
                // "-1" is the parent ID of top-level departments, so recursion starts from the
                // roots and adds them straight to the tree.
                AddDepartmentTreeNode("-1", null);
                // Users are loaded only after departments, so the department-name filter always
                // has DepartmentList to join against.
                QueryAllUser();
            }
        }

        /// <summary>
        /// 反归添加树
        /// </summary>
        /// <param name="DepartmentID">本部门编号</param>
        /// <param name="treeViewItem">本部门树节点</param>
        private void ParentTreeNode(string DepartmentID, TreeViewItem treeViewItem)
        {
            //本部门
            List<Department> tmpDepartmentList = DepartmentList.Where(t => t.DepartmentID == DepartmentID).ToList();
            //如果找到本部门
            if (tmpDepartmentList.Count > 0)
            {
                foreach (Department tmpInfo in tmpDepartmentList)
                {
                    if (tmpInfo.PDepartmentID != "-1")
                    {
                        List<Department> tmp = DepartmentList.Where(p => p.DepartmentID == tmpInfo.PDepartmentID).ToList();
                        TreeViewItem tmpTreeViewItem = new TreeViewItem();
                        tmpTreeViewItem.IsExpanded = true;
                        Department info = tmp[0];
                        tmpTreeViewItem.Header = info.DepartmentName;
                        tmpTreeViewItem.DataContext = info.DepartmentID;
                        tmpTreeViewItem.Items.Add(treeViewItem);
                        ParentTreeNode(info.PDepartmentID, tmpTreeViewItem);
                    }
                    else
                    {
                        this.tevDepartment.Items.Add(treeViewItem);
                    }
                }
            }
            else
            {
                this.tevDepartment.Items.Add(treeViewItem);
            }
        }


        /// <summary>
        /// 查询所有岗位信息
        /// </summary>
        private void PostQuery()
        {
            EMUserRoleManagerServerClient emClient = ServerUtil.GetServerClient();
            emClient.AllPostQueryCompleted += new EventHandler<AllPostQueryCompletedEventArgs>(emClient_AllPostQueryCompleted);
            emClient.AllPostQueryAsync(null, null);

        }
        /// <summary>
        /// On success the post tree is cleared and rebuilt; on an error it keeps its previous
        /// items.
        /// </summary>
        void emClient_AllPostQueryCompleted(object sender, AllPostQueryCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                this.PostList = e.Result;
                this.tevPost.Items.Clear();
                AddPostTreeNode();
            }
        }


        /// <summary>
        /// 添加部门到树结构
        /// </summary>
        private void AddDepartmentTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            // Builds the tree depth-first: each department whose parent ID matches becomes a node,
            // and the method recurses with that node as the new parent.
            try
            {
                List<Department> foundList = DepartmentList.Where(info => info.PDepartmentID == ParentID).ToList();
                if (foundList.Count > 0)
                {
                    foreach (Department info in foundList)
                    {
                        TreeViewItem newitem = new TreeViewItem();
                        newitem.IsExpanded = true; newitem.Header = info.DepartmentName;
                        newitem.DataContext = info.DepartmentID;
                        // A null parent node means top level, so the node goes into the TreeView
                        // itself rather than under another item.
                        if (treeViewItem == null)
                        {
                            this.tevDepartment.Items.Add(newitem);
                            // Each visited ID is appended quoted with a trailing comma, so
                            // departments A then B give "'A','B',".
                            DepartmentIDAll = DepartmentIDAll + "'" + info.DepartmentID + "',";
                        }
                        else
                        {
                            treeViewItem.Items.Add(newitem);
                            DepartmentIDAll = DepartmentIDAll + "'" + info.DepartmentID + "',";
                        }
                        // Recursion ends at departments with no children, since the Where returns
                        // an empty list there.
                        AddDepartmentTreeNode(info.DepartmentID, newitem);
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception stops building and shows its message; nodes added before it stay
                // in the tree.
                Message.InfoMessage(ex.Message);
            }
        }

        /// <summary>
        /// 查询所有岗位信息--添加到树上
        /// </summary>
        private void AddPostTreeNode()
        {
            try
            {
                // Posts form a flat list of top-level nodes; each node's DataContext holds the
                // PostID that the post filter matches.
                foreach (PostEntity post in PostList)
                {
                    TreeViewItem newitem = new TreeViewItem();
                    newitem.IsExpanded = true; newitem.Header = post.PostName;
                    newitem.DataContext = post.PostID;
                    this.tevPost.Items.Add(newitem);
                }
            }
            catch (Exception ex)
            {

                Message.InfoMessage(ex.Message);
            }
        }


        /// <summary>
        /// 默认查询所有用户
        /// </summary>
        private void QueryAllUser()
        {
            // The select-all box is cleared because the grid is about to get a fresh source with
            // unchecked rows.
            this.checkBox1.IsChecked = false;
            EMUserRoleManagerServerClient emclient = ServerUtil.GetServerClient();
            emclient.AllPopedomQueryCompleted += new EventHandler<AllPopedomQueryCompletedEventArgs>(emclient_QueryAllUserPopeDomCompleted);
            emclient.AllPopedomQueryAsync(null);

        }
        /// <summary>
        /// 默认查询所有用户
        /// </summary>
        void emclient_QueryAllUserPopeDomCompleted(object sender, AllPopedomQueryCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                this.OPopedomList = e.Result;
                // The filter makes a new collection, so OPopedomList holds every loaded user
                // except the current one; a null CurrentUserID drops only rows whose UserID is
                // null.
                this.OPopedomList = new ObservableCollection<Popedom>(OPopedomList.Where(o => o.UserID != CurrentUserID).ToList());
                // The unfiltered list is bound directly; filters later bind PopedomList instead,
                // leaving this one intact for "query all".
                this.dgrdUser.ItemsSource = this.OPopedomList;
                // Fills the filter drop-down from the grid's column headers, which the SelectUser
                // cases must match.
                GetColumnName(dgrdUser);
            }
        }

        /// <summary>
        /// 查询下拉列表
        /// </summary>
        /// <param name="dgrd">用户表格</param>
        private void GetColumnName(DataGrid dgrd)
        {
            // Every header except "选择" (the checkbox column) is offered after the "===全部===" entry
            // at index 0.
            int ColumnCode = dgrd.Columns.Count;
            this.cmbSelectName.Items.Add("===全部===");
            try
            {
                for (int i = 0; i < ColumnCode; i++)
                {
                    if (dgrd.Columns[i].Header.ToString().Trim() != "选择")
                    {
                        this.cmbSelectName.Items.Add(dgrd.Columns[i].Header.ToString());
                    }
                }
                // Defaults the drop-down to "===全部===", the search across user ID, name and login
                // name.
                this.cmbSelectName.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With nothing selected in the drop-down this throws, and the catch below turns
                // the click into a no-op.
                string SelectItem = this.cmbSelectName.SelectedItem.ToString().Trim();
                string SelectValue = this.txtSelectValue.Text.ToString().Trim();
                if (string.IsNullOrEmpty(SelectValue))
                {
                    MessageBox.Show("请填写查询字段！");
                    return;
                }
                // Cleared before filtering because the rebound rows start unchecked.
                this.checkBox1.IsChecked = false;
                SelectUser(SelectItem, SelectValue);

            }
            catch
            { }
        }

        /// <summary>
        /// 查询所有按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            // Rebinds the full list kept by the initial load, undoing any filter.
            this.dgrdUser.ItemsSource = this.OPopedomList;
        }
        /// <summary>
        /// 查询按钮加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading starts from this button's Loaded event, so the window fetches its data only
            // once this control is shown.
            DepartmentQuery();

            this.dgrdUser.LoadingRow += new EventHandler<System.Windows.Controls.DataGridRowEventArgs>(Grid_LoadingRow);
        }
        /// <summary>
        /// grid加载行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
        }
        /// <summary>
        /// 双击选择用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Row_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Double-click is detected by hand: each mouse-up stores its time of day in the grid's
            // Tag and compares it with the previous one.
            TimeSpan clickTime = DateTime.Now.TimeOfDay;

            // The first click finds Tag null and only records its time.
            if (this.dgrdUser.Tag != null)
            {
                TimeSpan previouseClickTime = (TimeSpan)this.dgrdUser.Tag;
                // For example, clicks 0.25 s apart pass the 300 ms test and select the row, while
                // clicks 0.4 s apart count as two single clicks.
                if (clickTime - previouseClickTime < TimeSpan.FromMilliseconds(300))
                {
                    Popedom info = (Popedom)this.dgrdUser.SelectedItem;
                    // This path fills UserID, UserName and LoginName and adds the row to SelectList.
                    this.SelectList.Add(info);
                    this.UserID = info.UserID;
                    this.UserName = info.UserName;
                    this.LoginName = info.LoginName;
                    this.DialogResult = true;
                }
            }
            // Stored on every click, so the next click is compared only against the one just
            // before it.
            this.dgrdUser.Tag = clickTime;
        }

        /// <summary>
        /// 按条件查询用户组织机构权限
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="FieldValue"></param>
        private void SelectUser(string FieldName, string FieldValue)
        {
            // Filters OPopedomList into PopedomList; the full list is never changed, so filters do
            // not stack and each starts from all users.
            try
            {
                // FieldName is either a drop-down header or a fixed key passed by the tree
                // handlers; an unknown name leaves PopedomList as it was, so the grid shows the
                // previous filter result.
                switch (FieldName)
                {
                    case "===全部===":
                        // string.IndexOf here is case-sensitive substring matching, so "li"
                        // matches "Oliver" but not "LI".
                        PopedomList = OPopedomList.Where(t => (
                            t.UserID.IndexOf(FieldValue) > -1 ||
                            t.UserName.IndexOf(FieldValue) > -1 ||
                            t.LoginName.IndexOf(FieldValue) > -1)).ToList();
                        break;
                    case "用户编码":
                        PopedomList = OPopedomList.Where(t => t.UserID.IndexOf(FieldValue) > -1).ToList();
                        break;
                    case "用户名称":
                        PopedomList = OPopedomList.Where(t => t.UserName.IndexOf(FieldValue) > -1).ToList();
                        break;
                    case "登录名称":
                        PopedomList = OPopedomList.Where(t => t.LoginName.IndexOf(FieldValue) > -1).ToList();
                        break;
                    case "部门名称":
                        // Department names are matched by containment like the text fields. Post
                        // and role IDs are matched by containment too, so a filter value of "1"
                        // also keeps users whose ID is "10" or "21".
                        PopedomList = OPopedomList.Where(t => DepartmentList.Any(d => d.DepartmentID == t.DepartmentID && d.DepartmentName.IndexOf(FieldValue) > -1)).ToList();
                        break;
                    case "部门编号":
                        // Exact match on the user's own department ID, so users in child
                        // departments of the chosen node are not included.
                        PopedomList = OPopedomList.Where(t => t.DepartmentID == FieldValue).ToList();
                        break;
                    case "岗位名称":
                        PopedomList = OPopedomList.Where(t => t.PostID.IndexOf(FieldValue) > -1).ToList();
                        break;
                    case "角色":
                        PopedomList = OPopedomList.Where(t => t.RoleID.IndexOf(FieldValue) > -1).ToList();
                        break;
                    default:
                        break;
                }
                // On any exception, such as a null field in a row, the catch skips this line and
                // the grid keeps its current rows.
                this.dgrdUser.ItemsSource = this.PopedomList;
            }
            catch
            { }
        }

        /// <summary>
        /// 选择部门,获得部门ID号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tevDepartment_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Nodes without a Parent are ignored, so only users of departments whose item has
                // a Parent are filtered.
                TreeViewItem tmpItem = (TreeViewItem)(sender as TreeView).SelectedItem;
                if (null != tmpItem.Parent)
                {
                    string DepartmentID = tmpItem.DataContext.ToString();
                    // An empty node ID falls back to the DepartmentId property set by the caller.
                    if (DepartmentID == "")
                    {
                        DepartmentID = DepartmentId;
                    }
                    SelectUser("部门编号", DepartmentID);
                }
            }
            catch { }
        }
        /// <summary>
        /// 选择用户岗位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tevPost_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The node's DataContext holds a PostID from AddPostTreeNode, passed as the value
                // for the PostID containment filter.
                TreeViewItem tmpItem = (TreeViewItem)(sender as TreeView).SelectedItem;
                string DepartmentID = tmpItem.DataContext.ToString();
                SelectUser("岗位名称", DepartmentID);
            }
            catch { }
        }
        /// <summary>
        /// 按角色选择用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tevRole_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The selected node's DataContext string is matched by containment against each
                // user's RoleID.
                TreeViewItem tmpItem = (TreeViewItem)(sender as TreeView).SelectedItem;
                string DepartmentID = tmpItem.DataContext.ToString();
                SelectUser("角色", DepartmentID);
            }
            catch { }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            // Acts only on rows of the current ItemsSource, so after a filter only the shown rows
            // are checked or cleared.
            if (null != dgrdUser.ItemsSource)
            {
                if (checkBox1.IsChecked.Value)
                {
                    foreach (object objItem in dgrdUser.ItemsSource)
                    {
                        // Rows whose checkbox column yields no cell content are skipped and keep
                        // their previous state.
                        if (null != dgrdUser.Columns[0].GetCellContent(objItem))
                        {
                            CheckBox chkTemp = dgrdUser.Columns[0].GetCellContent(objItem).FindName("chkSelect") as CheckBox;
                            chkTemp.IsChecked = true;
                        }
                    }
                }
                else
                {
                    // Clearing mirrors the checking branch above, setting each found chkSelect to
                    // false.
                    foreach (object objItem in dgrdUser.ItemsSource)
                    {
                        if (null != dgrdUser.Columns[0].GetCellContent(objItem))
                        {
                            CheckBox chkTemp = dgrdUser.Columns[0].GetCellContent(objItem).FindName("chkSelect") as CheckBox;
                            chkTemp.IsChecked = false;
                        }
                    }
                }
            }
        }


    }
}

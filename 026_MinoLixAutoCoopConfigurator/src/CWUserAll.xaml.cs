/*
 * Shows a child dialog for picking users. When the dialog loads it asks the user-role service for
 * departments, posts and all users, builds a department tree and a post tree, and fills the grid
 * with every user except the current one. Clicking a tree node, or entering a value for the field
 * chosen in the combo box, narrows the grid through SelectUser, which always filters the cached
 * full list. Rows whose user ID appears in the ID string given to the constructor get their
 * checkbox ticked as the rows load. OK gathers the checked rows into SelectList, and a double
 * click stores one user in the properties; both close the dialog with a true result.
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
using MinoLix.ZalvoTra.EntityRoleAndUser;
using MinoLix.AutoCoopConfigurator.UserRoleManagerSvc;
using System.Collections.ObjectModel;
using MinoLix.SLControlLib;

namespace MinoLix.AutoCoopConfigurator
{
    public partial class CWUserAll : ChildWindow
    {
        public CWUserAll(string UserAllIDl,string currentUserID)
        {
            InitializeComponent();
            // A null value becomes an empty string because LoadUser calls ToString and Contains on
            // this field.
            UserAllID =UserAllIDl == null ? string.Empty : UserAllIDl;
            CurrentUserID = currentUserID;
        }

        private string UserAllID;
        private string CurrentUserID;
        private ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();          // 部门详细信息
        private ObservableCollection<Role> RoleList = new ObservableCollection<Role>();                             // 角色详细信息
        /// <summary>
        /// The full user list from the service, minus the current user. Every filter and the
        /// show-all button start from this list.
        /// </summary>
        private ObservableCollection<Popedom> OPopedomList = new ObservableCollection<Popedom>();                   // 用户详细信息
        /// <summary>
        /// Holds the result of the latest filter, which is what the grid shows after a search or a
        /// tree click.
        /// </summary>
        private List<Popedom> PopedomList = new List<Popedom>();                                                    // 用户集合
        private ObservableCollection<PostEntity> PostList = new ObservableCollection<PostEntity>();                 // 岗位详细信息
        /// <summary>
        /// Public so the caller can read the picked users after the dialog closes with a true
        /// result.
        /// </summary>
        public List<Popedom> SelectList = new List<Popedom>();  // 选择用户集合      

        #region 属性

        /// <summary>
        /// Filled, together with UserName and LoginName, only by a double click on a row.
        /// </summary>
        public string UserID {
            get;
            set;
        }

        public string UserName {
            get;
            set;
        }

        public string LoginName {
            get;
            set;
        }

        public string RoleName
        {
            get;
            set;
        }

        public string RoleId
        {
            get;
            set;
        }

        public string AppUserIID {
            get;
            set;
        }

        /// <summary>
        /// Used by the department tree handler when the clicked node carries an empty department
        /// ID.
        /// </summary>
        public string DepartmentId
        {
            get;
            set;
        }
        #endregion

        #region 按钮事件方法
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Walks the grid's items and reads the checkbox in the first column for each row.
            // GetCellContent returns null for rows whose cells have not been created, so those
            // rows are skipped.
            Popedom add = new Popedom();
           
            //获取grid
            foreach (var row in dgrdUser.ItemsSource)
            {
                if (null != dgrdUser.Columns[0].GetCellContent(row))
                {
                    CheckBox cbxSelect = dgrdUser.Columns[0].GetCellContent(row).FindName("chkSelect") as CheckBox;
                    if (cbxSelect.IsChecked.Value)
                    {                        
                        // The row item is the Popedom object bound to the grid, so the cast gives
                        // the user record itself.
                        add = (Popedom)row;
                        SelectList.Add(add);
                    }
                }
            }
            // When nothing is ticked the dialog shows a prompt and stays open.
            if (SelectList.Count <= 0)
            {
                Message.InfoMessage("请选择你要引用用户！");
                return;
            }
            else
            {
                this.DialogResult = true;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #endregion

        #region 部门事件方法

        /// <summary>
        /// 查询部门
        /// </summary>
        private void DepartmentQuery()
        {
            // A new client is made for each query, and the handler is attached before the async
            // call starts so the completion is caught.
            UserRoleManagerSvc.EMUserRoleManagerServerClient emClient = new EMUserRoleManagerServerClient();

            emClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            emClient.QueryDepartmentAsync(null, null);
        }

        void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // This handler drives the rest of the loading. It clears the tree, starts the post
                // query, which runs on its own, builds the department tree from the root value
                // "-1", and then requests the user list. If the service returns an error, none of
                // these steps run and the grid stays empty.
                DepartmentList = e.Result;

                tevDepartment.Items.Clear();//先清除部门节点
                PostQuery();//查询岗位
                AddDepartmentTreeNode("-1", null);
                QueryAllUser();
            }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        /// <param name="DepartmentID"></param>
        /// <param name="treeViewItem"></param>
        private void ParentTreeNode(string DepartmentID, TreeViewItem treeViewItem)
        {
            // Places treeViewItem under the chain of its parent departments. If DepartmentID is
            // not in the list, the item goes straight onto the tree root.
            List<Department> infoList = DepartmentList.Where(t => t.DepartmentID == DepartmentID).ToList();

            if (infoList.Count > 0)
            {
                foreach (Department info in infoList)
                {
                    // A parent ID of "-1" marks a top-level department, so in that case the item
                    // is added to the tree root.
                    if (info.PDepartmentID != "-1")
                    {
                        List<Department> tempList = DepartmentList.Where(t => t.DepartmentID == info.PDepartmentID).ToList();
                        TreeViewItem node = new TreeViewItem();
                        node.IsExpanded = true;
                        Department DepartmentInfo = tempList[0];
                        node.Header = DepartmentInfo.DepartmentName;
                        node.DataContext = DepartmentInfo.DepartmentID;
                        node.Items.Add(treeViewItem);
                        // Recurses with the parent's own parent ID, carrying the new wrapping node
                        // as the item to place.
                        ParentTreeNode(DepartmentInfo.PDepartmentID, node);

                    }
                    else
                    {
                        tevDepartment.Items.Add(treeViewItem);
                    }
                }
            }
            else
            {
                tevDepartment.Items.Add(treeViewItem);
            }
        }
        #endregion

        #region 岗位事件方法

        /// <summary>
        /// 查询岗位
        /// </summary>
        private void PostQuery()
        {
            UserRoleManagerSvc.EMUserRoleManagerServerClient emClient = new EMUserRoleManagerServerClient();

            emClient.AllPostQueryCompleted += new EventHandler<AllPostQueryCompletedEventArgs>(emClient_AllPostQueryCompleted);
            emClient.AllPostQueryAsync(null, null);
        }

        void emClient_AllPostQueryCompleted(object sender, AllPostQueryCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // The result replaces the cached post list, and the post tree is cleared first so
                // that a reload does not add the same nodes twice.
                PostList = e.Result;
                tevPost.Items.Clear();
                AddPostTreeNode();
            }
        }

        /// <summary>
        /// 岗位树节点
        /// </summary>
        private void AddPostTreeNode()
        {
            try
            {
                // Builds a flat list of post nodes. Each node's DataContext holds the post ID,
                // which tevPost_SelectedItemChanged passes to SelectUser.
                foreach (PostEntity info in this.PostList)
                {
                    TreeViewItem node = new TreeViewItem();
                    node.IsExpanded = true;
                    node.Header = info.PostName;
                    node.DataContext = info.PostID;
                    tevPost.Items.Add(node);
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }
        #endregion

        #region 角色事件方法
        #endregion

        #region 部门用户事件方法
        /// <summary>
        /// Collects the ID of each department added to the tree, wrapped in single quotes and
        /// followed by a comma, for example "'D1','D2',".
        /// </summary>
        private string DepartmentIDAll = "";
        /// <summary>
        /// 查部门节点
        /// </summary>
        /// <param name="ParentID"></param>
        /// <param name="treeViewItem"></param>
        private void AddDepartmentTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Builds the tree depth first. It finds the departments whose parent is ParentID,
                // adds each one under treeViewItem (or under the tree root when that is null), and
                // then recurses with that department's ID. For example, with A under "-1" and B
                // under A, the call with "-1" adds A to the root, and the nested call with A's ID
                // adds B under A.
                List<Department> info = DepartmentList.Where(info1 => info1.PDepartmentID == ParentID).ToList();

                if (info.Count > 0)
                {
                    foreach (Department deptInfo in info)
                    {
                        TreeViewItem node = new TreeViewItem();
                        node.IsExpanded = true;
                        node.Header = deptInfo.DepartmentName;
                        node.DataContext = deptInfo.DepartmentID;
                        if (treeViewItem == null)
                        {
                            tevDepartment.Items.Add(node);
                            DepartmentIDAll = DepartmentIDAll + "'" + deptInfo.DepartmentID + "',";
                        }
                        else
                        {
                            treeViewItem.Items.Add(node);
                            DepartmentIDAll = DepartmentIDAll + "'" + deptInfo.DepartmentID + "',";
                        }

                        AddDepartmentTreeNode(deptInfo.DepartmentID, node);

                    }
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }


        /// <summary>
        /// 加载全部用户
        /// </summary>
        private void QueryAllUser()
        {
            // The select-all box is cleared because the grid is about to get a new item list.
            checkBox1.IsChecked = false;
            UserRoleManagerSvc.EMUserRoleManagerServerClient emclient = new EMUserRoleManagerServerClient();
            emclient.AllPopedomQueryCompleted += new EventHandler<AllPopedomQueryCompletedEventArgs>(emclient_QueryAllUserPopeDomCompleted);
            emclient.AllPopedomQueryAsync(null);
        }

        private void emclient_QueryAllUserPopeDomCompleted(object sender, AllPopedomQueryCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                OPopedomList = e.Result;
                // Removes the current user so that user cannot be picked. The filtered list
                // replaces the cached full list.
                this.OPopedomList = new ObservableCollection<Popedom>(OPopedomList.ToList().Where(s => s.UserID != CurrentUserID).ToList());
                dgrdUser.ItemsSource = OPopedomList;
                // Fills the search-field combo box from the grid columns once the users have
                // arrived.
                GetColumnName(dgrdUser);
            }
        }

        /// <summary>
        /// 获取列名单
        /// </summary>
        /// <param name="dgrd"></param>
        private void GetColumnName(DataGrid dgrd)
        {
            int num1 = dgrd.Columns.Count;
            // "===全部===" comes first and searches user ID, user name and login name together. The
            // headers added after it must match the case labels in SelectUser.
            cmbSelectName.Items.Add("===全部===");
            try
            {
                for (int i = 0; i < num1; i++)
                {
                    // Skips the checkbox column, whose header is "选择", since it cannot be
                    // searched.
                    if (dgrd.Columns[i].Header.ToString().Trim() != "选择")
                    {
                        cmbSelectName.Items.Add(dgrd.Columns[i].Header.ToString());
                    }
                }
                cmbSelectName.SelectedIndex = 0;
            }
            catch
            {
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If no field is selected, ToString throws. The empty catch swallows the exception
                // and the grid is left unchanged.
                string strName = cmbSelectName.SelectedItem.ToString().Trim();//查询名称
                string strValue = txtSelectValue.Text.ToString().Trim(); //查询值
                if (string.IsNullOrEmpty(strValue))
                {
                    MessageBox.Show("请填写查询字段！");
                    return;
                }
                // The select-all box is cleared because filtering replaces the rows it applied to.
                checkBox1.IsChecked = false;
                SelectUser(strName, strValue);
            }
            catch
            { }
        }

        /// <summary>
        /// 初始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {

            // Shows the cached full list again without calling the service.
            dgrdUser.ItemsSource = OPopedomList;
        }

        private void butQuery_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts the loading chain: departments, then posts and users.
            DepartmentQuery();
            this.dgrdUser.LoadingRow += new EventHandler<DataGridRowEventArgs>(Grid_LoadingRow);
        }

        void Grid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }
        
        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The time of each button release is stored in the grid's Tag. A second release within
            // 300 ms of the previous one counts as a double click. For example, releases at 0.100
            // s and 0.350 s are 250 ms apart, so the second one selects the row.
            TimeSpan time = DateTime.Now.TimeOfDay;
            if (dgrdUser.Tag != null)
            {
                TimeSpan spanTime = (TimeSpan)dgrdUser.Tag;
                if ((time - spanTime) < TimeSpan.FromMilliseconds(300))//300毫秒
                {
                    //DoubleClick
                    Popedom DepartmentInfo = (Popedom)dgrdUser.SelectedItem;
                    // Stores the double-clicked user's ID, name and login name and closes the
                    // dialog. In this case SelectList is not filled.
                    this.UserID = DepartmentInfo.UserID;
                    this.UserName = DepartmentInfo.UserName;
                    this.LoginName = DepartmentInfo.LoginName;
                    this.DialogResult = true;

                    
                }
            }
            // Tag is updated on every release, so each click is compared only with the one just
            // before it.
            dgrdUser.Tag = time;
        }

        /// <summary>
        /// 用户条件查询
        /// </summary>
        /// <param name="FieldName">查询名称</param>
        /// <param name="FieldValue">查询值</param>
        private void SelectUser(string FieldName, string FieldValue)
        {
            try
            {
                // Each case is a case-sensitive substring test with IndexOf, so a search for "D1"
                // also matches "D10". The department, post and role cases compare IDs, not names.
                // An unknown field name hits the default case, which leaves the previous
                // PopedomList in place and shows it again. A null field in any user throws, and
                // the catch keeps the current grid.
                switch (FieldName)
                {
                    case "===全部===":
                        PopedomList = OPopedomList.Where(
                            t => (t.UserID.IndexOf(FieldValue) >= 0
                                || t.UserName.IndexOf(FieldValue) >= 0
                                || t.LoginName.IndexOf(FieldValue) >= 0
                                )).ToList();
                        break;
                    case "用户编码":
                        PopedomList = OPopedomList.Where(t => t.UserID.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "用户名称":
                        PopedomList = OPopedomList.Where(t => t.UserName.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "登录名称":
                        PopedomList = OPopedomList.Where(t => t.LoginName.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "部门":
                        PopedomList = OPopedomList.Where(t => t.DepartmentID.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "岗位":
                        PopedomList = OPopedomList.Where(t => t.PostID.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "角色":
                        PopedomList = OPopedomList.Where(t => t.RoleID.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    default:
                        break;
                }
               
                dgrdUser.ItemsSource = PopedomList;
            }
            catch
            { }
        }
        #endregion

        #region 树点击事件
        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                TreeViewItem li = (TreeViewItem)(sender as TreeView).SelectedItem;
                // The filter runs only when the selected item has a parent. The node's DataContext
                // holds the department ID set when the tree was built.
                if (null != li.Parent)
                {

                    string DepartmentID = li.DataContext.ToString();
                    if (DepartmentID == "")
                    {
                        DepartmentID = DepartmentId;
                    }
                    SelectUser("部门", DepartmentID);
                }
            }
            catch
            { }
        }

        private void tevPost_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                TreeViewItem li = (TreeViewItem)(sender as TreeView).SelectedItem;
                // Filters the grid to users whose PostID contains the clicked node's post ID.
                string PostID = li.DataContext.ToString();
                SelectUser("岗位", PostID);
            }
            catch
            { }
        }

        private void tevRole_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                TreeViewItem li = (TreeViewItem)(sender as TreeView).SelectedItem;
                // Uses the node's DataContext as a role ID for the role filter.
                string RoleID = li.DataContext.ToString();
                SelectUser("角色", RoleID);
            }
            catch
            { }
        }
        #endregion         

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            // Sets the checkbox of each row whose cells exist to match the select-all box. Rows
            // without created cells are left as they are.
            if (null != dgrdUser.ItemsSource)
            {
                if (checkBox1.IsChecked.Value)
                {
                    foreach (object obj in dgrdUser.ItemsSource)
                    {
                        if (null != dgrdUser.Columns[0].GetCellContent(obj))
                        {
                            CheckBox cbxSelect = dgrdUser.Columns[0].GetCellContent(obj).FindName("chkSelect") as CheckBox;
                            cbxSelect.IsChecked = true;
                        }

                    }
                }
                else
                {
                    foreach (object obj in dgrdUser.ItemsSource)
                    {                        
                        if (null != dgrdUser.Columns[0].GetCellContent(obj))
                        {
                            CheckBox cbxSelect = dgrdUser.Columns[0].GetCellContent(obj).FindName("chkSelect") as CheckBox;
                            cbxSelect.IsChecked = false;
                        }
                    }
                }
            }

        }

        private void dgrdUser_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Each time a row finishes loading, the pre-selection is applied again across the
            // whole grid, so rows created later (for example after scrolling) also get ticked.
            e.Row.Loaded += new RoutedEventHandler((s1, e1) =>
            {
                LoadUser(UserAllID.ToString());
            });
        }

        private void LoadUser(string UserAllID)
        {
            if (null != dgrdUser.ItemsSource)
            {
                foreach (object obj in dgrdUser.ItemsSource)
                {
                    Popedom user = (Popedom)obj;
                    // The test is a substring check against the constructor's ID string, so that
                    // string may hold several IDs in any separated form. Matching rows are only
                    // ever ticked here, never cleared.
                    if (UserAllID.Contains(user.UserID))
                    {
                        if (null != dgrdUser.Columns[0].GetCellContent(obj))
                        {
                            CheckBox cbxSelect = dgrdUser.Columns[0].GetCellContent(obj).FindName("chkSelect") as CheckBox;
                            cbxSelect.IsChecked = true;
                        }
                    }
                }
            }
        }
    }
}

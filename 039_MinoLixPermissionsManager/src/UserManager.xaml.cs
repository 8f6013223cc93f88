/*
 * Shows a page that lists user permission records (Popedom) in a paged grid. The user picks which
 * records to load through three trees (departments, roles and posts) or through a text search.
 * Each tree and each query is filled by an asynchronous call on a fresh
 * EMUserRoleManagerServerClient, and its Completed handler does the binding; loading departments
 * chains on to loading posts. Tree selections and buttons all go through
 * QueryDataFromtevDepartment, whose results reach DataGridBinding, passing through SelectUser
 * first when bFalg is set. QueryType records how the grid was last filled, so RefreshDataGrid can
 * repeat that load after a dialog closes with DialogResult true or a user is deleted.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using MinoLix.SLControlLib;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using MinoLix.PermissionsManager.PublicCommont;

namespace MinoLix.PermissionsManager
{
    public partial class UserManager : System.Windows.Controls.Page
    {
        /// <summary>
        /// The piToken of this instance is the first argument of every service call made by this
        /// page.
        /// </summary>
        private CommontPublic CommontPublic = new CommontPublic();
        //组织
        ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();
        //角色
        ObservableCollection<Role> RoleList = new ObservableCollection<Role>();
        //岗位
        ObservableCollection<PostEntity> PostList = new ObservableCollection<PostEntity>();
        //所有用户权限
        List<Popedom> PopedomList = new List<Popedom>();
        /// <summary>
        /// While true, the next DataGridBinding call only stores its list in PopedomList and does
        /// not bind the grid; that first call clears the flag.
        /// </summary>
        bool IsFrist = true;
        /// <summary>
        /// Guards Page_Loaded so the initial queries run once per page instance, even if Loaded
        /// fires again.
        /// </summary>
        bool IsRecurLoad = true;

        /// <summary>
        /// Read from the "UserCode" application resource; it is passed to the role query.
        /// </summary>
        private string UserID = ""; //用户ID
        /// <summary>
        /// Read from the "DepartmentID" application resource; it is used when a selected department
        /// node has an empty DataContext.
        /// </summary>
        private string DepartmentId = "";//机构ID
        /// <summary>
        /// AddDepartmentTreeNode builds this as a comma-separated list of quoted ids, for example
        /// "'D1','D2'" once the trailing comma is trimmed. It is sent as the department filter when
        /// the active tree has no selected node.
        /// </summary>
        private string DepartmentIDAll = ""; //DepartmentId + 下级Id

        /// <summary>
        /// Page size of the PagedCollectionView built in DataGridBinding.
        /// </summary>
        int PageSize = 20; //每页显示的记录数
        string FieldName = "";//查询字段名称
        string FieldValue = "";//查询字段的值
        /// <summary>
        /// Set by butQuery_Click and by RefreshDataGrid case 1. It tells the department completion
        /// handler to filter the result through SelectUser, and that handler clears it.
        /// </summary>
        bool bFalg = false;//是否加载查询数据
        /// <summary>
        /// 查询权限类型
        /// </summary>
        int QueryType = 0; //0 = 树形节点查询查询权限  1=条件查询权限  2 = 列表查询权限
        /// <summary>
        /// Lets only the first root-level department node start out selected when the tree is
        /// built.
        /// </summary>
        bool BTreeflag = true;

        public UserManager()
        {
            // Any exception from these steps, including one from a missing resource entry, is
            // caught: a message is shown and UserID and DepartmentId stay empty.
            try
            {
                InitializeComponent();
                UserID = Application.Current.Resources["UserCode"].ToString();
                DepartmentId = Application.Current.Resources["DepartmentID"].ToString();
            }
            catch (Exception)
            {

                Message.InfoMessage("集成参数");
            }
        }

        /// <summary>
        /// 下拉框绑定
        /// </summary>
        private void GetColumnName()
        {
            // These entries must equal the case labels in SelectUser, which switches on the chosen
            // text; index 0 searches every field.
            cmbSelectName.Items.Add("==全部==");
            cmbSelectName.Items.Add("用户编号");
            cmbSelectName.Items.Add("用户名称");
            cmbSelectName.Items.Add("登录名称");
            cmbSelectName.Items.Add("角色名称");
            cmbSelectName.Items.Add("岗位名称");
            cmbSelectName.Items.Add("所属机构");
            cmbSelectName.SelectedIndex = 0;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        //绑定机构
        private void DepartmentQuery()
        {
            // Each call uses a new client and attaches the handler before the call starts, so the
            // handler serves only this request.
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            emClient.QueryDepartmentAsync(CommontPublic.piToken, "");
        }

        void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            // On error nothing is shown, and the post tree is not loaded either, because PostQuery
            // is only called from this handler after success.
            if (null == e.Error)
            {
                DepartmentList = e.Result;
                if (null == DepartmentList)//没有绑定机构
                {
                    return;
                }
                //绑定机构
                AddDepartmentTreeNode("-1", null);

                if (DepartmentIDAll != "")
                {
                    // Drops the trailing comma, so "'D1','D2'," becomes "'D1','D2'".
                    DepartmentIDAll = DepartmentIDAll.Substring(0, DepartmentIDAll.Length - 1);
                }
                //绑定岗位
                PostQuery();
            }
        }
        //得到父节点
        private void ParentTreeNode(string DepartmentID, TreeViewItem treeViewItem)
        {
            // Wraps treeViewItem in a new expanded node titled with the parent department's name,
            // then recurses from that parent's own parent id using the new node. When the
            // looked-up department's parent is "-1", or the id is not found, the node in hand is
            // added at the tree root. Wrapper nodes get an empty DataContext, which the department
            // selection handler replaces with DepartmentId.
            List<Department> lst;
            try
            {
                lst = (from t in DepartmentList where t.DepartmentID == DepartmentID select t).ToList();

                if (lst.Count > 0)
                {
                    foreach (Department info in lst)
                    {
                        if (info.PDepartmentID != "-1")
                        {
                            var mytemp = (from t in DepartmentList where t.DepartmentID == info.PDepartmentID select t).ToList();

                            TreeViewItem tve = new TreeViewItem();
                            tve.IsExpanded = true;
                            // Indexing [0] throws when the parent id is absent from
                            // DepartmentList; the catch below rethrows the exception unchanged to
                            // the caller.
                            Department infotemp = mytemp[0];
                            tve.Header = infotemp.DepartmentName;
                            tve.DataContext = "";
                            tve.Items.Add(treeViewItem);

                            //递归调用
                            ParentTreeNode(infotemp.PDepartmentID, tve);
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
            catch (Exception)
            {

                throw;
            }
        }

        #region//绑定角色

        private void RoleQuery()
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryAllRoleCompleted += new EventHandler<QueryAllRoleCompletedEventArgs>(emClient_QueryAllRoleCompleted);
            // Unlike the department and post queries, this passes the current UserID instead of an
            // empty string.
            emClient.QueryAllRoleAsync(CommontPublic.piToken, UserID);
        }

        void emClient_QueryAllRoleCompleted(object sender, QueryAllRoleCompletedEventArgs e)
        {
            // A service error is ignored without a message, and a null result leaves the previous
            // role tree in place.
            if (null == e.Error)
            {
                RoleList = e.Result;

                if (null == RoleList)//没有绑定角色
                {
                    return;
                }
                // Cleared first so that a reload replaces the nodes rather than appending to them.
                tevRole.Items.Clear();
                //绑定角色
                AddRoleTreeNode();
            }
        }

        #endregion

        #region //绑定岗位
        private void PostQuery()
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.AllPostQueryCompleted += new EventHandler<AllPostQueryCompletedEventArgs>(emClient_AllPostQueryCompleted);
            emClient.AllPostQueryAsync(CommontPublic.piToken, "");
        }


        void emClient_AllPostQueryCompleted(object sender, AllPostQueryCompletedEventArgs e)
        {
            // Of the three tree loaders, only this handler reports a service error to the user.
            if (null == e.Error)
            {
                PostList = e.Result;

                if (null == PostList)//没有绑定岗位
                {
                    return;
                }
                tevPost.Items.Clear();
                //绑定岗位
                AddPostTreeNode();
            }
            else
            {
                Message.InfoMessage(e.Error.ToString());
            }
        }
        #endregion

        //添加机构树
        private void AddDepartmentTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Depth-first: each department whose parent is ParentID gets a node, placed under
                // treeViewItem or at the root when that is null, and its children are added before
                // the next sibling. For example, root A with child B plus root C yields
                // "'A','B','C',".
                var department = (from info in DepartmentList where info.PDepartmentID == ParentID select info).ToList();
                if (department.Count > 0)
                {
                    foreach (Department info in department)
                    {
                        TreeViewItem tve = new TreeViewItem();
                        tve.IsExpanded = true;
                        tve.Header = info.DepartmentName;
                        // The department id kept in DataContext is read back by the selection
                        // handler and by queryDataTerrView.
                        tve.DataContext = info.DepartmentID;
                        if (treeViewItem == null)
                        {
                            // BTreeflag is cleared after the first root node, so no later root
                            // node is preselected.
                            if (BTreeflag)
                            {
                                tve.IsSelected = true;
                                BTreeflag = false;
                            }
                            tevDepartment.Items.Add(tve);
                            DepartmentIDAll = DepartmentIDAll + "'" + tve.DataContext + "',";
                        }
                        else
                        {
                            treeViewItem.Items.Add(tve);
                            DepartmentIDAll = DepartmentIDAll + "'" + tve.DataContext + "',";
                        }
                        AddDepartmentTreeNode(info.DepartmentID, tve);
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception while building is shown to the user and stops the remaining nodes
                // at that level from being added.
                Message.InfoMessage(ex.Message);
            }
        }

        //添加角色树
        private void AddRoleTreeNode()
        {
            try
            {
                // One flat level; the RoleID in DataContext is what tevRole_SelectedItemChanged
                // sends to the service.
                foreach (Role role in RoleList)
                {
                    TreeViewItem tve = new TreeViewItem();
                    tve.IsExpanded = true;
                    tve.Header = role.RoleNAME;
                    tve.DataContext = role.RoleID;
                    tevRole.Items.Add(tve);
                }

            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        //添加岗位树
        private void AddPostTreeNode()
        {
            try
            {
                // Same flat shape for posts; the PostID in DataContext feeds
                // tevPost_SelectedItemChanged.
                foreach (PostEntity post in PostList)
                {
                    TreeViewItem tve = new TreeViewItem();
                    tve.IsExpanded = true;
                    tve.Header = post.PostName;
                    tve.DataContext = post.PostID;
                    tevPost.Items.Add(tve);
                }

            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }

        }

        #region//机构
        /*
        1、给查询数据库的关键字段值赋值。
        2、调用查询数据库的方法进行查询
        3、返回查询的结果数据
        */
        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item = (TreeViewItem)(sender as TreeView).SelectedItem;
            if (null == item.Parent)//没有选择树节点
            {
                return;
            }

            string DepartmentID = item.DataContext.ToString();
            // An empty DataContext comes from the header-only nodes that ParentTreeNode builds;
            // the user's own DepartmentId is used in its place.
            if (DepartmentID == "")
            {
                DepartmentID = DepartmentId;
            }
            // Quoted like the entries of DepartmentIDAll, so D7 becomes 'D7' and the service gets
            // one format for single and multiple ids.
            DepartmentID = "'" + DepartmentID + "'";

            // QueryType 0 makes RefreshDataGrid re-read the current tree selection.
            QueryType = 0;

            QueryDataFromtevDepartment(DepartmentID, "Department");
        }
        /*
        调用服务
        */
        private void QueryDataFromtevDepartment(string strID, string Type)
        {
            // A new client is used for each call. Type picks the service operation and its
            // Completed handler, and any other Type makes no call. Department ids arrive quoted;
            // role and post ids arrive unquoted.
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();

            switch (Type)
            {
                case "Department":

                    emClient.DepartmentPopedomQueryCompleted += new EventHandler<DepartmentPopedomQueryCompletedEventArgs>(emclient_DepartmentPopedomQueryCompleted);
                    emClient.DepartmentPopedomQueryAsync(CommontPublic.piToken, strID);
                    break;
                case "Role":

                    emClient.RolePopedomQueryCompleted += new EventHandler<RolePopedomQueryCompletedEventArgs>(emclient_RolePopedomQueryCompleted);
                    emClient.RolePopedomQueryAsync(CommontPublic.piToken, strID);
                    break;
                case "Post":

                    emClient.PostPopedomQueryCompleted += new EventHandler<PostPopedomQueryCompletedEventArgs>(emclient_PostPopedomQueryCompleted);
                    // The post query takes an extra "-1" argument that the other two operations do
                    // not have.
                    emClient.PostPopedomQueryAsync(CommontPublic.piToken, strID, "-1");
                    break;
                default:
                    break;
            }
        }
        /*
        完成服务返回的数据
        绑定列表。
        */
        void emclient_DepartmentPopedomQueryCompleted(object sender, DepartmentPopedomQueryCompletedEventArgs e)
        {
            // Errors and null results leave the grid unchanged.
            if (null == e.Error)
            {
                if (null == e.Result)
                {
                    return;
                }
                // In search mode the whole result replaces PopedomList before filtering, so the
                // search runs over the latest server data. bFalg is then reset so that later tree
                // selections bind directly.
                if (bFalg)//是否查询数据筛选
                {
                    PopedomList = e.Result.ToList();
                    SelectUser(FieldName, FieldValue);
                    bFalg = false;
                }
                else
                {
                    // Goes through DataGridBinding, so while IsFrist is still set this result is
                    // only cached.
                    DataGridBinding(e.Result.ToList());
                }
            }
        }
        #endregion
        #region//角色
        private void tevRole_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item = (TreeViewItem)(sender as TreeView).SelectedItem;
            // Role ids are sent as they are, without the quotes added for departments.
            string RoleID = item.DataContext.ToString();
            QueryType = 0;

            QueryDataFromtevDepartment(RoleID, "Role");
        }

        void emclient_RolePopedomQueryCompleted(object sender, RolePopedomQueryCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                if (null == e.Result)
                {
                    return;
                }
                // Role results never pass through SelectUser, even when bFalg is set.
                DataGridBinding(e.Result.ToList());
            }
        }
        #endregion
        #region//岗位
        private void tevPost_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item = (TreeViewItem)(sender as TreeView).SelectedItem;
            string PostID = item.DataContext.ToString();
            QueryType = 0;

            QueryDataFromtevDepartment(PostID, "Post");
        }

        void emclient_PostPopedomQueryCompleted(object sender, PostPopedomQueryCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                if (null == e.Result)
                {
                    return;
                }
                // Post results likewise bind directly, regardless of bFalg.
                DataGridBinding(e.Result.ToList());
            }
        }
        #endregion

        #region//查看权限维护
        private void btnPermissionBrowser_Click(object sender, RoutedEventArgs e)
        {
            // With no row selected, a message is shown and nothing opens.
            Popedom UserModel = (Popedom)dgUser.SelectedItem;
            if (null == UserModel)
            {
                Message.InfoMessage("请选择用户！");
                return;
            }

            string a = "查看权限";
            CWQueryPermissions wp = new CWQueryPermissions(UserModel.UserID, UserModel.UserName, a);
            wp.m_bIsUser = true;
            wp.Show();
        }
        #endregion
        #region//设置权限维护
        private void btnPermissionsUpdate_Click(object sender, RoutedEventArgs e)
        {
            Popedom UserModel = (Popedom)dgUser.SelectedItem;
            if (null == UserModel)
            {
                Message.InfoMessage("请选择用户！");
                return;
            }

            // Same dialog and arguments as the browse button; only the mode text passed to the
            // dialog differs.
            string a = "设置权限";
            CWQueryPermissions wp = new CWQueryPermissions(UserModel.UserID, UserModel.UserName, a);
            wp.m_bIsUser = true;
            wp.Show();
        }
        #endregion

        #region//页面加载

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // DepartmentQuery also loads posts once departments arrive, while roles load at the
            // same time; the combo is filled synchronously. The service calls may complete in any
            // order.
            if (IsRecurLoad)
            {
                #region//初始绑定数据
                DepartmentQuery();//绑定机构
                RoleQuery();//绑定角色
                GetColumnName();
                // With IsFrist still true, whichever department, role or post result reaches
                // DataGridBinding first is stored in PopedomList rather than shown.
                QueryDataFromtevDepartment("", "Department");
                #endregion

                IsRecurLoad = false;
            }
        }
        #endregion
        //用户权限
        private void btnUserAll_Click(object sender, RoutedEventArgs e)
        {
            // QueryType 2 makes later refreshes repeat this unfiltered load.
            QueryType = 2;
            QueryDataFromtevDepartment("", "Department");
        }
        //用户维护
        private void btnUserAdd_Click(object sender, RoutedEventArgs e)
        {
            //新增用户
            CWAddOrUpdateUser cw = new CWAddOrUpdateUser();
            cw.TitleName = "添加用户";
            cw.Show();
            // Subscribing after Show still works because Closed fires only when the window closes;
            // the handler detaches itself afterwards.
            cw.Closed += new EventHandler(CWAddOrUpdateUser_Closed);
        }

        /// <summary>
        /// 批量添加用户
        /// </summary>
        private void btnUserAddPL_Click(object sender, RoutedEventArgs e)
        {
            //新增用户
            CWUserAddPL cw = new CWUserAddPL();
            cw.Show();
            // The batch dialog's handler reloads the grid only when DialogResult is true.
            cw.Closed += new EventHandler(CWUserAddPL_Closed);
        }
        private void CWUserAddPL_Closed(object sender, EventArgs e)
        {
            var childWindow = (CWUserAddPL)sender;
            //判断是否选择完成
            if (childWindow.DialogResult == true)
            {
                RefreshDataGrid();
            }
        }

        /// <summary>
        /// Shared by the add and edit buttons; a true DialogResult reloads the grid in the way
        /// QueryType records.
        /// </summary>
        void CWAddOrUpdateUser_Closed(object sender, EventArgs e)
        {
            CWAddOrUpdateUser ci = (CWAddOrUpdateUser)sender;
            if (ci.DialogResult == true)
            {
                RefreshDataGrid();
            }
            ci.Closed -= new EventHandler(CWAddOrUpdateUser_Closed);
        }

        #region//按树节点刷新查询
        private void queryDataTerrView()
        {
            // Only one tab in a tab control is selected at a time, so at most one branch runs.
            // When the active tree has no selected node, the full DepartmentIDAll list is sent
            // instead.
            if (tbiDepartment.IsSelected)
            {
                if (null == tevDepartment.SelectedItem)
                {
                    QueryDataFromtevDepartment(this.DepartmentIDAll, "Department");
                    return;
                }
                TreeViewItem temp = (TreeViewItem)tevDepartment.SelectedItem;
                string ID = temp.DataContext.ToString();
                // Quoted to match the format used by tevDepartment_SelectedItemChanged.
                ID = "'" + ID + "'";
                QueryDataFromtevDepartment(ID, "Department");
            }

            if (tbiRole.IsSelected)
            {
                if (null == tevRole.SelectedItem)
                {
                    QueryDataFromtevDepartment(this.DepartmentIDAll, "Department");
                    return;
                }
                TreeViewItem temp = (TreeViewItem)tevRole.SelectedItem;
                string RoleID = temp.DataContext.ToString();
                QueryDataFromtevDepartment(RoleID, "Role");
            }

            if (tbiPost.IsSelected)
            {
                if (null == tevPost.SelectedItem)
                {
                    QueryDataFromtevDepartment(this.DepartmentIDAll, "Department");
                    return;
                }
                TreeViewItem temp = (TreeViewItem)tevPost.SelectedItem;
                string PostID = temp.DataContext.ToString();

                QueryDataFromtevDepartment(PostID, "Post");
            }
        }
        #endregion
        //修改
        private void btnUserUpdate_Click(object sender, RoutedEventArgs e)
        {
            //修改用户
            CWAddOrUpdateUser cw = new CWAddOrUpdateUser();
            cw.TitleName = "修改用户";
            // The selected row, or null when no row is selected, is handed to the dialog as the
            // record to edit.
            cw.PopedomUpdate = (Popedom)dgUser.SelectedItem;
            cw.Show();
            cw.Closed += new EventHandler(CWAddOrUpdateUser_Closed);
        }

        //删除
        private void btnUserDelete_Click(object sender, RoutedEventArgs e)
        {
            Popedom Mypopedom = new Popedom();//删除用户

            if (null != dgUser.SelectedItem)
            {
                Mypopedom = (Popedom)dgUser.SelectedItem;

                // A row whose UserID is exactly "Admin" is refused before any confirmation is
                // shown.
                if (Mypopedom.UserID == "Admin")
                {
                    Message.InfoMessage("系统管理员不能够删除！");
                    return;
                }

                var strMessage = "是否删除名称为：";
                strMessage += Mypopedom.UserName;
                strMessage += "  的用户。";
                CustomMessage custommessages = new CustomMessage(strMessage, CustomMessage.MessageType.Confirm);
                // The service call happens only when OK is clicked. The lambda captures Mypopedom,
                // so the row chosen here is the one deleted even if the selection changes before
                // OK.
                custommessages.OKButton.Click += (obj, args) =>
                {
                    EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
                    emClient.deleteUserPopeDomCompleted += new EventHandler<deleteUserPopeDomCompletedEventArgs>(emClient_deleteUserPopeDomCompleted);
                    emClient.deleteUserPopeDomAsync(CommontPublic.piToken, Mypopedom.UserID);
                };
                custommessages.Show();
            }
            else
            {
                Message.InfoMessage("请选择你要删除的用户！");
            }
        }
        void emClient_deleteUserPopeDomCompleted(object sender, deleteUserPopeDomCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                // This local string shadows the Message class, which is why the call below uses
                // the fully qualified name.
                string Message = "";
                // A positive count means rows were deleted, and the grid then reloads as QueryType
                // records.
                if (e.Result > 0)
                {
                    Message = "删除成功";
                    RefreshDataGrid();
                }
                else
                {
                    Message = "删除失败";
                }
                MinoLix.SLControlLib.Message.InfoMessage(Message);
            }
        }

        //人员权限同步
        private void btnSynchronous_Click(object sender, RoutedEventArgs e)
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.UpdatePopedomCompleted += new EventHandler<UpdatePopedomCompletedEventArgs>(emclient_UpdatePopedomCompleted);
            emClient.UpdatePopedomAsync(CommontPublic.piToken);
        }
        void emclient_UpdatePopedomCompleted(object sender, UpdatePopedomCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                // A positive count is reported as success, and zero or less as nothing to
                // synchronise; service errors show nothing.
                if (e.Result > 0)
                {
                    MinoLix.SLControlLib.Message.InfoMessage("模块同步成功！");
                }
                else
                {
                    MinoLix.SLControlLib.Message.InfoMessage("没有要同步的模块！");
                }
            }
        }
        //Grid的DataGridCheckBoxColumn点中行即可选中。
        private void dgUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            dgUser.BeginEdit();
        }
        //条件查询
        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            // cmbSelectName holds plain strings, so SelectedValue is the label text that
            // SelectUser switches on.
            FieldName = cmbSelectName.SelectedValue.ToString().Trim();
            FieldValue = txtSelectValue.Text.ToString().Trim();
            // bFalg routes the next department result through SelectUser; QueryType 1 makes
            // refreshes repeat this search with the stored field and value.
            bFalg = true;
            QueryType = 1;
            // The server returns the unfiltered department result, and the filtering happens on
            // the client.
            QueryDataFromtevDepartment("", "Department");
        }

        /// <summary>
        /// 根据条件筛选数据
        /// </summary>
        private void SelectUser(string FieldName, string FieldValue)
        {
            // Any exception, such as one from a null field in a record, is swallowed and the grid
            // keeps its previous contents.
            try
            {
                List<Popedom> lst = new List<Popedom>();
                // Matching is a case-sensitive substring test using String.IndexOf, and an empty
                // FieldValue matches every row. For example, "al" on UserName keeps "alice" but
                // not "Alice".
                switch (FieldName)
                {
                    case "==全部==":
                        lst = (from t in PopedomList
                               where t.UserID.IndexOf(FieldValue) >= 0 || t.UserName.IndexOf(FieldValue) >= 0
            || t.LoginName.IndexOf(FieldValue) >= 0 || t.PostName.IndexOf(FieldValue) >= 0 || t.RoleName.IndexOf(FieldValue) >= 0
            || t.DepartmentName.IndexOf(FieldValue) >= 0
                               select t).ToList();
                        break;
                    case "用户编号":
                        lst = (from t in PopedomList where t.UserID.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    case "用户名称":
                        lst = (from t in PopedomList where t.UserName.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    case "登录名称":
                        lst = (from t in PopedomList where t.LoginName.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    case "角色名称":
                        lst = (from t in PopedomList where t.RoleName.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    case "岗位名称":
                        lst = (from t in PopedomList where t.PostName.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    case "所属机构":
                        lst = (from t in PopedomList where t.DepartmentName.IndexOf(FieldValue) >= 0 select t).ToList();
                        break;
                    // An unknown field label leaves lst empty, so an empty grid is bound.
                    default:
                        break;
                }

                //绑定筛选后的数据
                DataGridBinding(lst);
            }
            catch (Exception)
            {

            }
        }
        //绑定数据
        private void DataGridBinding(List<Popedom> UserList)
        {
            // The first call only caches its list for SelectUser; every later call builds a new
            // paged view.
            if (IsFrist)
            {
                PopedomList = UserList;
                IsFrist = false;
            }
            else
            {
                // Grid and pager share one PagedCollectionView, so paging moves the grid's rows;
                // 45 records with PageSize 20 give pages of 20, 20 and 5.
                PagedCollectionView pagedCollection = new PagedCollectionView(UserList);
                pagedCollection.PageSize = PageSize;
                dtpg.Source = pagedCollection;
                dtpg.DataContext = pagedCollection;

                dgUser.ItemsSource = pagedCollection;
            }
        }

        private void RefreshDataGrid()
        {
            // Replays the last kind of load: 0 reads the current tree selection, 1 reruns the
            // search with the stored FieldName and FieldValue, and 2 reloads everything.
            switch (QueryType)
            {
                case 0:
                    queryDataTerrView();
                    break;
                case 1:
                    // bFalg was cleared after the previous search, so it is set again to filter
                    // the new result.
                    bFalg = true;
                    QueryDataFromtevDepartment("", "Department");
                    break;
                case 2:
                    QueryDataFromtevDepartment("", "Department");
                    break;
                default:
                    break;
            }
        }
    }
}

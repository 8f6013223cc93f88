/*
 * A Silverlight child window for choosing the users that belong to one role. Loading runs three
 * asynchronous service calls in a fixed chain. The first fetches departments, builds the
 * department tree and collects their ids. The second fetches the role's current members. The third
 * fetches the users of the collected departments, leaving out anyone who is already a member. The
 * move buttons only shift entries between the candidate grid and the member grid in memory, and OK
 * sends the member collection to AddUserToRole. ServiceUtil builds a new service client for every
 * request.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MinoLix.PermissionsManager;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using MinoLix.SLControlLib;
using System.ServiceModel;

namespace MinoLix.PermissionsManager
{
    public partial class CWSelect : ChildWindow
    {
        string UserID = "";
        string deparmentid = "";
        /// <summary>
        /// Role id as a string; it is sent to QueryRoleUser and stamped on every RoleUser created
        /// when users are moved into the role.
        /// </summary>
        string piRoleId;
        /// <summary>
        /// Id of the department last picked in the tree; users moved back out of the role are given
        /// this department, and it is null until a tree item has been selected.
        /// </summary>
        string DepartmentID;
        /// <summary>
        /// Single-quoted, comma-separated department ids, for example "'3','7'", passed as the
        /// filter to QueryUserForDepartment.
        /// </summary>
        string DepartmentIDAll = "";
        //角色部门     
        string RoleDepartmentName = "";
        /// <summary>
        /// Department id of the role; AddTreeNode compares it with each tree node's id to preselect
        /// that node, and GetDepartment splits it on '&gt;'.
        /// </summary>
        string RoleDepartmentValue = "";

        /// <summary>
        /// 所有用户数据
        /// </summary>
        private ObservableCollection<User> UserList = new ObservableCollection<User>();

        /// <summary>
        /// 部门数据
        /// </summary>
        private ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();

        /// <summary>
        ///被选择的用户数据
        /// </summary>
        private ObservableCollection<RoleUser> RoleUserSelectList = new ObservableCollection<RoleUser>();

        /// <summary>
        /// 选择数据
        /// </summary>
        private List<User> SelectUserList = new List<User>();

        /// <summary>
        /// Supplies piToken, which is passed as the first argument of every service call.
        /// </summary>
        PublicCommont.CommontPublic CommontPublic = new PublicCommont.CommontPublic();

        public CWSelect(Role MyRole)
        {
            InitializeComponent();
            // The role's id and department are copied into fields before Loaded starts the service
            // chain that reads them.
            piRoleId = MyRole.RoleID.ToString();
            RoleDepartmentValue = MyRole.DepartmentID;
            RoleDepartmentName = MyRole.DepartmentNAME;
            UserID = Application.Current.Resources["UserCode"].ToString();
            deparmentid = Application.Current.Resources["DepartmentID"].ToString();
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The save runs only if the user confirms in the message box; closing the box any
            // other way leaves the window open and sends nothing.
            CustomMessage MyCustomMessage = new CustomMessage("是否添加已选择用户？", CustomMessage.MessageType.MsgConfirm, null);
            MyCustomMessage.OKButton.Click += (obj, args) =>
            {
                DataSave(RoleUserSelectList);
                // DialogResult is set right after the asynchronous save starts, so the window
                // closes before emClient_AddUserToRoleCompleted reports the result.
                this.DialogResult = true;
            };
            MyCustomMessage.Show();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        #region 查询数据 

        /// <summary>
        /// 加载部门
        /// </summary>
        private void GetDepartment()
        {
            // Name and value are paths split on '>', and only the last segment of each is used;
            // for a value such as "1>5>12", the node gets id "12".
            string[] DepartmentNameArray = RoleDepartmentName.Split('>');
            string[] DepartmentValueArray = RoleDepartmentValue.Split('>');
            TreeViewItem treeViewItem = new TreeViewItem()
            {
                Header = DepartmentNameArray[DepartmentValueArray.Length - 1].ToString(),
                DataContext = DepartmentValueArray[DepartmentValueArray.Length - 1].ToString(),

                IsExpanded = true
            };
            tevDepartment.Items.Add(treeViewItem);
            // Replaces any earlier DepartmentIDAll with just the one quoted id and no trailing
            // comma.
            DepartmentIDAll = "'" + DepartmentValueArray[DepartmentValueArray.Length - 1] + "'";

        }

        /// <summary>
        /// 请求服务器 查询部门
        /// </summary>
        private void QueryDepartment()
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            emClient.QueryDepartmentAsync(CommontPublic.piToken, "");
        }

        /// <summary>
        /// 查询部门 回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // The returned collection replaces DepartmentList, and AddTreeNode and
                // ParentTreeNode both read from it.
                DepartmentList = e.Result;
                if (DepartmentList == null)
                {
                    return;
                }
                // "-1" is the parent id of top-level departments, so the tree is built from the
                // roots down.
                AddTreeNode("-1", null);
                if (DepartmentIDAll != "")
                {
                    // AddTreeNode leaves a trailing comma after each id, and this strips the last
                    // one, turning "'3','7'," into "'3','7'".
                    DepartmentIDAll = DepartmentIDAll.Substring(0, DepartmentIDAll.Length - 1);
                }
                // The role-member query runs only after DepartmentIDAll is complete, because its
                // callback goes on to start the user query that sends that list.
                QuerySelectUser();
            }
        }

        /// <summary>
        /// 父级树
        /// </summary>
        /// <param name="DepartmentID"></param>
        /// <param name="treeViewItem"></param>
        private void ParentTreeNode(string DepartmentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Builds the tree upward: the given item is wrapped in new nodes built by
                // following PDepartmentID links in DepartmentList, and the outermost node is added
                // to tevDepartment once a department with parent "-1" is reached, or an id with no
                // match in the list.
                var departmentTypeList = DepartmentList.Where(t => t.DepartmentID == DepartmentID).ToList();
                if (departmentTypeList.Count > 0)
                {
                    foreach (var info in departmentTypeList)
                    {
                        if (info.PDepartmentID != "-1")
                        {
                            var ParentList = DepartmentList.Where(t => t.DepartmentID == info.PDepartmentID).ToList();
                            TreeViewItem HeaderTreeViewItem = new TreeViewItem()
                            {
                                IsExpanded = true,
                            };
                            // If the parent id has no matching department, ParentList is empty,
                            // this indexing throws, and the catch below rethrows the exception.
                            Department ParentDepartment = ParentList[0];
                            HeaderTreeViewItem.Header = ParentDepartment.DepartmentName;
                            // The new node's DataContext holds the parent's own parent id, and the
                            // recursive call below also continues from that id.
                            HeaderTreeViewItem.DataContext = ParentDepartment.PDepartmentID;
                            HeaderTreeViewItem.Items.Add(treeViewItem);
                            ParentTreeNode(ParentDepartment.PDepartmentID, HeaderTreeViewItem);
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

        /// <summary>
        /// 请求服务器 查询所有用户
        /// </summary>
        private void QueryUser()
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryUserForDepartmentCompleted += new EventHandler<QueryUserForDepartmentCompletedEventArgs>(emClient_QueryUserForDepartmentCompleted);
            emClient.QueryUserForDepartmentAsync(CommontPublic.piToken, DepartmentIDAll);
        }
        /// <summary>
        /// 查询所有用户回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emClient_QueryUserForDepartmentCompleted(object sender, QueryUserForDepartmentCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                try
                {

                    if (null == e.Result)
                    {
                        return;
                    }
                    // Users already in the role are left out of both UserList and SelectUserList,
                    // so no one shows in both grids.
                    ObservableCollection<User> AllUser = new ObservableCollection<User>();
                    AllUser = e.Result;
                    string UserStr = "";
                    if (RoleUserSelectList != null)
                    {
                        for (int i = 0; i < RoleUserSelectList.Count; i++)
                        {
                            // Builds a string such as ",5,12" from the member ids.
                            UserStr += "," + RoleUserSelectList[i].UserID;
                        }
                        for (int i = 0; i < AllUser.Count; i++)
                        {
                            // Wrapping both sides in commas makes the match exact: with members 5
                            // and 12 the text is ",5,12,", so user 1 (",1,") is added and user 12
                            // (",12,") is skipped; without the delimiters, 1 would match inside
                            // 12.
                            if ((UserStr + ",").IndexOf("," + AllUser[i].UserID + ",") < 0)
                            {

                                UserList.Add(AllUser[i]);
                                SelectUserList.Add(AllUser[i]);
                            }
                        }
                    }
                    else
                    {
                        // Here UserList is replaced by the returned collection rather than
                        // appended to.
                        UserList = AllUser;

                        for (int i = 0; i < AllUser.Count; i++)
                        {
                            SelectUserList.Add(AllUser[i]);
                        }
                    }

                    // Exceptions in this block are swallowed, so on failure the candidate grid
                    // simply stays unbound.
                    dgrdAlluser.ItemsSource = UserList;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 请求服务器 查询已选择用户
        /// </summary>
        private void QuerySelectUser()
        {

            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryRoleUserCompleted += new EventHandler<QueryRoleUserCompletedEventArgs>(emClient_QueryRoleUserCompleted);
            emClient.QueryRoleUserAsync(CommontPublic.piToken, piRoleId);
        }
        /// <summary>
        /// 查询已选择用户 回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emClient_QueryRoleUserCompleted(object sender, QueryRoleUserCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // A null result returns before QueryUser, so in that case the candidate user list
                // is never requested.
                if (null == e.Result)
                {
                    return;
                }

                RoleUserSelectList = e.Result;

                dgrdSelectUser.ItemsSource = RoleUserSelectList;
                if (!(null == e.Result))
                {
                    // Puts the selection on the first member row.
                    dgrdSelectUser.SelectedIndex = 0;
                }
                QueryUser();
            }
        }
        /// <summary>
        /// 添加Treemenu
        /// </summary>
        private void AddTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Depth-first build: each department whose parent is ParentID becomes a node
                // holding its id in DataContext and its parent id in Tag, and the recursion then
                // adds its children beneath it.
                var departmentTypeList = DepartmentList.Where(info => info.PDepartmentID == ParentID).ToList();
                if (departmentTypeList.Count > 0)
                {

                    foreach (var info in departmentTypeList)
                    {
                        TreeViewItem HeaderTreeViewItem = new TreeViewItem()
                        {
                            IsExpanded = true,
                        };
                        HeaderTreeViewItem.Header = info.DepartmentName;
                        HeaderTreeViewItem.DataContext = info.DepartmentID;
                        HeaderTreeViewItem.Tag = info.PDepartmentID;
                        // Preselects the node whose id equals the role's department id.
                        if (HeaderTreeViewItem.DataContext.ToString() == RoleDepartmentValue.ToString())//部门一致
                        {
                            HeaderTreeViewItem.IsSelected = true;
                        }
                        if (treeViewItem == null)
                        {
                            tevDepartment.Items.Add(HeaderTreeViewItem);
                            // Every department visited is added to DepartmentIDAll, whatever its
                            // level, so the user query covers the whole tree.
                            DepartmentIDAll += "'" + info.DepartmentID + "',";
                        }
                        else
                        {
                            treeViewItem.Items.Add(HeaderTreeViewItem);
                            DepartmentIDAll += "'" + info.DepartmentID + "',";
                        }
                        AddTreeNode(info.DepartmentID, HeaderTreeViewItem);
                    }
                }
            }
            catch (Exception a)
            {
                // Any exception during the build is shown to the user, and the tree is left partly
                // built.
                Message.InfoMessage(a.Message);
            }

        }

        /// <summary>
        /// 按部门筛选用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Throws if there is no selected item, for example when the selection is cleared;
                // the empty catch swallows that.
                TreeViewItem selectItem = (TreeViewItem)(sender as TreeView).SelectedItem;
                if (null != selectItem.Parent)
                {
                    DepartmentID = selectItem.DataContext.ToString();
                    // SelectUserList becomes the users in the picked department only, and the
                    // Select All button moves exactly this list.
                    SelectUserList = UserList.Where(info => info.DepartmentID ==
                      DepartmentID).ToList();
                    dgrdAlluser.ItemsSource = SelectUserList;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            QueryDepartment();
        }
        /// <summary>
        /// 数据设置
        /// </summary>
        /// <param name="MoveUser">移动用户</param>
        /// <param name="MoveRoleUser">移动无角色用户</param>
        private void MoveItemAllSelect(List<User> MoveUser, List<RoleUser> MoveRoleUser)
        {
            // The direction depends only on which argument is null: a null MoveUser means members
            // go back to the candidate side ("<-"), and anything else means candidates become
            // members ("->").
            string strAdd = "";

            if (RoleUserSelectList == null)
            {
                RoleUserSelectList = new ObservableCollection<RoleUser>();
            }
            if (SelectUserList == null)
            {
                SelectUserList = new List<User>();
            }

            if (MoveUser == null)
            {
                strAdd = "<-";
            }
            else
            {
                strAdd = "->";
            }

            try
            {
                switch (strAdd)
                {
                    case "->":
                        foreach (User info in MoveUser)
                        {

                            // Each moved user becomes a new RoleUser holding just the user id,
                            // name and this role's id.
                            RoleUser MyRoleUser = new RoleUser();
                            MyRoleUser.UserID = info.UserID;
                            MyRoleUser.UserName = info.UserName;
                            MyRoleUser.RoleID = piRoleId;
                            RoleUserSelectList.Add(MyRoleUser);
                            // Removal is by reference, so the moved User objects must be the ones
                            // held in UserList and SelectUserList, as the button handlers pass.
                            UserList.Remove(info);
                            SelectUserList.Remove(info);
                        }
                        // SelectUserList is a plain List with no change notification, so both
                        // grids are set to null and then rebound to force them to show the new
                        // contents.
                        dgrdAlluser.ItemsSource = null;
                        dgrdSelectUser.ItemsSource = null;
                        dgrdAlluser.ItemsSource = SelectUserList;

                        dgrdSelectUser.ItemsSource = RoleUserSelectList;
                        break;
                    case "<-":
                        foreach (RoleUser info in MoveRoleUser)
                        {
                            User MyUser = new User();
                            MyUser.UserID = info.UserID;
                            MyUser.UserName = info.UserName;
                            // The returned user gets the department last picked in the tree rather
                            // than the one it came from, and null if nothing has been picked yet.
                            MyUser.DepartmentID = DepartmentID;

                            UserList.Add(MyUser);
                            SelectUserList.Add(MyUser);
                            RoleUserSelectList.Remove(info);
                        }
                        dgrdAlluser.ItemsSource = null;
                        dgrdSelectUser.ItemsSource = null;
                        dgrdAlluser.ItemsSource = SelectUserList;

                        dgrdSelectUser.ItemsSource = RoleUserSelectList;
                        break;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {

            // Copies SelectUserList first because MoveItemAllSelect removes items from that same
            // list; iterating it directly while removing would invalidate the enumeration.
            List<User> MoveUser = new List<User>();
            for (int i = 0; i < SelectUserList.Count; i++)
            {
                User info = new User();
                info = ((User)SelectUserList[i]);
                MoveUser.Add(info);
            }
            MoveItemAllSelect(MoveUser, null);
            if (!(null == dgrdAlluser.ItemsSource))
            {
                // Selects the first row of each grid after a move, provided the grid has an
                // ItemsSource.
                dgrdAlluser.SelectedIndex = 0;
            }
            if (!(null == dgrdSelectUser.ItemsSource))
            {
                dgrdSelectUser.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 选中用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectPart_Click(object sender, RoutedEventArgs e)
        {
            List<User> MoveUser = new List<User>();
            // The selected rows are copied into a separate list before the move, which changes the
            // grid's source and its selection.
            for (int i = 0; i < dgrdAlluser.SelectedItems.Count; i++)
            {
                User info = new User();
                info = (User)dgrdAlluser.SelectedItems[i];
                MoveUser.Add(info);
            }
            MoveItemAllSelect(MoveUser, null);
            if (!(null == dgrdAlluser.ItemsSource))
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (!(null == dgrdSelectUser.ItemsSource))
            {
                dgrdSelectUser.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 取消选中用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeletePart_Click(object sender, RoutedEventArgs e)
        {
            // Only the rows selected in the member grid are moved back to the candidate side.
            List<RoleUser> MoveRoleUser = new List<RoleUser>();
            for (int i = 0; i < dgrdSelectUser.SelectedItems.Count; i++)
            {
                RoleUser info = new RoleUser();
                info = (RoleUser)dgrdSelectUser.SelectedItems[i];
                MoveRoleUser.Add(info);
            }
            MoveItemAllSelect(null, MoveRoleUser);
            if (!(null == dgrdAlluser.ItemsSource))
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (!(null == dgrdSelectUser.ItemsSource))
            {
                dgrdSelectUser.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 取消全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            List<RoleUser> MoveRoleUser = new List<RoleUser>();
            // Takes a snapshot of all members, because MoveItemAllSelect removes each one from
            // RoleUserSelectList while it loops.
            for (int i = 0; i < RoleUserSelectList.Count; i++)
            {
                RoleUser info = new RoleUser();
                info = RoleUserSelectList[i];
                MoveRoleUser.Add(info);
            }
            MoveItemAllSelect(null, MoveRoleUser);
            if (!(null == dgrdAlluser.ItemsSource))
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (!(null == dgrdSelectUser.ItemsSource))
            {
                dgrdSelectUser.SelectedIndex = 0;
            }
        }

        #region 程序保存
        /// <summary>
        /// 程序保存
        /// </summary>
        /// <param name="piUpdateRoleUser">添加</param>
        private void DataSave(ObservableCollection<RoleUser> piUpdateRoleUser)
        {
            //防止为空
            if (RoleUserSelectList.Count < 1)
            {
                // A placeholder carrying only the role id is added so the collection sent still
                // names the role even when every member was removed; the caller passes this same
                // collection as piUpdateRoleUser.
                RoleUser rolUser = new RoleUser();
                rolUser.RoleID = piRoleId;
                RoleUserSelectList.Add(rolUser);
            }

            // Each call gets a new client from ServiceUtil, so the Completed handler is attached
            // exactly once for this request.
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.AddUserToRoleCompleted += new EventHandler<AddUserToRoleCompletedEventArgs>(emClient_AddUserToRoleCompleted);
            emClient.AddUserToRoleAsync(CommontPublic.piToken, piUpdateRoleUser);

        }

        /// <summary>
        /// 保存数据回调事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void emClient_AddUserToRoleCompleted(object sender, AddUserToRoleCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // A result of zero or above is reported as success, and a negative result as
                // failure.
                if (!(e.Result < 0))
                {
                    Message.InfoMessage("保存成功！");
                }
                else
                {
                    Message.InfoMessage("保存失败！");
                }
            }
            else
            {
                // A transport or service error is reported with its message appended.
                Message.InfoMessage("保存失败！" + e.Error.Message);
            }
        }
        #endregion
    }

    public class ServiceUtil
    {
        /// <summary> 
        ///  静态方法，加载要调用的接口 
        /// </summary> 
        /// <returns></returns> 
        public static EMUserRoleManagerServerClient GetServiceClient()
        {
            // Transport security is used only when the page was loaded over https, matched without
            // regard to case; otherwise messages go unsecured over plain http. Both size limits
            // are raised to Int32.MaxValue so large user or department lists are not rejected.
            return new EMUserRoleManagerServerClient(new BasicHttpBinding(Application.Current.Host.Source.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase) ?
            BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = 2147483647

            },
   new EndpointAddress(new Uri(Application.Current.Host.Source, "../SVC/EMUserRoleManagerServer.svc")));
        }
    }
}

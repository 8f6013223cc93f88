/*
 * Lets a user pick existing users from a list that can be filtered by department or search text,
 * and submit them in one batch to the EMUserRoleManagerServer service. On load it requests the
 * department list and the full user list at the same time. The departments become a tree rooted at
 * parent ID "-1", and the users fill the left grid. Three lists share the user state: OPopedomList
 * holds the server result, PopedomList the subset shown on the left, and SelectPopedomList the
 * users moved to the right grid. The move buttons shift users between the grids, tree selection
 * and the search box re-filter the left grid while hiding anyone already on the right, and OK
 * sends the right-hand list after a confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using MinoLix.PermissionsManager.PublicCommont;
using MinoLix.SLControlLib;
using System.Collections.ObjectModel;

namespace MinoLix.PermissionsManager
{
    public partial class CWUserAddPL : ChildWindow
    {
        /// <summary>
        /// Master copy of the last user query result; moving a user to the right removes it here,
        /// and moving it back re-adds it unless one with the same UserID is already present.
        /// </summary>
        ObservableCollection<Popedom> OPopedomList = new ObservableCollection<Popedom>();
        /// <summary>
        /// Users behind the left grid, a filtered view of OPopedomList by department or search; it
        /// is a plain List, so grids are reset to null and rebound to show changes.
        /// </summary>
        List<Popedom> PopedomList = new List<Popedom>();
        /// <summary>
        /// Users moved to the right grid; OK submits exactly these.
        /// </summary>
        List<Popedom> SelectPopedomList = new List<Popedom>();
        /// <summary>
        /// Department rows from the service, read by AddTreeNode to build the tree.
        /// </summary>
        ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();
        CommontPublic CommontPublic = new CommontPublic();

        private string UserID = "";//用户id
        private string deparmentid = "";//登录人所属部门
        private string piRoleId;

        private string DepartmentID;
        /// <summary>
        /// Comma-joined, single-quoted IDs of every department added to the tree, in depth-first
        /// order, e.g. "'01','0101','02'" once the trailing comma is stripped.
        /// </summary>
        private string DepartmentIDAll = "";
        private string RoleDepartmentName = "";
        private string RoleDepartmentValue = "";
        /// <summary>
        /// When true, the next user query result is filtered by the search field and text instead
        /// of shown whole; set by the query button and cleared once used.
        /// </summary>
        private bool Bflag = false;

        public CWUserAddPL()
        {
            InitializeComponent();
            // Both "UserCode" and "DepartmentID" must be in the application resources before the
            // window is built, or ToString fails on the missing entry.
            UserID = System.Windows.Application.Current.Resources["UserCode"].ToString(); ;
            deparmentid = System.Windows.Application.Current.Resources["DepartmentID"].ToString();//登录人员所属部门

        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {

            CustomMessage cmConfirm = new CustomMessage("是否添加已选择用户？", CustomMessage.MessageType.Confirm);
            // The save only runs if the confirmation's OK is clicked; closing it any other way
            // leaves the selection untouched.
            cmConfirm.OKButton.Click += (objs, args) =>
            {
                ObservableCollection<Popedom> ocConfirm = new ObservableCollection<Popedom>();
                // Copies the right-hand selection into an ObservableCollection, the type the
                // batch-add call takes.
                for (int i = 0; i < SelectPopedomList.Count; i++)
                {
                    Popedom Popedom = new Popedom();
                    Popedom = SelectPopedomList[i];
                    ocConfirm.Add(Popedom);
                }
                if (ocConfirm.Count > 0)
                {
                    DataSave(ocConfirm);

                }
                else
                {
                    Message.InfoMessage("没有要增加的用户！");

                }
            };
            cmConfirm.Show();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #region 部门树
        private void QueryDepartment()
        {
            EMUserRoleManagerServerClient EMClient = ServiceUtil.GetServiceClient();
            EMClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            // The empty string asks for departments with no name filter; the result arrives in
            // emClient_QueryDepartmentCompleted.
            EMClient.QueryDepartmentAsync(CommontPublic.piToken, ""/*piDepartmentName*/);
        }

        void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                // A service error or a null result leaves the tree empty with no message.
                DepartmentList = e.Result;
                if (null == DepartmentList)
                {
                    return;
                }
                // "-1" is the parent ID of top-level departments; passing null as the node adds
                // them directly to tevDepartment.
                AddTreeNode("-1", null);
                if (DepartmentIDAll != "")
                {
                    // Drops the trailing comma left by AddTreeNode.
                    DepartmentIDAll = DepartmentIDAll.Substring(0, DepartmentIDAll.Length - 1);
                }
            }
        }

        ///查询全部用户
        private void QueryAllUser()
        {
            EMUserRoleManagerServerClient EMClient = ServiceUtil.GetServiceClient();
            EMClient.QueryAllUserPopeDomCompleted += new EventHandler<QueryAllUserPopeDomCompletedEventArgs>(emclient_QueryAllUserPopeDomCompleted);
            // Each call reloads every user; the completion handler decides whether to filter by
            // the search text.
            EMClient.QueryAllUserPopeDomAsync(CommontPublic.piToken, "");
        }

        void emclient_QueryAllUserPopeDomCompleted(object sender, QueryAllUserPopeDomCompletedEventArgs e)
        {
            if (null == e.Error)
            {

                if (null == e.Result)
                    return;

                OPopedomList = e.Result;
                // PopedomList is reset to the whole result, so a department chosen earlier in the
                // tree no longer filters the grid after a requery.
                PopedomList = OPopedomList.ToList();
                if (Bflag)
                {
                    // Reads the search field before GetColumnName below rebuilds the combo box and
                    // resets it to "===全部===", so the order of these calls matters.
                    SelectUser(cmbSelectName.SelectedValue.ToString(), txtSelectValue.Text.ToString().Trim());
                    Bflag = false;
                }
                else
                {
                    dgrdAlluser.ItemsSource = null;
                    // Users already on the right grid are left out; before any move dgrdSelectUser
                    // has no source, the cast gives null, and the whole list is shown.
                    dgrdAlluser.ItemsSource = Selectlist(PopedomList, dgrdSelectUser.ItemsSource as List<Popedom>);
                }
                GetColumnName(dgrdAlluser);

            }

        }

        private void GetColumnName(DataGrid dgrd)
        {
            // Rebuilt after every user query so the field choices match the grid's column headers.
            cmbSelectName.Items.Clear();
            int _ColCount = dgrd.Columns.Count;
            cmbSelectName.Items.Add("===全部===");
            try
            {
                for (int i = 0; i < _ColCount; i++)
                {
                    // The "选择" column is left out; SelectUser only recognises the headers "用户编号",
                    // "用户名" and "部门名称", and any other header leaves the list unfiltered.
                    if (dgrd.Columns[i].Header.ToString().Trim() != "选择")
                    {
                        cmbSelectName.Items.Add(dgrd.Columns[i].Header.ToString());
                    }
                }
                cmbSelectName.SelectedIndex = 0;
            }
            catch (System.Exception e1)
            {
            }
        }

        private void AddTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                // Depth-first: each child is added and its own children are added before the next
                // sibling, so nodes appear in parent-child order and all start expanded.
                List<Department> childNodeList = DepartmentList.Where(info => info.PDepartmentID == ParentID).ToList();
                if (childNodeList.Count > 0)
                {
                    foreach (var childNode in childNodeList)
                    {
                        TreeViewItem newNode = new TreeViewItem();
                        newNode.IsExpanded = true;
                        newNode.Header = childNode.DepartmentName;
                        // DataContext carries the department ID read back by
                        // tevDepartment_SelectedItemChanged; Tag keeps the parent ID.
                        newNode.DataContext = childNode.DepartmentID;
                        newNode.Tag = childNode.PDepartmentID;
                        if (treeViewItem == null)
                        {
                            tevDepartment.Items.Add(newNode);
                            DepartmentIDAll = DepartmentIDAll + "'" + childNode.DepartmentID + "',";
                        }
                        else
                        {
                            treeViewItem.Items.Add(newNode);
                            DepartmentIDAll = DepartmentIDAll + "'" + childNode.DepartmentID + "',";
                        }
                        AddTreeNode(childNode.DepartmentID, newNode);
                    }
                }
            }
            catch (Exception e1)
            {

                Message.InfoMessage(e1.Message);
            }
        }

        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item;
            try
            {
                // If the selection is cleared, SelectedItem is null and the exception from
                // item.Parent ends in the empty catch with the grid unchanged.
                item = (TreeViewItem)(sender as TreeView).SelectedItem;
                if (null != item.Parent)
                {
                    DepartmentID = item.DataContext.ToString();
                    // Filters the master list, so users already moved right are absent from it,
                    // and Selectlist then also drops any whose UserID is on the right.
                    PopedomList = OPopedomList.Where(info => info.DepartmentID == DepartmentID).ToList();

                    dgrdAlluser.ItemsSource = null;
                    dgrdAlluser.ItemsSource = Selectlist(PopedomList, dgrdSelectUser.ItemsSource as List<Popedom>);
                }
            }
            catch (Exception e1)
            {
            }

        }


        #endregion

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The two requests run concurrently; the tree callback reads only DepartmentList and
            // the user callback only the user lists.
            QueryDepartment();
            QueryAllUser();
        }

        #region 移动

        /// <summary>
        /// MoveType "-&gt;" moves users from the left grid to the right, "&lt;-" moves them back;
        /// any other value does nothing.
        /// </summary>
        private void MoveItemAllSelect(List<Popedom> Move, string MoveType)
        {
            try
            {
                switch (MoveType)
                {
                    case "->":
                        foreach (Popedom moveitemlist in Move)
                        {
                            var moveinfo = moveitemlist;
                            var moveinfolist = moveinfo;
                            SelectPopedomList.Add(moveinfolist);
                            // Removing from OPopedomList as well keeps a moved user out of later
                            // department or search filters until it is moved back.
                            PopedomList.Remove(moveinfolist);
                            OPopedomList.Remove(moveinfolist);

                            // Setting ItemsSource to null first forces the DataGrid to reread the
                            // List, which raises no change notifications; this is repeated for
                            // each moved user.
                            dgrdAlluser.ItemsSource = null;
                            dgrdSelectUser.ItemsSource = null;
                            dgrdAlluser.ItemsSource = PopedomList;
                            dgrdSelectUser.ItemsSource = SelectPopedomList;
                        }
                        break;
                    case "<-":
                        foreach (Popedom moveitemlist in Move)
                        {
                            var moveinfo = moveitemlist;
                            var moveinfolist = moveinfo;
                            PopedomList.Add(moveinfolist);
                            // After a requery the fresh OPopedomList may already hold this user,
                            // so the UserID check avoids a second copy there; PopedomList gets it
                            // regardless.
                            if (!OPopedomList.Any(t => t.UserID == moveinfolist.UserID))
                            {
                                OPopedomList.Add(moveinfolist);
                            }
                            SelectPopedomList.Remove(moveinfolist);

                            dgrdAlluser.ItemsSource = null;
                            dgrdSelectUser.ItemsSource = null;
                            dgrdAlluser.ItemsSource = PopedomList;
                            dgrdSelectUser.ItemsSource = SelectPopedomList;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e1)
            {
            }
        }

        #endregion

        #region 按钮

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (PopedomList.Count <= 0)
                return;
            List<Popedom> Move = new List<Popedom>();
            // Copies PopedomList first because MoveItemAllSelect removes from PopedomList while
            // iterating Move; looping over PopedomList itself would change it during enumeration.
            for (int i = 0; i < PopedomList.Count; i++)
            {
                Popedom Popedom = new Popedom();
                Popedom = PopedomList[i];
                Move.Add(Popedom);
            }
            MoveItemAllSelect(Move, "->");
            if (null != dgrdAlluser.ItemsSource)
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (null != dgrdSelectUser.ItemsSource)
            {
                dgrdSelectUser.SelectedIndex = 0;
            }

        }



        private void btnSelectPart_Click(object sender, RoutedEventArgs e)
        {

            List<Popedom> Move = new List<Popedom>();
            // The selected rows are copied before the move, since moving and rebinding the grid
            // change SelectedItems.
            for (int i = 0; i < dgrdAlluser.SelectedItems.Count; i++)
            {
                Popedom Popedom = new Popedom();
                Popedom = dgrdAlluser.SelectedItems[i] as Popedom;
                Move.Add(Popedom);
            }
            MoveItemAllSelect(Move, "->");
            if (null != dgrdAlluser.ItemsSource)
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (null != dgrdSelectUser.ItemsSource)
            {
                dgrdSelectUser.SelectedIndex = 0;
            }

        }

        private void btnDeletePart_Click(object sender, RoutedEventArgs e)
        {

            List<Popedom> Move = new List<Popedom>();
            for (int i = 0; i < dgrdSelectUser.SelectedItems.Count; i++)
            {
                Popedom Popedom = new Popedom();
                Popedom = dgrdSelectUser.SelectedItems[i] as Popedom;
                Move.Add(Popedom);
            }
            MoveItemAllSelect(Move, "<-");
            if (null != dgrdAlluser.ItemsSource)
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (null != dgrdSelectUser.ItemsSource)
            {
                dgrdSelectUser.SelectedIndex = 0;
            }
        }

        private void btnDeleteAll_Click(object sender, RoutedEventArgs e)
        {

            if (SelectPopedomList.Count <= 0)
                return;
            List<Popedom> Move = new List<Popedom>();
            // As with select-all, the right-hand list is copied because the move removes from
            // SelectPopedomList.
            for (int i = 0; i < SelectPopedomList.Count; i++)
            {
                Popedom Popedom = new Popedom();
                Popedom = SelectPopedomList[i];
                Move.Add(Popedom);
            }
            MoveItemAllSelect(Move, "<-");
            if (null != dgrdAlluser.ItemsSource)
            {
                dgrdAlluser.SelectedIndex = 0;
            }
            if (null != dgrdSelectUser.ItemsSource)
            {
                dgrdSelectUser.SelectedIndex = 0;
            }

        }

        #endregion

        #region 增加用户
        //保存，增加
        private void DataSave(ObservableCollection<Popedom> Popedom)
        {
            EMUserRoleManagerServerClient EMClient = ServiceUtil.GetServiceClient();
            EMClient.UserAddPLCompleted += new EventHandler<UserAddPLCompletedEventArgs>(emclient_UserAddPLCompleted);

            // The result arrives in emclient_UserAddPLCompleted; the window stays open until then.
            EMClient.UserAddPLAsync(CommontPublic.piToken, Popedom);
          
        }

        void emclient_UserAddPLCompleted(object sender, UserAddPLCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                // A positive result closes the window with DialogResult true and anything else
                // closes it with false; on a service error nothing is shown and the window stays
                // open.
                if (e.Result > 0)
                {
                    Message.InfoMessage("增加成功,用户的登录名称默认为用户名，密码默认为'123456'");
                    this.DialogResult = true;
                }
                else
                {
                    Message.InfoMessage("增加失败");
                    this.DialogResult = false;
                }
            }


        }
        #endregion


        private void SelectUser(string FieldName, string FieldValue)
        {
            try
            {
                switch (FieldName)
                {
                    case "===全部===":
                        // IndexOf with empty search text returns 0, so an empty box matches every
                        // user; text "12" keeps users whose ID, name or department name contains
                        // "12". A null field throws, and the empty catch leaves the grid as it
                        // was.
                        PopedomList = OPopedomList.Where(t => t.UserID.IndexOf(FieldValue) >= 0 || t.UserName.IndexOf(FieldValue) >= 0 || t.DepartmentName.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "用户编号":
                        PopedomList = OPopedomList.Where(t => t.UserID.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "用户名":
                        PopedomList = OPopedomList.Where(t => t.UserName.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    case "部门名称":
                        PopedomList = OPopedomList.Where(t => t.DepartmentName.IndexOf(FieldValue) >= 0).ToList();
                        break;
                    default:
                        break;
                }
                dgrdAlluser.ItemsSource = null;
                dgrdAlluser.ItemsSource = Selectlist(PopedomList, dgrdSelectUser.ItemsSource as List<Popedom>);
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// 剔除已选择的用户
        /// </summary>
        private List<Popedom> Selectlist(List<Popedom> From, List<Popedom> To)
        {
            List<Popedom> Tolist = new List<Popedom>();
            // Tolist is the same list object as From, not a copy, so the removals below also
            // shrink the list passed in, here PopedomList.
            Tolist = From;

            if (null != To)
            {
                foreach (Popedom info in To)
                {
                    // This is an equality test on UserID, so selecting "12" does not hide
                    // "112" or "120".
                    List<Popedom> moveitemlist = From.Where(t => t.UserID == info.UserID).ToList();
                    foreach (var moveinfo in moveitemlist)
                    {
                        Tolist.Remove(moveinfo);
                    }
                }
            }
            return Tolist;
        }
        //查询
        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            // Bflag makes the reload's handler apply the search field and text instead of showing
            // all users.
            Bflag = true;
            QueryAllUser();
        }

        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            // Reloads without the search filter, which also clears any department or search filter
            // on the left grid.
            QueryAllUser();
        }


    }
}

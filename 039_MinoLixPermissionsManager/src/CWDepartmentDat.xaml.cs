/*
 * A modal child window that loads the department list from the role service and shows it as a
 * tree. The user confirms a department with OK or a quick double click. Loading starts from the
 * Loaded handler: the service call completes asynchronously, and its handler fills the TreeView by
 * recursing from parent IDs down to children. On confirm, the selected node's ancestors are walked
 * up to the top level. That walk fills strDepartment and strDepartmentID with ">"-joined paths for
 * the caller to read once DialogResult is true.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using MinoLix.PermissionsManager.PublicCommont;
using MinoLix.SLControlLib;

namespace MinoLix.PermissionsManager
{
    public partial class CWDepartmentDat : ChildWindow
    {
        /// <summary>
        /// Holds the service result once the query completes; the tree-building methods read it
        /// instead of taking it as a parameter.
        /// </summary>
        ObservableCollection<Department> DepartmentList = new ObservableCollection<Department>();
        private CommontPublic CommontPublic = new CommontPublic();
        private string UserID = "";
        private string deparmentid = "";
        public CWDepartmentDat()
        {
            try
            {
                InitializeComponent();
                // InitializeComponent runs first, so a missing resource only skips these reads;
                // the exception is swallowed and the fields keep their empty defaults.
                UserID = Application.Current.Resources["UserCode"].ToString();
                deparmentid = Application.Current.Resources["DepartmentID"].ToString();
            }
            catch (Exception)
            {
            }
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            OKButtonEvent();
        }
        private void OKButtonEvent()
        {
            if (null == tevDepartment.SelectedItem)
            {
                Message.InfoMessage("请选择部门！");
            }
            else
            {
                // The path is built before DialogResult is set, so the properties already hold the
                // selection when the window closes.
                GetAllDepartMent((TreeViewItem)tevDepartment.SelectedItem);
                this.DialogResult = true;
            }
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void DepartmentQuery()
        {
            //实例化客户端对象，调用函数

            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryDepartmentCompleted += new EventHandler<QueryDepartmentCompletedEventArgs>(emClient_QueryDepartmentCompleted);
            // Only starts the call; the tree is filled later in emClient_QueryDepartmentCompleted.
            emClient.QueryDepartmentAsync(CommontPublic.piToken, "");
        }
        private void emClient_QueryDepartmentCompleted(object sender, QueryDepartmentCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Replaces the initial empty collection; on a service error the list and tree are
                // left as they were.
                DepartmentList = e.Result;
                if (DepartmentList == null)
                {
                    return;
                }
                // "-1" is the parent ID of top-level departments, so the recursion starts from the
                // TreeView itself (null parent node).
                AddDepartmentTreeNode("-1", null);
            }
        }
        /// <summary>
        /// Wraps treeViewItem in new nodes for ancestors, following PDepartmentID, until a
        /// department whose parent is "-1" or an ID with no match, then adds the outermost node to
        /// the tree's top level.
        /// </summary>
        private void ParentTreeNode(string DepartmentID, TreeViewItem treeViewItem)
        {
            try
            {
                var List = DepartmentList.Where(t => t.DepartmentID == DepartmentID).ToList();
                if (List.Count > 0)
                {
                    foreach (var info in List)
                    {
                        if (info.PDepartmentID != "-1")
                        {
                            var PList = DepartmentList.Where(t => t.DepartmentID == info.PDepartmentID).ToList();
                            TreeViewItem tv = new TreeViewItem();
                            tv.IsExpanded = true;
                            // PList[0] throws if the parent ID matches no department; the catch
                            // below rethrows it unchanged.
                            var li = PList[0];
                            tv.Header = li.DepartmentName;
                            tv.DataContext = li.DepartmentID;
                            tv.Items.Add(treeViewItem);
                            ParentTreeNode(li.PDepartmentID, tv);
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
        /// Depth-first: each child node is attached before its own children are added, so the tree
        /// mirrors the PDepartmentID links. A failure shows its message and stops the remaining
        /// recursion.
        /// </summary>
        private void AddDepartmentTreeNode(string ParentID, TreeViewItem treeViewItem)
        {
            try
            {
                var List = DepartmentList.Where(t => t.PDepartmentID == ParentID).ToList();
                if (List.Count > 0)
                {
                    foreach (var info in List)
                    {
                        TreeViewItem tv = new TreeViewItem();
                        tv.IsExpanded = true;
                        tv.Header = info.DepartmentName;
                        tv.DataContext = info.DepartmentID;
                        if (treeViewItem == null)
                        {
                            tevDepartment.Items.Add(tv);
                        }
                        else
                        {
                            treeViewItem.Items.Add(tv);
                        }
                        AddDepartmentTreeNode(info.DepartmentID, tv);
                    }
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }
        private void CWDepartment_Loaded(object sender, RoutedEventArgs e)
        {
            DepartmentQuery();
        }
        public string strDepartment { get; set; }
        public string strDepartmentID { get; set; }

        /// <summary>
        /// Prepends each node's Header and DataContext while climbing. Selecting Leaf (9) under
        /// Child (5) under Root (1) gives "Leaf", then "Child&gt;Leaf", then
        /// "Root&gt;Child&gt;Leaf", and "1&gt;5&gt;9". Because values are prepended, an already
        /// non-empty strDepartment is extended rather than restarted.
        /// </summary>
        private void GetAllDepartMent(TreeViewItem TvItem)
        {
            try
            {
                // A top-level node's Parent is the TreeView, so this branch ends the recursion.
                if (TvItem.Parent == null || TvItem.Parent == tevDepartment)
                {
                    if (strDepartment == null || strDepartment.Length <= 0)
                    {
                        strDepartment = TvItem.Header.ToString();
                        strDepartmentID = TvItem.DataContext.ToString();
                    }
                    else
                    {
                        if (null != TvItem.Header)
                        {
                            strDepartment = TvItem.Header + ">" + strDepartment;
                        }
                        if (null != TvItem.DataContext)
                        {

                            strDepartmentID = TvItem.DataContext + ">" + strDepartmentID;
                        }
                    }
                }
                else
                {
                    if (strDepartment == null || strDepartment.Length <= 0)
                    {
                        strDepartment = TvItem.Header.ToString();
                        strDepartmentID = TvItem.DataContext.ToString();
                    }
                    else
                    {
                        strDepartment = TvItem.Header.ToString() + ">" + strDepartment;
                        strDepartmentID = TvItem.DataContext.ToString() + ">" + strDepartmentID;
                    }
                    GetAllDepartMent((TreeViewItem)TvItem.Parent);
                }
            }
            catch (Exception)
            {
                // Only the name is cleared; strDepartmentID keeps whatever was built so far.
                strDepartment = null;
            }

        }
        private void tevDepartment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem tvitem = (sender as TreeView).SelectedItem as TreeViewItem;
            if (tvitem.Parent != null)
            {
                // Removing before adding keeps at most one handler per node when the same node is
                // selected again.
                tvitem.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(tvitem_MouseLeftButtonUp);
                tvitem.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(tvitem_MouseLeftButtonUp);
            }
        }

        private void tvitem_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TimeSpan tmNow = DateTime.Now.TimeOfDay;
            if (tevDepartment.Tag != null)
            {
                // The previous release time is kept in the TreeView's Tag, shared by all nodes. A
                // release within 300 ms of any earlier release counts as a double click.
                TimeSpan tmPrev = (TimeSpan)tevDepartment.Tag;
                if (tmNow - tmPrev < TimeSpan.FromMilliseconds(300))
                {
                    OKButtonEvent();
                }
            }
            tevDepartment.Tag = tmNow;
        }
    }
}

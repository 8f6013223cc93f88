/*
 * A child window that loads permission rows for a role or a user from the EMUserRoleManagerServer
 * service and shows them in dataGrid1, either grouped by 功能类别 or as a flat list. A window name
 * containing "设置" puts it in edit mode: piType "1", bulk-edit controls and an OK button that
 * saves. Any other name gives a read-only view with only a close button. m_bIsUser picks the role
 * or user query and save calls, so the caller must set it before the window loads. ChangerPer
 * holds the full list and ChangerSelectPer the rows under the current category filter; both hold
 * the same Permissions objects, so an edit made through the filtered list also shows in the full
 * list that is sent to be saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.SLControlLib;
using MinoLix.PermissionsManager.EMUserRoleManagerServer;
using System.Collections.ObjectModel;
using System.Reflection;
using MinoLix.PermissionsManager.PublicCommont;

namespace MinoLix.PermissionsManager
{
    /// <summary>
    /// 查询权限子窗口
    /// </summary>
    public partial class CWQueryPermissions : ChildWindow
    {
        /// <summary>
        /// Sentinel first entry of both filter combos. FilterMenu compares against this field, but
        /// EidtGrid compares against the literal "==全部==", so the two texts must stay identical.
        /// </summary>
        private string SAll = "==全部==";
        /// <summary>
        /// Full permission list from the last query. Right after loading, ChangerSelectPer below
        /// refers to this same collection instance.
        /// </summary>
        ObservableCollection<Permissions> ChangerPer = new ObservableCollection<Permissions>();
        ObservableCollection<Permissions> ChangerSelectPer = new ObservableCollection<Permissions>();
        CommontPublic CommontPublic = new CommontPublic();
        DataGridOperat DataGridOperat = new DataGridOperat();
        /// <summary>
        /// "1" for edit mode, "0" for view mode. It is sent with each query and decides whether
        /// OKButton_Click saves.
        /// </summary>
        string piType = "";
        /// <summary>
        /// Snapshot filled by DeepCopy on every category change. IsUpdate reads it by index, so its
        /// order must match ChangerSelectPer.
        /// </summary>
        List<Permissions> perby = new List<Permissions>();
        /// <summary>
        /// Public switch between user permissions (true) and role permissions (false).
        /// ChildWindow_Loaded reads it, so it has to be set before the window is shown.
        /// </summary>
        public bool m_bIsUser = false;
        /// <summary>
        /// Stays true until OK or Cancel clears it. ChildWindow_Closed uses this to tell a close by
        /// any other route, where it still offers to save.
        /// </summary>
        private bool ClosedFlad = true;
        /// <summary>
        /// Grouped view over the current rows. It is rebuilt each time ChangerSelectPer is replaced
        /// or edited in bulk.
        /// </summary>
        private PagedCollectionView View;
        /// <summary>
        /// 修改datagrid排序方式标志
        /// </summary>
        private bool bbtnChangerStyle = false;
        /// <summary>
        /// 数组
        /// </summary>
        private string[] FieldSequence = new string[] { "增加", "删除", "修改", "浏览", "共享", "输出", "执行", "汇总", "设计", "补充", "打印审批单", "输出文件", "设计单据报表", "打印单据报表", "输出单据报表" };

        /// <summary>
        /// 保存数据list
        /// </summary>
        ObservableCollection<Permissions> SavePer = new ObservableCollection<Permissions>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="RoleID">角色ID</param>
        /// <param name="UserID">权限登陆用户</param>
        ///  <param name="WindowsnName">窗口类型</param>
        public CWQueryPermissions(int RoleID,string UserID,string WindowsnName)
        {
            InitializeComponent();
            // Stored as text because the other constructor keeps a user id in this same field, and
            // both query methods take a string.
            piRoleID = RoleID.ToString();
            piUserid = UserID;
            piWindowsnName = WindowsnName;
            this.Title = WindowsnName;
            // LastIndexOf >= 0 works as a "contains" test. The same check is repeated wherever
            // edit mode matters.
            if (piWindowsnName.LastIndexOf("设置") >= 0)
            {
                piType = "1";
            }
            else
            {
                piType = "0";
                // In view mode there is nothing to save, so OK is hidden and Cancel becomes the
                // close button.
                this.OKButton.Visibility = Visibility.Collapsed;
                this.CancelButton.Content = "关闭";
            }
        }
        /// <summary>
        /// Holds a role id or, from the string constructor, a user id. ChildWindow_Loaded passes it
        /// to whichever query m_bIsUser selects.
        /// </summary>
        private string piRoleID;
        private string piUserid;
        private string piWindowsnName;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="UserID">权限功能用户</param>
        /// <param name="UserName">权限登陆用户</param>
        /// <param name="WindowsnName">窗口类型</param>
        public CWQueryPermissions(string UserID, string UserName, string WindowsnName)
        {
            InitializeComponent();
            // The user id goes into piRoleID so that ChildWindow_Loaded can hand it to
            // GetUserPermissions. The caller must also set m_bIsUser to true.
            piRoleID = UserID;
            piUserid = UserName;
            piWindowsnName = WindowsnName;
            this.Title = WindowsnName;
            if (piWindowsnName.LastIndexOf("设置") >= 0)
            {
                piType = "1";
            }
            else
            {
                piType = "0";
                this.OKButton.Visibility = Visibility.Collapsed;
                this.CancelButton.Content = "关闭";
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Saves only in edit mode, choosing the role or user save by m_bIsUser.
            if ("1" == piType)
            {
                if (m_bIsUser == false)
                {
                    SaveData();
                }
                else
                {
                    UserPermissionsSave();
                }
            }
            // Cleared before DialogResult closes the window, so ChildWindow_Closed does not ask
            // about saving a second time.
            ClosedFlad = false;
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // In edit mode, cancelling still offers to save through CancelSave.
            if (piWindowsnName.LastIndexOf("设置") >= 0)
            {
                CancelSave();
            }
            ClosedFlad = false;
            this.DialogResult = false;
        }
        #region  窗口是取消
        private void CancelSave()
        {
            string strMesage = "你的权限数据已经修改，是否要保存！";
             // msg.Show() does not wait for an answer here. The save runs only from the handler
             // attached to the message's OK button.
             CustomMessage msg = new CustomMessage(strMesage, CustomMessage.MessageType.Confirm);
             msg.OKButton.Click += new RoutedEventHandler((obj, args) =>
             {
                 // Goes through SaveData, which calls SaveRolePermissions on the service.
                 SaveData();

             });
             msg.Show();
        }
        #endregion

        private void ChildWindow_Loaded(object sender, EventArgs e)
        {
            
            if (m_bIsUser == false)
            {
                // Both queries are asynchronous. Grid columns and the filter combos are filled
                // only when the completion handler runs.
                GetRolePermissions(piRoleID.ToString());
            }
            else
            {
                 GetUserPermissions(piRoleID);
            }
            if (piWindowsnName.LastIndexOf("设置") >= 0)
            {
                // Edit mode widens the grid and fills the manager-type choices that EidtGrid
                // writes into the 管理 property.
                grid1.Width = 685;
                cmbManagerTypeText.ItemsSource = new List<string>() { "A", "B", "C", "D", "E" };
                cmbManagerTypeText.SelectedIndex = 0;
            }
            else
            {
                grid1.Width = 170;
                // View mode hides groupBox2, which holds the bulk-edit controls.
                groupBox2.Visibility = Visibility.Collapsed;
                
            }
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            // True only when the window was closed by some route other than OK or Cancel.
            if (ClosedFlad == true)
            {
                if (piWindowsnName.LastIndexOf("设置") >= 0)
                {
                    CancelSave();
                }
                this.DialogResult = false;
            }
        }
        #region  获取角色
        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="piRoleID">用户id</param>
        private void GetUserPermissions(string piRoleID)
        {
            // A new client is created and the handler attached on each call, so each query gets
            // its own completion event.
            EMUserRoleManagerServerClient emclient = ServiceUtil.GetServiceClient();
            emclient.UserPermissionsQueryCompleted += new EventHandler<UserPermissionsQueryCompletedEventArgs>(emclient_UserPermissionsQueryCompleted);
            emclient.UserPermissionsQueryAsync(CommontPublic.piToken,piRoleID, piType);
        }
        /// <summary>
        /// 获取权限数据用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emclient_UserPermissionsQueryCompleted(object sender, UserPermissionsQueryCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Column 0 is hidden before the null check, so an empty result still leaves it
                // hidden.
                this.dataGrid1.Columns[0].Visibility = Visibility.Collapsed;
                if (e.Result == null)
                {
                    return;
                }
                // Both fields point at the same returned collection until a category filter
                // replaces ChangerSelectPer.
                ChangerPer = e.Result;
                ChangerSelectPer = e.Result;

                DataGridOperat.ListBindingDataGridNoField<Permissions>(ChangerSelectPer, dataGrid1, FieldSequence);
                View = new PagedCollectionView(e.Result);
                // bbtnChangerStyle starts false, so this first toggle with flag 0 shows the
                // grouped view.
                ChangerSyle(ChangerSelectPer, View, 0);
                if (piWindowsnName.LastIndexOf("设置") >= 0)
                {
                    this.dataGrid1.Columns[1].Visibility = Visibility.Visible;
                    // The column-name combo is filled only in edit mode, since only then is
                    // groupBox2 visible.
                    GetColumnName(dataGrid1);
                    CommontPublic.EditDataGrid(dataGrid1, false);
                }
                else
                {
                    CommontPublic.EditDataGrid(dataGrid1, true);
                }
                // Filling the category combo sets SelectedIndex to 0. That fires
                // cmbFeature_SelectionChanged, which rebuilds View and takes the DeepCopy
                // snapshot.
                GetFeatureName(ChangerPer);
            }
        }
        /// <summary>
        /// 获取角色
        /// </summary>
        /// <param name="piRoleID">角色id</param>
        private void GetRolePermissions(string piRoleID)
        {
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.QueryRolePermissionsCompleted += new EventHandler<QueryRolePermissionsCompletedEventArgs>(emClient_QueryRolePermissionsCompleted);
            emClient.QueryRolePermissionsAsync(CommontPublic.piToken,piRoleID, piType);
        }
        /// <summary>
        /// 获取角色权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emClient_QueryRolePermissionsCompleted(object sender, QueryRolePermissionsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                this.dataGrid1.Columns[0].Visibility = Visibility.Collapsed;
                if (e.Result == null)
                {
                    return;
                }
                ChangerPer = e.Result;
                ChangerSelectPer = e.Result;

                DataGridOperat.ListBindingDataGridNoField<Permissions>(ChangerSelectPer, dataGrid1,FieldSequence);
                View = new PagedCollectionView(e.Result);
                ChangerSyle(ChangerSelectPer, View, 0);
                if (piWindowsnName.LastIndexOf("设置") >= 0)
                {
                    this.dataGrid1.Columns[1].Visibility = Visibility.Visible;
                    GetColumnName(dataGrid1);
                    CommontPublic.EditDataGrid(dataGrid1, false);
                }
                else
                {
                    CommontPublic.EditDataGrid(dataGrid1, true );
                }
                GetFeatureName(ChangerPer);
            }
        }

        private void btnChangerStyle_Click(object sender, RoutedEventArgs e)
        {
            // Flag 0 flips the grid between the grouped view and the flat list.
            ChangerSyle(ChangerSelectPer, View, 0);
        }
        #endregion

        #region datagrid 方法
        
        
        /// <summary>
        /// 切换datagrid格式
        /// </summary>
        /// <param name="piper"></param>
        private void ChangerSyle(ObservableCollection<Permissions> piper, PagedCollectionView piView, int iFlag)
        {
            // iFlag 0 toggles the display mode. Any other value keeps the current mode and only
            // rebinds. Grouping is applied to the View field; every caller passes View as piView,
            // so both name the same object.
            if (iFlag == 0)
            {
                if (bbtnChangerStyle == true)
                {
                    // Flat mode binds the collection directly and shows column 0 and row headers
                    // for the row select-all checkboxes.
                    dataGrid1.ItemsSource = piper;
                    this.dataGrid1.Columns[0].Visibility = Visibility.Visible;
                    dataGrid1.HeadersVisibility = DataGridHeadersVisibility.All;
                    bbtnChangerStyle = false;

                }
                else
                {
                    // Grouped mode groups rows by the 功能类别 property and hides column 0.
                    View.GroupDescriptions.Clear();
                    View.GroupDescriptions.Add(new PropertyGroupDescription("功能类别"));
                    dataGrid1.ItemsSource = piView;
                    dataGrid1.HeadersVisibility = DataGridHeadersVisibility.Column;
                    this.dataGrid1.Columns[0].Visibility = Visibility.Collapsed;
                    bbtnChangerStyle = true;
                }
            }
            else
            {
                // Rebinding keeps the mode bbtnChangerStyle records. Grouping must be added again
                // because View was just recreated without any.
                if (bbtnChangerStyle == true)
                {
                    View.GroupDescriptions.Clear();
                    View.GroupDescriptions.Add(new PropertyGroupDescription("功能类别"));
                    dataGrid1.HeadersVisibility = DataGridHeadersVisibility.Column;
                }
                else
                {
                    this.dataGrid1.Columns[0].Visibility = Visibility.Visible;
                    dataGrid1.HeadersVisibility = DataGridHeadersVisibility.All;
                }
                dataGrid1.ItemsSource = piView;
            }
        }
        /// <summary>
        /// 获取字段
        /// </summary>
        /// <param name="dgrd"></param>
        private void GetColumnName(DataGrid dgrd)
        {
            // Entries are SAll, then the 15 FieldSequence names, then "管理", so 17 in all. EidtGrid
            // matches the middle entries against Permissions property names. The combo is not
            // cleared first, so each call adds to what is already there.
            int num = FieldSequence.Length;
            cmbColumnName.Items.Add(SAll);
            try
            {
                for (int i = 0; i < num; i++)
                {
                    cmbColumnName.Items.Add(((string)FieldSequence[i]).ToString());
                }
                cmbColumnName.Items.Add("管理");
                cmbColumnName.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 获取功能类型
        /// </summary>
        /// <param name="per"></param>
        private void GetFeatureName(ObservableCollection<Permissions> per)
        {
            // A category is added only if its text is not already found in strLX, a comma-joined
            // list of the categories added so far. For example, rows in categories 财务, 人事, 财务 give
            // the items SAll, 财务, 人事.
            int num = per.Count;
            try
            {
                string strLX = "";
                this.cmbFeature.Items.Add(SAll);
                for (int i = 0; i < num; i++)
                {

                    if (strLX.LastIndexOf(((string)per[i].功能类别).ToString()) < 0)
                    {
                        cmbFeature.Items.Add(((string)per[i].功能类别).ToString());
                        strLX += ((string)per[i].功能类别).ToString()+",";
                    }
                }
                this.cmbFeature.SelectedIndex = 0;

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 选适菜单type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFeature_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected category filters ChangerPer. The grid is rebound in its current mode,
            // and a fresh snapshot is taken for IsUpdate.
            string strLX = ((string)((ComboBox)cmbFeature).SelectedItem).ToString().Trim();
            ChangerSelectPer = FilterMenu(strLX, ChangerPer);
            View = new PagedCollectionView(ChangerSelectPer);
            ChangerSyle(ChangerSelectPer, View, 1);
            DeepCopy();
        }
        /// <summary>
        /// 深度克隆
        /// </summary>
        private void DeepCopy()
        {
            // perby is cleared and refilled with one entry per row of ChangerSelectPer, in the
            // same order.
            this.perby.Clear();
            foreach (var item in ChangerSelectPer)
            {
                Permissions test = new Permissions();
                PropertyInfo[] propertys = typeof(Permissions).GetProperties();
                foreach (PropertyInfo d1 in propertys)
                {
                    d1.SetValue(test, d1.GetValue(item, null), null);
                }
                this.perby.Add(item);
            }
        }
        /// <summary>
        /// 根据功能类别筛选角色权限信息
        /// </summary>
        /// <param name="strMenu">功能类别</param>
        /// <returns></returns>
        public ObservableCollection<Permissions> FilterMenu(string strMenu,ObservableCollection<Permissions>  pcPer)
        {
            // For SAll the input collection itself is returned, not a copy. Otherwise a new
            // collection is built from the rows whose 功能类别 equals strMenu exactly; these rows are
            // the same objects, not clones.
            ObservableCollection<Permissions> piper = new ObservableCollection<Permissions>();
            if (strMenu == SAll)
            {
                piper = pcPer;
            }
            else
            {
                for (int i = 0; i < pcPer.Count; i++)
                {
                    if (pcPer[i].功能类别 == strMenu)
                    {
                        piper.Add(pcPer[i]);
                    }
                }
            }
            return piper;
        }
        /// <summary>
        /// 列全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditRows_Click(object sender, RoutedEventArgs e)
        {
            // Finds the selected row by 功能编号 and sets all its boolean fields to the checkbox state
            // through DataGridOperat.SetBoolValues.
            CheckBox cbk = (CheckBox)sender;
            Permissions selctObj = (Permissions)dataGrid1.SelectedItem;
            for (int i = 0; i < ChangerSelectPer.Count; i++)
            {
                if (ChangerSelectPer[i].功能编号 == selctObj.功能编号)
                {
                    DataGridOperat.SetBoolValues<Permissions>(ChangerSelectPer[i],  cbk.IsChecked.Value);
                }
            }
            View = new PagedCollectionView(ChangerSelectPer);
            // GetCellContent gives null for rows the grid has not currently generated. Those rows
            // are skipped, and only the visible select-all checkboxes are updated.
            foreach (var item in dataGrid1.ItemsSource)
            {
                FrameworkElement cell = this.dataGrid1.Columns[0].GetCellContent(item);
                if (cell == null)
                {
                    continue;
                }
                CheckBox chk = cell.FindName("chkSelectAll") as CheckBox;
                chk.IsChecked = cbk.IsChecked.Value;
            }
        }
        /// <summary>
        /// 选取列-选择指定字段-确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllColumn_Click(object sender, RoutedEventArgs e)
        {
            EidtGrid("OK");

        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            
            EidtGrid("Cancel");
        }
        private void btnAllSelect_Click(object sender, RoutedEventArgs e)
        {
            EidtGrid("SelectAll");
        }
        private void btnCanelAll_Click(object sender, RoutedEventArgs e)
        {
            EidtGrid("CancelAll");
        }
        /// <summary>
        /// OK and Cancel set the column chosen in cmbColumnName to true or false on the filtered
        /// rows. SelectAll and CancelAll reset ChangerSelectPer to the full list and apply to every
        /// field. For example, choosing 删除 and then OK sets 删除 to true on each filtered row.
        /// </summary>
        private void EidtGrid(string Type)
        {
            bool setbool=true;//设置bool型标志
            string strConlum = ((string)this.cmbColumnName.SelectedItem).ToString();
            int i = 0;
            switch (Type)
            {
                case "OK":
                    setbool = true;
                    break;
                case "Cancel":
                    setbool = false ;
                    break;
                case "SelectAll":
                    setbool = true;
                    // After this the grid shows the full list even if the category combo still
                    // shows a filter.
                    ChangerSelectPer = ChangerPer;
                    strConlum = "==全部==";
                    break;
                case "CancelAll":
                    setbool = false;
                    ChangerSelectPer = ChangerPer;
                    strConlum = "==全部==";
                    break;
                default:
                    break;
            }
            foreach (var test in ChangerSelectPer)
            {
                // A specific column name is applied by matching it against the property names of
                // Permissions, so the combo entries must match those names exactly.
                if (strConlum != "==全部==" && strConlum != "管理")
                {
                    PropertyInfo[] propertys = typeof(Permissions).GetProperties();
                    foreach (PropertyInfo d1 in propertys)
                    {
                        if (d1.Name == strConlum)
                        {
                            DataGridOperat.SetBoolValues<Permissions>(test, d1.Name, setbool);
                        }
                    }
                }
                else if (strConlum == "==全部==")
                {
                    // For the whole-row case, every boolean field is set and 管理 is cleared or set
                    // to the chosen manager type.
                    DataGridOperat.SetBoolValues<Permissions>(test,  setbool);
                    if (setbool == false)
                    {
                        test.管理 = "";
                    }
                    else
                    {
                        test.管理 = ((string)this.cmbManagerTypeText.SelectedItem).ToString();
                    }
                }
                else if (strConlum == "管理")
                {
                    // For the 管理 column, the value comes from cmbManagerTypeText (A to E);
                    // clearing writes an empty string.
                    if (setbool == false)
                    {
                        test.管理 = "";
                    }
                    else
                    {
                        test.管理 = ((string)this.cmbManagerTypeText.SelectedItem).ToString();
                    }
                }
            }

            // The view is rebuilt so the grid shows the changed values, keeping the current
            // grouped or flat mode.
            View = new PagedCollectionView(ChangerSelectPer);
            ChangerSyle(ChangerSelectPer, View, 1);
        }
        #endregion

        #region  保存
        /// <summary>
        /// /更新当前页面数据 避免筛选之后修改其他页面数据丢失
        /// </summary>
        private void SaveDataDate()
        {
            // Merges the filtered rows back into ChangerPer by 功能编号. Any entry with the same
            // number is removed and the row is appended, so merged rows end up at the end of
            // ChangerPer.
            foreach (var info in ChangerSelectPer)
            {
                List<Permissions> list = ChangerPer.Where(t => t.功能编号 == info.功能编号).ToList();
                foreach (var item in list)
                {
                    ChangerPer.Remove(item);
                }
                ChangerPer.Add(info);
            }
            
        }
        /// <summary>
        /// Compares each filtered row with perby at the same index and collects differing rows into
        /// SavePer. Returns false when SavePer is still empty. perby must have at least as many
        /// entries as ChangerSelectPer.
        /// </summary>
        private bool IsUpdate()
        {
            bool IsFlag = true;
          
            int num = ChangerSelectPer.Count;
            for (int i = 0; i < num; i++)
            {
                if (!Compare(ChangerSelectPer[i], perby[i]))
                {
                    SavePer.Add(ChangerSelectPer[i]);
                }
            }
            if (SavePer.Count <= 0)
            {
                IsFlag = false;
            }
            return IsFlag;
        }
        /// <summary>
        /// 保存角色权限
        /// </summary>
        private void SaveData()
        {
            // With no rows in view there is nothing to save.
            if (ChangerSelectPer == null || (ChangerSelectPer.Count <= 0))
            {
                return;
            }
            // A smaller filtered list means a category filter is active, so it is merged into
            // ChangerPer first. The whole ChangerPer is then sent.
            if (ChangerSelectPer.Count < ChangerPer.Count)
            {
                SaveDataDate();
            }
            EMUserRoleManagerServerClient emClient = ServiceUtil.GetServiceClient();
            emClient.SaveRolePermissionsCompleted += new EventHandler<SaveRolePermissionsCompletedEventArgs>(emClient_SaveRolePermissionsCompleted);
            emClient.SaveRolePermissionsAsync(CommontPublic.piToken,ChangerPer);
        }
        /// <summary>
        /// 保存角色权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emClient_SaveRolePermissionsCompleted(object sender, SaveRolePermissionsCompletedEventArgs e)
        {
            // A service error counts as 0, so it is reported as a failure just like a non-positive
            // result.
            int i = e.Error == null ? e.Result : 0;
            if (i > 0)
            {
                Message.InfoMessage("保存成功！");
            }
            else
            {
                Message.InfoMessage("保存失败！");
            }
        }
        /// <summary>
        ///  判断两个对象是否相等
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        private bool Compare(object obj1, object obj2)
        {
            // When both objects have the same type and Equals is false, only 管理 and the boolean
            // properties are compared, with null read as "". The first difference returns false;
            // every other case ends with true.
            bool bRetult = true;
            if (obj1.GetType() == obj2.GetType())
            {

                if (!obj1.Equals(obj2))
                {
                    PropertyInfo[] propertys = typeof(Permissions).GetProperties();
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        if (propertys[i].Name == "管理" || propertys[i].PropertyType.Equals(typeof(bool)))
                        {
                            object alue = propertys[i].GetValue(obj1, null) == null ? "" : propertys[i].GetValue(obj1, null);
                            object alue2 = propertys[i].GetValue(obj2, null) == null ? "" : propertys[i].GetValue(obj2, null);
                            if (!alue.Equals(alue2))
                                return false;
                        }
                    }

                }

            }
            return true;
        }
        /// <summary>
        /// 查询值是否栏空
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool Compare(object obj)
        {
            bool bRetult = true;
            if (obj.GetType() != null)
            {
                PropertyInfo[] propertys = typeof(Permissions).GetProperties();
                for (int i = 0; i < propertys.Length; i++)
                {
                    if (((string)propertys[i].Name).ToString().LastIndexOf("功能") < 0 &&
                       ((string)propertys[i].Name).ToString().LastIndexOf("全选") < 0 &&
                       ((string)propertys[i].Name).ToString().LastIndexOf("管理") < 0)
                    {
                        if (null != propertys[i].GetValue(obj, null).ToString())
                            return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 保存用户权限
        /// </summary>
        private void UserPermissionsSave()
        {
            // Rows in SavePer without a RoleID get piRoleID, which in user mode holds the user id,
            // as their UserID. SavePer is filled only by IsUpdate.
            foreach (var item in SavePer)
            {
                if (null == item.RoleID || "" == item.RoleID)
                {
                    item.UserID = piRoleID;
                }
            }
            if (ChangerSelectPer == null || (ChangerSelectPer.Count <= 0))
            {
                return;
            }
            // Same merge-then-send-all steps as SaveData, but through the UserPermissionsSave
            // call.
            if (ChangerSelectPer.Count <  ChangerPer.Count)
            {
                SaveDataDate();
            }
            EMUserRoleManagerServerClient emclient = ServiceUtil.GetServiceClient();
            emclient.UserPermissionsSaveCompleted+=new EventHandler<UserPermissionsSaveCompletedEventArgs>(emclient_UserPermissionsSaveCompleted);
            emclient.UserPermissionsSaveAsync(CommontPublic.piToken,ChangerPer);
        }
        /// <summary>
        /// 保存用户权限
        /// /保存用户权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void emclient_UserPermissionsSaveCompleted(object sender, UserPermissionsSaveCompletedEventArgs e)
        {
            // As with the role save, an error is reported as a failure.
            int i = e.Error == null ? e.Result : 0;
            if (i > 0)
            {
                Message.InfoMessage("保存成功！");
            }
            else
            {
                Message.InfoMessage("保存失败！");
            }
        }
        /// <summary>
        /// 行全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Ticks or clears the cell checkboxes of the selected row in every column whose header
            // contains none of 功能, 全选 or 管理. It then writes the same value into the data through
            // SetBoolValues.
            CheckBox cbk = (CheckBox)sender;
            for (int i = 0; i < dataGrid1.Columns.Count; i++)
            {
                if (((string)dataGrid1.Columns[i].Header).ToString().LastIndexOf("功能") < 0 &&
                    ((string)dataGrid1.Columns[i].Header).ToString().LastIndexOf("全选") < 0 &&
                    ((string)dataGrid1.Columns[i].Header).ToString().LastIndexOf("管理") < 0)
                {
                    CheckBox chk = dataGrid1.Columns[i].GetCellContent(dataGrid1.SelectedItem) as CheckBox;
                    chk.IsChecked = cbk.IsChecked.Value;
                }
            }
            // The row is found by 功能编号 in ChangerSelectPer, as in EditRows_Click.
            Permissions selctObj = (Permissions)dataGrid1.SelectedItem;
            for (int i = 0; i < ChangerSelectPer.Count; i++)
            {
                if (ChangerSelectPer[i].功能编号 == selctObj.功能编号)
                {
                    DataGridOperat.SetBoolValues<Permissions>(ChangerSelectPer[i],cbk.IsChecked.Value);
                }
            }
        }
        #endregion

        private void cmbColumnName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing 管理 shows the manager-type combo. groupBox2 widens from 462 to 500 and the
            // four buttons each move 38 right (312 to 350, and so on) to make room.
            if (((string)this.cmbColumnName.SelectedItem).ToString().Trim() == "管理")
            {
                this.groupBox2.Width = 500;
                this.cmbManagerTypeText.Visibility = Visibility.Visible;
                SelectAllColumn.Margin = new Thickness(350, 6, 0, 0);
                btnCancel.Margin = new Thickness(431, 6, 0, 0);
                btnAllSelect.Margin = new Thickness(512, 6, 0, 0);
                btnCanelAll.Margin = new Thickness(592, 6, 0, 0);
                

            }
            else
            {
                // Any other column hides the combo and puts groupBox2 and the buttons back at
                // their narrower positions.
                this.groupBox2.Width = 462;
                this.cmbManagerTypeText.Visibility = Visibility.Collapsed;
                SelectAllColumn.Margin = new Thickness(312, 6, 0, 0);
                btnCancel.Margin = new Thickness(393, 6, 0, 0);
                btnAllSelect.Margin = new Thickness(474, 6, 0, 0);
                btnCanelAll.Margin = new Thickness(554,6, 0, 0);
            }
        }
    }
}

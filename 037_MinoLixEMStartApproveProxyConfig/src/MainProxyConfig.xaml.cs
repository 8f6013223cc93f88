/*
 * A page that lists approve-proxy configuration records in a grid paged 20 rows at a time, with
 * user and post list boxes for filtering. GetData is the hub. It shows a loading overlay, fetches
 * XML for an optional where fragment, replaces dsfun, adds a "选择" column and rebinds the grid. It
 * refills the list boxes only while enumQureyType is QueryNo or QueryAllBtn. Picking a list item
 * sets enumQureyType and reloads with a condition such as 用户编号='U01'. Add and edit open
 * CWProxyConfig on a row and reload when it closes with true. Delete sends the ticked rows as XML
 * after confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using C1.Silverlight.Data;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;
using MinoLix.SLControlLib;

namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class MainProxyConfig : Page
    {
        //查询类型
        private QueryType enumQureyType = QueryType.QueryNo;//默认是否查询

        /// <summary>
        /// 配置表格
        /// </summary>
        private DataTable configtable = new DataTable();

        private string funcid = string.Empty;

        /// <summary>
        /// 加载窗体
        /// </summary>
        private LoadingPage LoadingPageResult = new LoadingPage("信息加载中。。。");


        /// <summary>
        /// dsfun holds the current records. It is replaced with a new DataSet on every successful
        /// load, so rows added to it locally last only until the next load.
        /// </summary>
        private DataSet dsfun = new DataSet();


        public MainProxyConfig()
        {
            InitializeComponent();
            // The first load runs while enumQureyType is still QueryNo, so both list boxes are
            // filled.
            GetData("");
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        { }

        /// <summary>
        /// 修改控制界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgDataSharing == null || this.dgDataSharing.SelectedItem == null)
                return;
            // The grid is bound to a PagedCollectionView over a DataView, so the selected item is
            // a DataRowView whose underlying row is passed to the dialog.
            DataRow dr = (dgDataSharing.SelectedItem as DataRowView).GetRow();
            ShowWindows(dr);
        }

        /// <summary>
        /// 显示子窗口
        /// </summary>
        /// <param name="dr"></param>
        private void ShowWindows(DataRow dr)
        {
            CWProxyConfig win = new CWProxyConfig(dr);
            win.Closed += ((s1, e1) =>
            {

                CWProxyConfig win1 = s1 as CWProxyConfig;
                // DialogResult is nullable, and a null result counts as cancel, so no reload
                // happens.
                if (win1.DialogResult ?? false)
                {
                    GetData("");
                }
            });
            win.Show();
        }

        /// <summary>
        /// 新增分享规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A new row with a fresh Guid id is attached to the current table so the dialog
            // receives an editable row with the full column set.
            DataRow dr = this.dsfun.Tables[0].NewRow();
            dr["id"] = Guid.NewGuid().ToString();
            this.dsfun.Tables[0].Rows.Add(dr);
            ShowWindows(dr);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="strWhere"></param>
        private void GetData(string strWhere)
        {
            EMStartApproveProxyConfigServiceClient client = ServiceUtil.GetServiceClient();
            //添加加载窗体
            LoadingPageResult.LoadingRun = true;//是否加载
            // The check prevents adding the same overlay twice when a new load starts before the
            // previous one has finished.
            if (!LayoutRoot.Children.Contains(LoadingPageResult))
                LayoutRoot.Children.Add(LoadingPageResult);

            //得到数据
            client.GetBeginApproveConfigDataCompleted += (Object s, GetBeginApproveConfigDataCompletedEventArgs e) =>
            {
                // On an error or a blank result, the overlay is removed and the grid keeps its
                // previous data.
                if ((e.Error != null) || String.IsNullOrWhiteSpace(e.Result))
                {
                    LoadingPageResult.LoadingRun = false;
                    LayoutRoot.Children.Remove(LoadingPageResult);
                    return;
                }
                dsfun = new DataSet();
                dsfun.ReadXmlFromString(e.Result);
                if ((dsfun == null) || (dsfun.Tables.Count <= 0))
                    return;
                //dt fun to gridview  and listview
                AddSelectColumnToDataTable(dsfun.Tables[0]);
                // The selection column must be added before binding so the grid's checkbox column
                // has a field to bind to.
                DataGridBinding(dsfun.Tables[0]);

                // Filtered loads leave the list boxes as they are, so the full user and post lists
                // stay available for picking.
                if (enumQureyType == QueryType.QueryNo || enumQureyType == QueryType.QueryAllBtn)
                {
                    BindListBox(ltbUser, dsfun.Tables[0], "用户编号", "用户名称");
                    BindListBox(ltbPost, dsfun.Tables[0], "岗位编号", "岗位名称");
                }
                LoadingPageResult.LoadingRun = false;
                LayoutRoot.Children.Remove(LoadingPageResult);
            };
            client.GetBeginApproveConfigDataAsync(strWhere);
        }

        /// <summary>
        /// 给表加一列选择框
        /// </summary>
        /// <param name="dt"></param>
        private void AddSelectColumnToDataTable(DataTable dt)
        {
            // This works without a duplicate-column clash because each load reads into a new
            // DataSet.
            DataColumn dc = new DataColumn("选择", typeof(bool));
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                dr["选择"] = false;
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(true);
        }

        /// <summary>
        /// 设置所有行的选择状态
        /// </summary>
        /// <param name="bFlag"></param>
        private void DataSetUpdateAll(bool bFlag)
        {
            // The guard skips the loop when no data has loaded yet.
            if ((dsfun.Tables.Count > 0))
            {
                foreach (DataRow row in dsfun.Tables[0].Rows)
                {
                    row["选择"] = bFlag;
                }
            }
        }

        /// <summary>
        /// 获取选中的行
        /// </summary>
        /// <param name="bFlag"></param>
        private DataSet DataSetselectAll(bool bFlag)
        {
            if (dsfun.Tables.Count > 0)
            {
                DataTable dt = DataTableClone.Clone(dsfun.Tables[0]);
                DataSet ds = new DataSet();
                //遍历表，得到选择的表格
                foreach (DataRow row in dsfun.Tables[0].Rows)
                {
                    // The type check treats a null or non-bool value in "选择" as unticked rather
                    // than failing the cast.
                    if (row["选择"] is bool && (bool)row["选择"])
                    {
                        // Values are copied into the cloned table, so the delete payload is
                        // separate from the bound rows.
                        dt.Rows.Add(row.ItemArray);
                    }
                }
                ds.Tables.Add(dt);
                return ds;
            }
            // With no loaded table the result is null, and OKButton_Click reports that nothing is
            // selected.
            return null;
        }

        /// <summary>
        /// 取消全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(false);
        }

        /// <summary>
        /// 选择删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            String strMsg = "是否删除?";
            CustomMessage mymessageSel = new CustomMessage(strMsg, CustomMessage.MessageType.Ask);
            mymessageSel.Show();
            // The delete runs only if the user presses OK in the confirmation message.
            mymessageSel.OKButton.Click += new RoutedEventHandler(OKButton_Click);
        }

        /// <summary>
        /// ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DataSet ds = DataSetselectAll(true);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                Message.InfoMessage("请选择要删除的记录!");
                return;
            }
            this.DeleteData(ds);
        }

        /// <summary>
        /// 删除表格
        /// </summary>
        /// <param name="ds"></param>
        private void DeleteData(DataSet ds)
        {
            EMStartApproveProxyConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.DeleteBeginApproveConfigDataCompleted += (Object s, DeleteBeginApproveConfigDataCompletedEventArgs e) =>
            {
                if (e.Error != null)
                {
                    return;
                }
                string strMsg = "删除失败！！";
                // Any non-negative result counts as success and triggers a full reload. A negative
                // result reports failure, and a transport error returns silently.
                if (e.Result >= 0)
                {
                    GetData("");
                    strMsg = "删除成功！！";
                }
                Message.InfoMessage(strMsg);
            };
            // The whole set of ticked rows is serialized with GetXml and sent in a single call.
            string strParam = ds.GetXml();
            client.DeleteBeginApproveConfigDataAsync(strParam);
        }

        
        /// <summary>
        /// 表格数据绑定
        /// </summary>
        /// <param name="dt"></param>
        private void DataGridBinding(DataTable dt)
        {
            // The DataContext is cleared before the pager and grid are pointed at the new view.
            dtpg.DataContext = null;
            //绑定到gridview
            PagedCollectionView pagedCollectionView = new PagedCollectionView(dt.DefaultView);
            //分页
            pagedCollectionView.PageSize = 20;
            
            // The pager and the grid share one PagedCollectionView, so paging moves the grid. For
            // example, 45 rows at a page size of 20 give 3 pages.
            this.dtpg.Source = pagedCollectionView;
            this.dtpg.DataContext = pagedCollectionView;
            this.dgDataSharing.ItemsSource = pagedCollectionView;
        }

        /// <summary>
        /// 绑定数据到队列事件
        /// </summary>
        private void BindListBox(ListBox ltb, DataTable dt, string ID, string Name)
        {
            // With no rows, the method returns before Clear, so the list box keeps its old items.
            if ((dt == null) || (dt.Rows.Count <= 0))
                return;
            //数据绑定
            ltb.Items.Clear();
            foreach (DataRow dr in (DataTableClone.DataTableFilter(dt, ID, Name).Rows))
            {
                //去除已有的项
                if ((dr[Name] != null) && (!JudgeSameFunc(dr[Name].ToString(), ltb)) && (!string.IsNullOrEmpty(dr[Name].ToString())))
                {
                    ListBoxItem lbi = new ListBoxItem();
                    // The Tag stores the ID that ListBoxSelectChanger later puts into the where
                    // condition.
                    lbi.Tag = dr[ID] == null ? "" : dr[ID].ToString();
                    lbi.Content = dr[Name] == null ? "" : dr[Name].ToString();
                    lbi.Margin = new Thickness(5, 0, 0, 0);//left top right bottom
                    ltb.Items.Add(lbi);
                }
            }
            if (ltb.Items.Count > 0)
            {
                // The state is reset so a later load triggered from a list pick does not rebuild
                // the lists.
                enumQureyType = QueryType.QueryNo;
            }
        }

        /// <summary>
        /// 去除重复的
        /// </summary>
        /// <param name="name"></param>
        private bool JudgeSameFunc(string name, ListBox ltb)
        {
            bool flag = false;
            // This is a linear scan, so it returns true if any existing item's content equals the
            // name.
            foreach (ListBoxItem lbi in ltb.Items)
            {
                if (name == lbi.Content.ToString())
                {
                    flag = true;
                }
            }
            return flag;
        }

        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            // Setting QueryAllBtn before the unfiltered load makes it refill both list boxes.
            enumQureyType = QueryType.QueryAllBtn;
            GetData("");
        }

        private void ltbUser_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem lbi = ltbUser.SelectedItem as ListBoxItem;
            // The query type is set first because ListBoxSelectChanger reads it to choose the ID
            // column.
            enumQureyType = QueryType.QueryUserTVW;
            ListBoxSelectChanger(lbi);
        }

        private void ltbPost_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem lbi = ltbPost.SelectedItem as ListBoxItem;
            enumQureyType = QueryType.QueryPostTVW;
            ListBoxSelectChanger(lbi);
        }

        /// <summary>
        /// listbox  entry查询
        /// </summary>
        /// <param name="item"></param>
        private void ListBoxSelectChanger(ListBoxItem item)
        {
            // A cleared selection passes a null item, such as when TabControl_SelectionChanged
            // resets the index, so no reload happens.
            if (item != null && item.Tag != null)
            {
                String strWhere = string.Empty;
                // Single quotes in the ID are doubled. For example, a tag U'1 becomes 用户编号='U''1'.
                string strTag = item.Tag.ToString().Replace("'", "''");
                if (enumQureyType == QueryType.QueryUserTVW)
                {
                    strWhere = "用户编号";
                }
                else
                {
                    strWhere = "岗位编号";
                }
                string strConditionWhere = strWhere + "=" + "'" + strTag + "'";
                GetData(strConditionWhere);
            }
        }

        /// <summary>
        /// 选项卡切换之前,清空Listbox选定项(人员和岗位)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the index raises SelectionChanged with no selected item, which
            // ListBoxSelectChanger ignores. A later pick of the same item therefore still counts
            // as a change.
            if ((ltbPost != null) && (ltbPost.Items.Count > 0))
            {
                ltbPost.SelectedIndex = -1;
            }
            if ((ltbUser != null) && (ltbUser.Items.Count > 0))
            {
                ltbUser.SelectedIndex = -1;
            }
        }
    }
}

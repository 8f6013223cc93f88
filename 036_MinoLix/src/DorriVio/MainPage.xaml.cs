/*
 * Loads function configuration data from a web service as XML into dsfun, lists each function name
 * once in funcList, and shows the rows of the selected function in a paged grid. Selecting a list
 * item copies the matching rows of dsfun.Tables[0] into configtable, which the grid shows and
 * which the select-all, delete and activate actions read. Add and edit open a PropertryCW window
 * on a new or selected row, and data is reloaded when that window closes with a true result.
 * Delete and activate ask for confirmation, send the checked rows as XML, and reload on a
 * non-negative result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using C1.Silverlight.Data;
using MinoLix.SLControlLib;
using MinoLix.DorriVio.DorriVioService;

namespace MinoLix.DorriVio
{
    public partial class MainPage : Page
    {
        /// <summary>
        /// Stays empty in this code, so each GetData(FunID) call rebuilds the function list as well
        /// as the grid.
        /// </summary>
        string FunID = string.Empty;
        /// <summary>
        /// Holds copies of the selected function's rows; BindGrid replaces it, and the 选择 flags are
        /// set and read here.
        /// </summary>
        DataTable configtable = new DataTable();//功能
        public MainPage()
        {
            InitializeComponent();
            // The loading indicator must be in the visual tree before the first GetData so its
            // LoadingRun switching is seen.
            this.LayoutRoot.Children.Add(LoadingPageResult); 
            GetData(FunID);
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (dgDataSharing == null || dgDataSharing.SelectedItem == null) return;
            // The grid is bound to a view over configtable, so the selected item is a DataRowView
            // whose underlying row goes to the edit window.
            DataRow dr = (dgDataSharing.SelectedItem as DataRowView).GetRow();
            ShowWindows(dr);
        }

        void ShowWindows(DataRow dr)
        {
            PropertryCW cw = new PropertryCW(dr);
            // Only a true dialog result triggers a reload; cancelling leaves the grid as it is.
            cw.Closed += (s1, e1) =>
                {
                    PropertryCW item = s1 as PropertryCW;
                    if (item.DialogResult == true)
                    {
                        GetData(FunID);
                    }
                };
            cw.Show();
        }
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // NewRow needs a loaded table to take its columns from, so adding does nothing before
            // the first successful load.
            if (dsfun.Tables.Count <= 0) return;
            ShowWindows(dsfun.Tables[0].NewRow()); 
        }
        private void GetData(string Funid)
        {
            DorriVioServiceClient emClient = ServiceUtil.GetServiceClient();  
            LoadingPageResult.LoadingRun = true;
            emClient.TALRONEXGetDataCompleted += (s, e) =>
            {                
                // On an error or an empty reply the loading indicator is stopped and the previous
                // data stays; only a real error shows a message.
                if (e.Error != null || string.IsNullOrWhiteSpace(e.Result))
                {
                    LoadingPageResult.LoadingRun = false;
                    if (e.Error != null) Message.InfoMessage(e.Error.Message);
                    return;
                }
                dsfun = new C1.Silverlight.Data.DataSet();
                dsfun.ReadXmlFromString(e.Result);
                if (dsfun.Tables.Count <= 0) { LoadingPageResult.LoadingRun = false; return; }
                dsfun.Tables[0] = ListConst.ChangeFieldKey(dsfun.Tables[0], "细分类型", ListConst.DetailTypelist);
                dsfun.Tables[0] = ListConst.ChangeFieldKey(dsfun.Tables[0], "部门范围", ListConst.DepTypelist);
                // Only an empty id rebuilds the list; BindListBox selects the first item, which
                // can already raise funcList_SelectionChanged before the grid is bound again
                // below.
                if (string.IsNullOrWhiteSpace(Funid))
                {
                    BindListBox(funcList, dsfun.Tables[0]);
                }
                // Rebinds the grid for the current selection, so a reload that keeps the list
                // still refreshes the rows shown.
                ListBoxItem currentlbi = this.funcList.SelectedItem as ListBoxItem;
                if (currentlbi != null && currentlbi.Tag != null)
                {
                    BindGrid(currentlbi.Tag.ToString());
                }
                LoadingPageResult.LoadingRun = false;
            };
            emClient.TALRONEXGetDataAsync(Funid);
        }
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(true);
        }
        private void DataSetUpdateAll(bool bFlag)
        {
            if (dsfun.Tables.Count <= 0) return;
            // Writes the flag on every row of configtable, not dsfun, so only the rows of the
            // selected function change.
            foreach (var dr in configtable.Rows)
            {
                dr["选择"] = bFlag;
            }
        }
        private C1.Silverlight.Data.DataSet DataSetselectAll(bool bFlag)
        {
            if (dsfun.Tables.Count <= 0) return null;
            // Builds an empty table with configtable's columns and copies in each row whose 选择
            // value reads as true; for three rows flagged true, false, true it returns a two-row
            // table.
            DataTable dt = DataTableClone.Clone(configtable);
            DataSet ds = new C1.Silverlight.Data.DataSet();
            foreach (var dr in configtable.Rows)
            {
                if (dr["选择"] != null && Convert.ToBoolean(dr["选择"].ToString()))
                {
                    dt.Rows.Add(dr.ItemArray);
                }
            }
            // Returning null is how callers learn that nothing was checked.
            if (dt.Rows.Count <= 0) return null;
            ds.Tables.Add(dt);
            return ds;
        }
        private void btnUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(false);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            string strinfo = "是否删除?";
            CustomMessage cm = new CustomMessage(strinfo, CustomMessage.MessageType.OKCancel, null);
            cm.Show();
            // Only the OK button is wired, so cancelling the dialog does nothing.
            cm.OKButton.Click += OKButton_Click; 
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            C1.Silverlight.Data.DataSet ds = DataSetselectAll(true);
            if (ds == null)
            {
                Message.InfoMessage("请选择要删除的记录!");
                return;
            }
            DeleteData(ds);
        }
        private void ActiviateButton_Click(object sender, RoutedEventArgs e)
        {
            C1.Silverlight.Data.DataSet ds = DataSetselectAll(true);
            if (ds == null)
            {
                Message.InfoMessage("请选择要激活的记录!");
                return;
            }
            ActivateData(ds);
        }

        private void DeleteData(C1.Silverlight.Data.DataSet ds)
        {
            DorriVioServiceClient emClient = ServiceUtil.GetServiceClient();
            emClient.TALRONEXDeleteDataCompleted += (s, e) =>
            {
                // A service error ends silently; any result of zero or more counts as success and
                // triggers a reload.
                if (e.Error != null) return;
                string strInfo = "删除失败！！";
                if (e.Result >= 0)
                {
                    GetData(FunID);
                    strInfo = "删除成功！！";
                }
                Message.InfoMessage(strInfo);
            };
            // The XML holds just the one table of checked rows built by DataSetselectAll.
            string strxml = ds.GetXml();
            emClient.TALRONEXDeleteDataAsync(strxml);
        }
        private void ActivateData(C1.Silverlight.Data.DataSet ds)
        {
            DorriVioServiceClient emClient = ServiceUtil.GetServiceClient();

            emClient.TALRONEXActivateCompleted += (s, e) =>
            {
                if (e.Error != null) return;
                string strInfo = "激活失败！！";
                if (e.Result >= 0)
                {
                    GetData(FunID);
                    strInfo = "激活成功！！";
                }
                Message.InfoMessage(strInfo);
            };
            string strxml = ds.GetXml();
            emClient.TALRONEXActivateAsync(strxml);
        }
        private void DataGridBinding(DataTable dt)
        {
            // Pages the table's default view 20 rows at a time, so 45 rows give three pages; the
            // pager and the grid share the same view and stay in step.
            PagedCollectionView pcv = new PagedCollectionView(dt.DefaultView);
            pcv.PageSize = 20;
            dtpg.Source = pcv;
            dtpg.DataContext = pcv;
            dgDataSharing.ItemsSource = pcv;
        }

        private void BindListBox(ListBox cb, DataTable dt)
        {
            // A null or empty table leaves the existing list items in place.
            if (dt == null || dt.Rows.Count <= 0) return;
            cb.Items.Clear();
            int index = 0;
            foreach (var dr in DataTableClone.DataTableFilter(dt, new string[] { "功能名称", "功能编号" }).Rows)
            {
                // Names already in funcList are skipped, so for rows (A,1), (A,2), (B,3) the list
                // shows A tagged 1 and B tagged 3.
                if (!JudgeSameFunc(dr["功能名称"].ToString()))
                {
                    ListBoxItem lbi = new ListBoxItem();
                    lbi.Content = dr["功能名称"] == null ? "" : dr["功能名称"].ToString();
                    lbi.Tag = dr["功能编号"] == null ? "" : dr["功能编号"].ToString();
                    lbi.Margin = new Thickness(5, 0, 0, 0);
                    cb.Items.Add(lbi);
                }
            }
            // index is never changed, so the first item is always selected after a rebuild.
            cb.SelectedIndex = index;
        }

        /// <summary>
        /// Scans every item comparing its Content text and reports whether any matches the name.
        /// </summary>
        private bool JudgeSameFunc(string name)
        {
            bool res = false;
            foreach (object obj in funcList.Items)
            {
                ListBoxItem item = (ListBoxItem)obj;

                if (name == item.Content.ToString())
                {
                    res = true;
                }
            }
            return res;
        }

        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            GetData("");
        }

        private void setBtn_Click(object sender, RoutedEventArgs e)
        {
            string strinfo = "是否激活?";
            CustomMessage cm = new CustomMessage(strinfo, CustomMessage.MessageType.OKCancel, null);
            cm.Show();
            cm.OKButton.Click += ActiviateButton_Click;
        }

        /// <summary>
        /// Treats results the same way as the activation handler in ActivateData, but reloads with
        /// an explicit empty id.
        /// </summary>
        void emClient_TALRONEXActivateCompleted(object sender, TALRONEXActivateCompletedEventArgs e)
        {
            if (e.Error != null) return;
            string strInfo = "激活失败！";
            if (e.Result >= 0)
            {
                strInfo = "激活成功！";
                GetData("");
            }
            Message.InfoMessage(strInfo);
        }

        /// <summary>
        /// Last function number picked in funcList, set in funcList_SelectionChanged.
        /// </summary>
        string funcid = string.Empty;
        LoadingPage LoadingPageResult = new LoadingPage("");
        C1.Silverlight.Data.DataSet dsfun = new C1.Silverlight.Data.DataSet();

        private void BindGrid(string functiondid)
        {
            // Single quotes are doubled so the id stays one string literal in the filter, e.g. O'1
            // becomes 功能编号='O''1'.
            DataRow[] drs = dsfun.Tables[0].Select("功能编号='" + (functiondid ?? "").Replace("'", "''") + "'");
            // configtable is rebuilt on each call, and rows are added from their value arrays
            // rather than moved from dsfun.
            configtable = DataTableClone.Clone(dsfun.Tables[0]);
            foreach (var dr in drs)
            {
                configtable.Rows.Add(dr.ItemArray);
            }
            // When no rows match, the grid keeps its earlier binding.
            if (configtable.Rows.Count > 0)
            {
                DataGridBinding(configtable);
            }
        }

        private void funcList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem currentlbi = this.funcList.SelectedItem as ListBoxItem;
            if (currentlbi != null && currentlbi.Tag != null)
            {
                funcid = currentlbi.Tag.ToString();
                BindGrid(funcid);
            }
        }

    }
}

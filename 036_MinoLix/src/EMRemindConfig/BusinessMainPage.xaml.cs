/*
 * Lists business workflow records fetched from the remote service, keeps the last loaded DataSet
 * in dsfun and binds its first table to a paged grid. Add and edit open a full-size Container
 * dialog and reload on OK. Select-all, delete and status actions read or change the 选择 column in
 * dsfun. Delete and status changes call the service and reload on success. Query filters the
 * loaded table locally by 流程名称 without contacting the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ServiceModel;
using MinoLix.EMRemindConfig.Designer;
using System.Windows.Browser;
using System.Windows.Data;

using C1.Silverlight.Data;

using MinoLix.SLControlLib;
using System.Windows.Controls.Data;
using MinoLix.EMRemindConfig.EMRemindConfigService;


namespace MinoLix.EMRemindConfig
{
    public partial class BusinessMainPage : Page
    {
        /// <summary>
        /// Stays empty in the shown code, so reloads passing FunID and reloads passing "" request
        /// the same data.
        /// </summary>
        private string FunID = string.Empty;
        private LoadingPage LoadingPageResult = new LoadingPage("正在努力加载……");
        /// <summary>
        /// Starts with no tables, so every helper that guards on Tables.Count does nothing until
        /// the first load succeeds.
        /// </summary>
        private DataSet dsfun = new DataSet();
        public BusinessMainPage()
        {
            InitializeComponent();
            this.LayoutRoot.Children.Add(LoadingPageResult);
            // Loading begins in the constructor, before OnNavigatedTo runs.
            GetData(FunID);
        }
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        { 
        }
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (dgDataSharing == null || dgDataSharing.SelectedItem == null) return;
            DataRow row = (dgDataSharing.SelectedItem as DataRowView).GetRow();
            if (row != null && row["流程编号"] != null && row["流程编号"].ToString() != string.Empty)
            {
                ShowWindowsImage(row["流程编号"].ToString(), row["流程名称"].ToString());
            }
        }
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A fresh GUID serves as the flow id for a new record, with an empty name.
            ShowWindowsImage(Guid.NewGuid().ToString(), "");
        }
        private void ShowWindowsImage(string FlowID, string FlowName)
        {
            Container container = new Container();
            container.SetWrokFlowObejct(FlowID, FlowName);
            // Sizing to the host content makes the dialog cover the whole plugin area.
            container.Width = Application.Current.Host.Content.ActualWidth;
            container.Height = Application.Current.Host.Content.ActualHeight;
            container.Closed += (s1, e1) =>
            {
                Container win = s1 as Container;
                // Only a true DialogResult triggers a reload; a false or null result leaves the
                // grid as it is.
                if (win.DialogResult.GetValueOrDefault() == true)
                {
                    GetData("");
                }
            };
            container.Show();
        }
        private void GetData(string Funid)
        {
            // Each load creates a new client and subscribes a new handler, so each handler answers
            // only its own request.
            EMRemindConfigServiceClient ef = ServiceUtil.GetServiceClient();
            LoadingPageResult.LoadingRun = true;
            ef.GetBusinessDataCompleted += (s, e) =>
            {
                // A service error or a blank result hides the overlay and shows a failure message;
                // dsfun keeps its previous data.
                if (e.Error != null || string.IsNullOrWhiteSpace(e.Result))
                {
                    LoadingPageResult.LoadingRun = false;
                    Message.InfoMessage("加载失败！！");
                    return;
                }
                dsfun = new DataSet();
                dsfun.ReadXmlFromString(e.Result);
                if (dsfun.Tables.Count > 0)
                {
                    DataGridBinding(dsfun.Tables[0]);
                    // On success the loading overlay is hidden after a table has been bound.
                    LoadingPageResult.LoadingRun = false;
                }
            };
            ef.GetBusinessDataAsync(Funid);
        }
     

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(true);
        }
        /// <summary>
        /// Sets 选择 on every row of the first table. The grid's view wraps that table's DefaultView,
        /// so the check marks update without rebinding.
        /// </summary>
        void DataSetUpdateAll(bool bFlag)
        {
            if (dsfun.Tables.Count <= 0) return;
            foreach (DataRow row in dsfun.Tables[0].Rows)
            {
                row["选择"] = bFlag;
            }
        }
        /// <summary>
        /// Copies rows whose 选择 text parses as true into a clone of the first table and wraps it in
        /// a new DataSet. Returns null when nothing is loaded. Convert.ToBoolean accepts only
        /// "True" or "False" text and throws on anything else.
        /// </summary>
        DataSet DataSetselectAll(bool bFlag)
        {
            if (dsfun.Tables.Count <= 0) return null;
            DataTable table = DataTableClone.Clone(dsfun.Tables[0]);
            DataSet ds = new DataSet();
            foreach (DataRow row in dsfun.Tables[0].Rows)
            {
                if (row["选择"] != null && Convert.ToBoolean(row["选择"].ToString()))
                {
                    table.Rows.Add(row.ItemArray);
                }
            }
            ds.Tables.Add(table);
            return ds;
        }

        private void btnUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            DataSetUpdateAll(false);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!IsSelect())
            {
                Message.InfoMessage("请选择要删除的行!");
            }
            else
            {
                DataSet ds = DataSetselectAll(true);
                if (ds == null) return;
                DeleteData(ds);
            }
        }
        private bool IsSelect()
        {
            bool IsSlec = false;
            if (dsfun != null && dsfun.Tables.Count > 0)
            {
                foreach (DataRow row in dsfun.Tables[0].Rows)
                {
                    // Stops at the first checked row.
                    if (Convert.ToBoolean(row["选择"].ToString()))
                    {
                        IsSlec = true;
                        break;
                    }
                }
            }
            return IsSlec;
        }
        private void DeleteData(DataSet ds)
        {
            EMRemindConfigServiceClient ef = ServiceUtil.GetServiceClient();
            ef.DeleteBusinessDataCompleted += (s, e) =>
            {
                // If the call fails, no message is shown. A result of 0 or more counts as success
                // and triggers a reload; a negative result shows the failure text.
                if (e.Error != null) return;
                string value = "删除失败！！";
                if (e.Result >= 0)
                {
                    GetData(FunID);
                    value = "删除成功！！";
                }
                Message.InfoMessage(value);
            };
            // The service receives the selected rows as DataSet XML.
            string paraXml = ds.GetXml();
            ef.DeleteBusinessDataAsync(paraXml);
        }
        private void DataGridBinding(DataTable dt)
        {
            // The pager and the grid share one view, so paging through 20 rows at a time stays in
            // sync between them.
            PagedCollectionView collectionView = new PagedCollectionView(dt.DefaultView);
            collectionView.PageSize = 20;
            dtpg.Source = collectionView;
            dtpg.DataContext = collectionView;
            dgDataSharing.ItemsSource = collectionView;

        }

        private void butQuery_Click(object sender, RoutedEventArgs e)
        {
            string strFilter = queryTxt.Text.Trim();
            // A lone quote is ignored. Other quotes are doubled for the filter expression, so a'b
            // becomes like '%a''b%'.
            if (strFilter != string.Empty && strFilter != "'")
            {
                // The search always runs on the full loaded table, not on an earlier filtered
                // result.
                DataRow[] dts = dsfun.Tables[0].Select("流程名称 like '%" + strFilter.Replace("'", "''") + "%'");
                DataTable table = DataTableClone.Clone(dsfun.Tables[0]);
                foreach (DataRow row in dts)
                {
                    table.Rows.Add(row.ItemArray);
                }
                // When nothing matches, the grid keeps its previous binding.
                if (table != null && table.Rows.Count > 0)
                {
                    DataGridBinding(table);
                }
            }
        }

        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        { 
            // Reloading from the service clears any local filter.
            GetData("");
        }
        private void btnUpdateStatus_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            // The row acted on is the one whose checkbox was clicked. The 状态 binding is one-way, so the
            // table changes only after the reload.
            if (checkbox == null || !(checkbox.DataContext is DataRowView)) return;
            DataRow row = (checkbox.DataContext as DataRowView).GetRow();
            bool bFlag = ((bool?)checkbox.IsChecked).EMTo<bool>(); 
            EMRemindConfigServiceClient ef = ServiceUtil.GetServiceClient();
            ef.UpdateStatusCompleted += (s1, e1) =>
            {
                if (e1.Error != null) return;
                string value = "启动失败！！";
                if (e1.Result >= 0)
                {
                    // The reload starts before the message is shown. A negative result always
                    // shows the start-failure text, even when the box was unchecked.
                    GetData(FunID); 
                    if (bFlag)
                    {
                        value = "启动成功！！";
                    }
                    else
                    {
                        value = "停止成功！！";
                    }
                }
                Message.InfoMessage(value);
            };
            ef.UpdateStatusAsync(row["流程编号"].EMTo(""), bFlag);
        }
    }
}

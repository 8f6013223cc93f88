/*
 * Lets the user pick one function from the service's module list and hands it back through
 * strReturnID and strReturnName. On load the list is fetched asynchronously, every row's 选择 flag
 * is reset and rows matching the incoming id are pre-checked. Clicks keep the check on a single
 * row, a second click within 300 ms accepts at once, and OK takes the checked row. Search filters
 * by function name into a copy of the table, and the all button shows the full table again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;
using MinoLix.SLControlLib;

using C1.Silverlight.Data;
namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWSelectFunctioin : ChildWindow
    {
        /// <summary>
        /// Starts as the incoming id, so it serves as the preselection key and stays the result if
        /// OK is pressed with nothing checked.
        /// </summary>
        public string strReturnID = null;
        public string strReturnName = null;

        DataSet ds = new DataSet();

        public CWSelectFunctioin(string m_ModuleListID)
        {
            InitializeComponent();
            strReturnID =m_ModuleListID;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DataView view = dg_funcList.ItemsSource as DataView;
            if (view != null)
            foreach (DataRow item in view.Table.Rows)
            {
                // This scans the table behind the current view, so after a search only the
                // filtered copy is read. If several rows are checked the last one wins; with none
                // checked strReturnName stays null.
                if (Convert.ToBoolean(item["选择"].ToString()))
                {
                    strReturnID=item["功能编号"].ToString();
                    strReturnName =item["功能名称"].ToString();
                }
            }
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Load()
        {

        }


        private void GetModuleList()
        {
            try
            {
                EMStartApproveProxyConfigServiceClient emClient = ServiceUtil.GetServiceClient();
                emClient.GetSysModuleListCompleted += (s, e) =>
                {
                    // An error, null or empty reply leaves the grid unchanged.
                    if (e.Error == null && e.Result != null && e.Result != "")
                    {
                        ds.ReadXmlFromString(e.Result);
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            item["选择"] = false;
                            // This is a substring test against the incoming value: with
                            // strReturnID "F01;F02", rows whose id is F01 or F02 are checked.
                            if(strReturnID.Contains(item["功能名称"].ToString()) || strReturnID.Contains(item["功能编号"].ToString()))
                            {
                                item["选择"] = true;
                            }
                        }


                        dg_funcList.ItemsSource = ds.Tables[0].DefaultView;
                    }
                };
                emClient.GetSysModuleListAsync();
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            GetModuleList();
        }

        private void rdbSelect_Chick(object sender, RoutedEventArgs e)
        {
            foreach (DataRow item in (dg_funcList.ItemsSource as DataView).Table.Rows)
            {
                item["选择"] = false;
            }

            DataRow drviw = ((DataRowView)dg_funcList.SelectedItem).GetRow();
            drviw["选择"] = true;
        }
        private void dg_funcList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // DataGrid reuses row containers, so the handler is removed before it is added again
            // to keep one subscription per row.
            e.Row.MouseLeftButtonUp -= new MouseButtonEventHandler(Row_MouseLeftButtonUp);
            e.Row.MouseLeftButtonUp += new MouseButtonEventHandler(Row_MouseLeftButtonUp);
        }
        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty search box leaves the current grid contents as they are.
                if (txt_postName.Text.Length > 0)
                {
                    string strpostname = txt_postName.Text.ToString().Trim();
                    // Single quotes are doubled so a name like O'Neil becomes O''Neil and stays
                    // inside the filter's string literal.
                    DataRow[] rows = ds.Tables[0].Select("功能名称 like '%" + strpostname.Replace("'", "''") + "%'");

                    // Matches are copied into a same-shaped table so the grid shows only them
                    // while ds keeps the full list.
                    DataTable resetdt = DataTableClone.Clone(ds.Tables[0]);
                    foreach (DataRow row in rows)
                    {
                        resetdt.Rows.Add(row.ItemArray);
                    }

                    dg_funcList.ItemsSource = resetdt.DefaultView;
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            // Guarded because ds has no tables until the module list has loaded.
            if (ds.Tables.Count > 0)
            dg_funcList.ItemsSource = ds.Tables[0].DefaultView;
        }
   

        void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every row is cleared first so only one row can carry the check.
            foreach (DataRow item in (dg_funcList.ItemsSource as DataView).Table.Rows)
            {
                item["选择"] = false;
            }

            DataRow drview = (dg_funcList.SelectedItem as DataRowView).GetRow();
            if (Convert.ToBoolean(drview["选择"].ToString()))
            {
                drview["选择"] = false;
            }
            else
            {
                drview["选择"] = true;
            }


                //增加双击选中谁
             TimeSpan timenow = DateTime.Now.TimeOfDay;
                // The grid's Tag holds the time of the last click. For example, clicks at
                // 10:00:00.100 and 10:00:00.350 are 250 ms apart, under 300 ms, so the selected
                // row is returned and the window closes.
                if (dg_funcList.Tag != null)
                {
                    TimeSpan time = (TimeSpan)dg_funcList.Tag;
                    if (((timenow - time) < TimeSpan.FromMilliseconds(300)))
                    {
                        DataRow newdrview = (dg_funcList.SelectedItem as DataRowView).GetRow();
                        strReturnID = newdrview["功能编号"].ToString();
                        strReturnName = newdrview["功能名称"].ToString();
                        this.DialogResult = true;
                    }
                }
                dg_funcList.Tag = timenow;

             
            
        }

    }
}

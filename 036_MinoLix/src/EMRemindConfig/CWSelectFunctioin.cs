/*
 * Lets the user pick one function from a list fetched from the service, and hands the chosen 功能编号
 * and 功能名称 back through the two public fields. When the window loads, GetModuleList reads the XML
 * reply into ds, adds a boolean 选择 column if it is missing, and pre-checks rows that match the
 * constructor string. Search binds the grid to a filtered copy of the table, and btn_all rebinds
 * the full table. The window closes with a result on OK or on a double-click, which is detected by
 * a timestamp kept in the grid's Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using C1.Silverlight.Data;
using System.Linq;
using MinoLix.SLControlLib; 

namespace MinoLix.EMRemindConfig
{
    public partial class CWSelectFunctioin : ChildWindow
    {
        /// <summary>
        /// Starts as the constructor argument and is used as the match pattern in GetModuleList. It
        /// is replaced only when a checked row or a double-clicked row supplies a value, so OK with
        /// nothing checked returns the original value.
        /// </summary>
        public string strReturnID;
        public string strReturnName;
        /// <summary>
        /// Stays without tables until the service reply arrives; btn_all checks Tables.Count for
        /// that reason.
        /// </summary>
        DataSet ds = new DataSet();
        public CWSelectFunctioin( string m_ModuleListID)
        {
            InitializeComponent();
            strReturnID = m_ModuleListID;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Scans the table behind the current view, which may be a filtered copy. If several
            // rows are checked, the last one in table order wins.
            DataView _view = dg_funcList.ItemsSource as DataView;
            if (_view != null)
            foreach(DataRow _dr in _view.Table.Rows)
            {
                if (Convert.ToBoolean(_dr["选择"].ToString()))
                {
                    strReturnID = _dr["功能编号"].ToString();
                    strReturnName = _dr["功能名称"].ToString();
                }
            }
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        /// <summary>
        /// 获取功能编号
        /// </summary>
        private void GetModuleList()
        {
            try
            {
                EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
                client.GetSysModuleListCompleted += (s, e) =>
                {
                    // On an error or an empty reply the grid stays unbound, and OK then returns
                    // without changing strReturnID.
                    if (e.Error != null || e.Result == null || e.Result == "") return;
                    ds.ReadXmlFromString(e.Result);
                    //添加选择列
                    bool bClom = false;
                    foreach (var clom in ds.Tables[0].Columns)
                    {
                        if (clom.ColumnName == "选择")
                        {
                            bClom = true;
                            break;
                        }
                    }
                    if (!bClom)
                    {
                        DataColumn dc = new DataColumn("选择", typeof(bool));
                        ds.Tables[0].Columns.Add(dc);
                    }
                    foreach(var _dr in ds.Tables[0].Rows)
                    {
                        _dr["选择"] = false;

                        // This is a substring test, so a pattern of "A1,B2" marks rows whose id is
                        // "A1" or "B2", and also "A" or "1". A row with an empty name or id is
                        // always marked, because Contains("") is true.
                        if (strReturnID.Contains(_dr["功能名称"].ToString()) || strReturnID.Contains(_dr["功能编号"].ToString()))
                        {
                            _dr["选择"] = true;
                        }
                    }
                    dg_funcList.ItemsSource = ds.Tables[0].DefaultView;
                }; client.GetSysModuleListAsync();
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
            foreach (DataRow _dr in ((dg_funcList.ItemsSource as DataView).Table.Rows))
            {
                _dr["选择"] = false;
            }
            DataRow _dr2 = (dg_funcList.SelectedItem as DataRowView).GetRow();
            _dr2["选择"] = true;
        }
        private void dg_funcList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Removing the handler before adding it keeps exactly one handler per row when the
            // grid raises LoadingRow again for a recycled row.
            e.Row.MouseLeftButtonUp -= Row_MouseLeftButtonUp;
            e.Row.MouseLeftButtonUp += Row_MouseLeftButtonUp;
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txt_postName.Text.Length > 0)
                {
                    // Apostrophes are doubled so that the name stays inside the quoted
                    // like-literal of the Select filter.
                    string name = txt_postName.Text.ToString().Trim().Replace("'", "''");
                    DataRow[] drs = ds.Tables[0].Select("功能名称 like '%" + name + "%'");
                    // Clone copies only the schema, and the rows are added from ItemArray as new
                    // rows. Checks made in the filtered view therefore do not reach ds.
                    DataTable dtTemp = ds.Tables[0].Clone();

                    foreach (DataRow dr in drs)
                    {
                        dtTemp.Rows.Add(dr.ItemArray);
                    }
                    dg_funcList.ItemsSource = dtTemp.DefaultView;
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            if (ds.Tables.Count > 0)
            dg_funcList.ItemsSource = ds.Tables[0].DefaultView;
        }
        /// <summary>
        /// 双击行事件
        /// </summary>
        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every row is cleared first, so the selected row always reads false next and is then
            // set to "true".
            foreach (DataRow _dr in ((dg_funcList.ItemsSource as DataView).Table.Rows))
            {
                _dr["选择"] = false;
            }
            DataRow _dr2 = (dg_funcList.SelectedItem as DataRowView).GetRow();
            if (Convert.ToBoolean(_dr2["选择"].ToString()))
            {
                _dr2["选择"] = "false";
            }
            else
            { _dr2["选择"] = "true"; }
            // The time of each release is stored in Tag. For example, releases at 0.100 s and
            // 0.350 s are 250 ms apart, which is under 300 ms, so the window closes with that row.
            // A third click compares its time only with the second click.
            TimeSpan newTime = DateTime.Now.TimeOfDay;

            if (dg_funcList.Tag != null)
            {
                var oldTime = (TimeSpan)dg_funcList.Tag;
                if ((newTime - oldTime) < TimeSpan.FromMilliseconds(300))
                {
                    DataRow _dr1 = (dg_funcList.SelectedItem as DataRowView).GetRow();
                    strReturnID = _dr1["功能编号"].ToString();
                    strReturnName = _dr1["功能名称"].ToString();
                    this.DialogResult = true;
                }
            }

            dg_funcList.Tag = newTime;
        }
    }
}

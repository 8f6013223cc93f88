/*
 * Lets the user tick field names from a list fetched by function ID and returns the ticked names
 * as one comma-separated string. The constructor stores the incoming list and the function ID.
 * Loading the window starts the asynchronous fetch, whose callback ticks the names already in that
 * list and binds the grid. Search, show-all, the header checkbox and row clicks all act on the
 * table currently bound to the grid. OK reads the ticks back from that same table.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.SLControlLib;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;

namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWSelectField : ChildWindow
    {
        /// <summary>
        /// Holds the full fetched field list; search filters it into a separate table, and show-all
        /// rebinds this one.
        /// </summary>
        C1.Silverlight.Data.DataSet ds = new C1.Silverlight.Data.DataSet();
        String FunID = String.Empty;
        /// <summary>
        /// Holds the preset comma-separated list on input and the chosen list after OK; it has the
        /// same value as strReturnName.
        /// </summary>
        public string strReturnID;
        public string strReturnName;
        public CWSelectField(string _FieldName, string _FunID)
        {
            InitializeComponent();
            this.strReturnID = _FieldName;
            this.strReturnName = _FieldName;
            this.FunID = _FunID;            
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            
            if (dg_FieldList.ItemsSource == null)
            {
                return;
            }
            strReturnID = string.Empty;
            strReturnName = string.Empty;
            // Only the table behind the current view is read, so after a search only the filtered
            // rows count.
            foreach (C1.Silverlight.Data.DataRow row in (dg_FieldList.ItemsSource as C1.Silverlight.Data.DataView).Table.Rows)
            {
                // Ticks are stored as bool on load but as "true"/"false" strings by row clicks, so
                // the value is parsed from its text to cover both.
                if (Convert.ToBoolean(row["选择"].ToString()))
                {
                    strReturnName = strReturnName + row["name"].ToString() + ",";
                }
            }
            // Both return fields were already cleared, so when nothing is ticked they stay empty
            // and the window stays open.
            if (string.IsNullOrWhiteSpace(strReturnName))
            {
                Message.InfoMessage("没有选择的字段！");
                return;
            }
            else
            {
                // For example, ticked rows "a" and "c" build "a,c," and the trim gives "a,c".
                strReturnID = strReturnName.Trim(',');
                strReturnName = strReturnName.Trim(',');
                this.DialogResult = true;
            }
            
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

        }
        private void GetDataTableFieldData()
        {
            try
            {
                EMStartApproveProxyConfigServiceClient tabClient = ServiceUtil.GetServiceClient();
                tabClient.GetDataTableFieldDataCompleted +=
                    (s, e) =>
                    {
                        // On a failed or empty reply the grid stays unbound, and OK and the header
                        // checkbox do nothing.
                        if (e.Error != null || e.Result == null)
                        {
                            return;
                        }
                        ds.ReadXmlFromString(e.Result);

                        // The column is added without a type, so it accepts both the bool and the
                        // string values written elsewhere.
                        ds.Tables[0].Columns.Add(new C1.Silverlight.Data.DataColumn("选择"));
                        string[] presetNames = strReturnID.Split(',');
                        foreach (C1.Silverlight.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            row["选择"] = false;
                            // A row is pre-ticked when its name is a whole comma-separated item
                            // of the incoming list.
                            if (presetNames.Contains(row["name"].ToString()))
                            {
                                row["选择"] = true;
                            }                            
                        }
                        dg_FieldList.ItemsSource = ds.Tables[0].DefaultView;

                    };
                tabClient.GetDataTableFieldDataAsync(FunID);
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }

        }


        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            GetDataTableFieldData();
           
        }

        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            if (null != dg_FieldList.ItemsSource)
            {
                foreach (C1.Silverlight.Data.DataRow row in (dg_FieldList.ItemsSource as C1.Silverlight.Data.DataView).Table.Rows)
                {
                    // IsChecked is nullable; the cast assumes the checkbox is never left
                    // indeterminate.
                    row["选择"] = (bool)this.checkBox1.IsChecked;
                }
            }

        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            // Length is checked before trimming, so text of only spaces becomes LIKE '%%' and
            // matches every name.
            if (txt_FieldName.Text.Length > 0)
            {
                string strKey = txt_FieldName.Text.ToString().Trim();
                if (ds == null || ds.Tables.Count < 1)
                    return;
                // Single quotes are doubled so a key such as o'k stays inside the filter's string
                // literal.
                C1.Silverlight.Data.DataRow[] dataRows = ds.Tables[0].Select("name like '%" + strKey.Replace("'", "''") + "%'");
                C1.Silverlight.Data.DataTable  dt1 =DataTableClone.Clone(ds.Tables[0]);

                foreach (C1.Silverlight.Data.DataRow row in dataRows)
                {
                    dt1.Rows.Add(row.ItemArray);
                    
                }
                dg_FieldList.ItemsSource = dt1.DefaultView;
            }
            else
            {
                btn_all_Click(this,null);
            }
        }

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            dg_FieldList.ItemsSource = ds.Tables[0].DefaultView;
        }
        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Removing first keeps a recycled row from getting the handler twice, which would
            // toggle the tick twice and undo it.
            e.Row.MouseLeftButtonUp -= Row_MouseLeftButtonUp;
            e.Row.MouseLeftButtonUp += Row_MouseLeftButtonUp;
        }

        private void Row_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The row is taken from the grid's selection rather than from the clicked sender.
            var r = (dg_FieldList.SelectedItem as C1.Silverlight.Data.DataRowView).GetRow();
            if (Convert.ToBoolean(r["选择"].ToString()))
            {
                r["选择"] = "false";
            }
            else
            {
                r["选择"] = "true";
            }
        }
       
    }
    #region enum QueryType

    /// <summary>
    /// Each member has an explicit value, so stored integers keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum QueryType
    {
        QueryNo = 0,
        QueryPostTVW = 1,
        QueryUserTVW = 2,
        QuerySelectBtn=3,
        QueryAllBtn=4
    }

    #endregion
}

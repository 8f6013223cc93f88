/*
 * A child window for picking several posts. On load it fetches the post list as XML from the
 * remind-config service into ds, adds a boolean "选择" column and pre-ticks the rows named in the
 * constructor string. Rows are toggled by clicking or all at once with checkBox1. A search shows a
 * filtered copy of the table. OK joins the IDs and names of ticked rows with commas into
 * strReturnID and strReturnName, which the opener reads after Closed when DialogResult is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using MinoLix.SLControlLib;
using C1.Silverlight.Data;

namespace MinoLix.EMRemindConfig
{
    public partial class CWSelectPost : ChildWindow
    {
        /// <summary>
        /// Serves as both input and output: the constructor stores the preset list here for
        /// getPostCN to read, and OK overwrites it with the result.
        /// </summary>
        public string strReturnID;
        public string strReturnName;

        /// <summary>
        /// Tables[0] is the full post list after loading; search results are separate copies and
        /// never replace it.
        /// </summary>
        DataSet ds = new DataSet();

        public CWSelectPost(string _PostID)
        {
            InitializeComponent();
            strReturnID = _PostID;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            strReturnID = string.Empty;
            strReturnName = string.Empty;
            
            // After a search, ticks in the filtered copy are carried back to the full table, and the
            // full table is read so that earlier ticks outside the search are kept.
            DataTable shown = (dg_postList.ItemsSource as DataView).Table;
            if (shown != ds.Tables[0])
            {
                foreach (DataRow sr in shown.Rows)
                {
                    foreach (DataRow fr in ds.Tables[0].Rows)
                    {
                        if (fr["岗位编号"].ToString() == sr["岗位编号"].ToString())
                        {
                            // Every full-table row is scanned for each shown row, so the cost is
                            // the product of the two row counts.
                            fr["选择"] = Convert.ToBoolean(sr["选择"].ToString());
                        }
                    }
                }
            }
            // Example: ticked rows with IDs P01 and P03, named A and C, build "P01,P03," and
            // "A,C,", and the Trim below turns them into "P01,P03" and "A,C".
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Convert.ToBoolean(dr["选择"].ToString()))
                {
                    strReturnID = strReturnID + dr["岗位编号"].ToString() + ",";
                    strReturnName = strReturnName + dr["岗位名称"].ToString() + ",";
                }
            }

            // With nothing ticked, the window stays open until the confirm dialog's OK. That path
            // closes with DialogResult true and both strings empty, so the opener clears its name
            // and ID.
            if (string.IsNullOrWhiteSpace(strReturnID))
            {
                CustomMessage cm = new CustomMessage("没有选择的岗位！你是否要关闭此窗口？", CustomMessage.MessageType.Confirm);
                cm.OKButton.Click += (obj, args) =>
                {
                    this.DialogResult = true;
                };
                cm.Show();
                return;
            }
            this.strReturnID = this.strReturnID.Trim(',');
            this.strReturnName = this.strReturnName.Trim(',');

            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        void getPostCN()
        {
            try
            {
                EMRemindConfigService.EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
                client.GetPostCompleted += (s, e) =>
                {
                    // Service errors and null results are dropped quietly and leave the grid
                    // empty. The catch below only sees exceptions thrown while the call is being
                    // set up, not exceptions thrown inside this callback.
                    if (e.Error != null) return;
                    if (e.Result == null) return;
                    ds.ReadXmlFromString(e.Result);
                    DataColumn dc = new DataColumn("选择",typeof(bool));
                    ds.Tables[0].Columns.Add(dc);
                    string[] presetIDs = this.strReturnID.Split(',');
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dr["选择"] = false;
                        // A row starts ticked when its 岗位编号 or its 岗位名称 equals one of the
                        // comma-separated entries in the string passed to the constructor.
                        if (Array.IndexOf(presetIDs, dr["岗位编号"].ToString()) >= 0 || Array.IndexOf(presetIDs, dr["岗位名称"].ToString()) >= 0)
                        {
                            dr["选择"] = true;
                        }
                    }
                    // Marks the preset ticks as the unchanged baseline of the table.
                    ds.AcceptChanges();
                    dg_postList.ItemsSource = ds.Tables[0].DefaultView;
                };
                client.GetPostAsync("");
            }
            catch (Exception ex)
            {
                MinoLix.SLControlLib.Message.InfoMessage(ex.Message);
            }
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            getPostCN();
        }

        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            if (null != dg_postList.ItemsSource)
            {
                // Acts on the table behind the grid, so while a search is shown only that copy is
                // changed, and the change reaches ds.Tables[0] through OK.
                foreach (DataRow dr in (dg_postList.ItemsSource as DataView).Table.Rows)
                {
                    dr["选择"] = checkBox1.IsChecked.Value;
                }
            }
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            // The length check uses the untrimmed text. Input of only spaces trims to "", and the
            // filter "like '%%'" then matches every row, which is still shown as a copy.
            if (txt_postName.Text.Length > 0)
            {
                string searchContext = txt_postName.Text.ToString().Trim();
                // Single quotes are doubled so that a name such as O'Neil stays inside the
                // filter's string literal.
                DataRow[] res = this.ds.Tables[0].Select("岗位名称 like '%" + searchContext.Replace("'", "''") + "%'");

                // The search grid holds copies of the matching rows. Ticks made there reach
                // ds.Tables[0] only on OK, and going back to the full list shows the earlier ticks.
                DataTable dt = DataTableClone.Clone(this.ds.Tables[0]);
                foreach (DataRow dr in res)
                {
                     dt.Rows.Add(dr.ItemArray);
                }
                
                dg_postList.ItemsSource = dt.DefaultView;
                
            
            }
            else
            {
                btn_all_Click(this,null);
            }
        }

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            dg_postList.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Rows are recycled when scrolling, so the handler is removed before it is attached to
            // keep a single subscription per row.
            e.Row.MouseLeftButtonUp -= new MouseButtonEventHandler(Row_MouseLeftButtonUp);
            e.Row.MouseLeftButtonUp += new MouseButtonEventHandler(Row_MouseLeftButtonUp);
        }

        private void Row_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles the grid's selected row rather than the sender row, so it depends on the
            // click having selected that row first.
            DataRow dr = (dg_postList.SelectedItem as DataRowView).GetRow();
            if (Convert.ToBoolean(dr["选择"].ToString()))
            {
                dr["选择"] = "false";
            }
            else
            {
                dr["选择"] = "true";
            }
        }

    }
}

/*
 * Shows function entries from the service in a grid with a radio button on each row and, on OK,
 * returns the checked entry's number and name in drPost. Loading the window and pressing the
 * show-all button both request the data again and replace Modelds, while the search button filters
 * Modelds' first table in place by name. Clicking a row's radio button unchecks every other one,
 * so a single entry is checked at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.DataShareConfig.DataShareConfigService;
using C1.Silverlight.Data;

namespace MinoLix.DataShareConfig
{
    public partial class CWSelectPostNew : ChildWindow
    {

        C1.Silverlight.Data.DataSet Modelds = new C1.Silverlight.Data.DataSet();
        /// <summary>
        /// Stays null unless OK finds a checked row; callers read it after the dialog closes.
        /// </summary>
        public C1.Silverlight.Data.DataRow drPost = null;
        public CWSelectPostNew()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            RadioButton subBtn;
            foreach (var item in dg_postList.ItemsSource)
            {
                if (null != dg_postList.Columns[0].GetCellContent(item))
                {
                    // The radio button is found by name inside the first column's cell content,
                    // for each row whose cell content is available.
                    subBtn = dg_postList.Columns[0].GetCellContent(item).FindName("rdbSelect") as RadioButton;
                    if (subBtn.IsChecked.Value)
                    {
                        C1.Silverlight.Data.DataRowView dr = item as C1.Silverlight.Data.DataRowView;
                        // NewRow gives a row with the table's columns but does not add it to the
                        // table. Only the number and name are filled, and if several rows were
                        // checked the last one wins.
                        drPost = Modelds.Tables[0].NewRow();
                        drPost["功能编号"] = dr.GetData(0);//功能编号
                        drPost["功能名称"] = dr.GetData(1);//功能名称
                    }

                }
            }
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void getPostCN()
        {
            DataShareConfigServiceClient proxy = ServiceUtil.GetServiceClient();
            proxy.GetModelInfoCompleted += (s1, e1) =>
            {
                if (e1.Result != null)
                {
                    // Each completed call replaces Modelds with a new DataSet, which discards any
                    // earlier search filtering.
                    Modelds = new C1.Silverlight.Data.DataSet();
                    Modelds.ReadXmlFromString(e1.Result);
                    dg_postList.ItemsSource = Modelds.Tables[0].DefaultView;

                }

            };
            proxy.GetModelInfoAsync("");
        }
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            getPostCN();
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            if (txt_postName.Text.Length > 0)
            {
                // Doubling single quotes keeps the name inside the quoted literal of the filter,
                // so the input a'b becomes a''b.
                var name = txt_postName.Text.ToString().Trim().Replace("'", "''");
                DataRow[] dr = Modelds.Tables[0].Select("功能名称 like '%" + name + "%'");
                object[][] items = new object[dr.Length][];
                for (int i = 0; i < dr.Length; i++)
                {
                    items[i] = dr[i].ItemArray;
                }
                // The matching values are copied out before the rows are cleared and then added
                // back, so the table holds only the matches and a later search narrows this
                // smaller set. An empty box leaves the list unchanged.
                Modelds.Tables[0].Rows.Clear();
                foreach (object[] values in items)
                {
                    Modelds.Tables[0].Rows.Add(values);
                }
                dg_postList.ItemsSource = Modelds.Tables[0].DefaultView;
            }
        }
       

        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            getPostCN();
        }

        private void rdbSelect_Chick(object sender, RoutedEventArgs e)
        {
            // Unchecking the radio button of every row with available cell content before checking
            // the sender leaves only the sender checked among those rows.
            RadioButton subBtn;
            foreach (var item in dg_postList.ItemsSource)
            {
                if (null != dg_postList.Columns[0].GetCellContent(item))
                {
                    subBtn = dg_postList.Columns[0].GetCellContent(item).FindName("rdbSelect") as RadioButton;
                    subBtn.IsChecked = false;
                }
            }
            RadioButton r = sender as RadioButton;
            r.IsChecked = true;
        }

        private void LoadUser(string WorkFlowPostID)
        {
            if (null != dg_postList.ItemsSource)
            {
                foreach (var item in dg_postList.ItemsSource)
                {
                }
            }
        }

        public class DynamicClass
        {
            public DynamicClass()
            {
            }
        }

        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Loaded += Row_Loaded;
        }
        void Row_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}

/*
 * Lets the user move posts between an available list and a selected list shown in two grids, then
 * returns the selected post numbers and names as comma-separated strings when the dialog closes.
 * The constructor builds both tables with the same two columns, records the preselected post
 * numbers and starts an asynchronous service query. The completion handler parses the returned XML
 * into ds, splits its rows between dtAll and dtselect, and rebinds the grids. The select, return,
 * select-all and return-all buttons copy row values into the other table, remove them from the
 * source and rebind both grids. Callers read selectedPostsId and selectedPostsName after the
 * dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.DataShareConfig.DataShareConfigService;
using C1.Silverlight.Data;
using System.Linq;

namespace MinoLix.DataShareConfig
{
    public partial class CWPostChickPost : ChildWindow
    {

        public string WorkFlowID { get; set; }
        C1.Silverlight.Data.DataSet ds = new C1.Silverlight.Data.DataSet();
        /// <summary>
        /// flowid is stored in FlowID; postids is a comma-separated list of post numbers that start
        /// on the selected side, and an empty string leaves every post available.
        /// </summary>
        public CWPostChickPost(string flowid, string postids)
        {
            InitializeComponent();
            FlowID = flowid;
            // Both tables get the post number and post name columns that the grids, SelectALLId
            // and SelectALLName read.
            dtAll = GeneratorPostTableStruct();
            dtselect = GeneratorPostTableStruct();
            if (postids != string.Empty) allowpost = postids;
            // QueryData only starts the request and its result arrives later, so this first
            // binding shows the still-empty tables and the completion handler binds again.
            QueryData();
            BindingDataGrid();
        }
        bool ischeckall = false;
        string FlowID = string.Empty;
        string postid = string.Empty;
        bool isapprove = false;
        bool isadminpost = false;
        bool isreturn = false;
        bool iscontinue = false;
        bool isdisagree = false;
        string allowpost = string.Empty;
        C1.Silverlight.Data.DataTable dtAll = new C1.Silverlight.Data.DataTable();
        C1.Silverlight.Data.DataTable dtselect = new C1.Silverlight.Data.DataTable();
        public string selectedPostsId = string.Empty;
        public string selectedPostsName = string.Empty;

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            selectedPostsId = SelectALLId();
            selectedPostsName = SelectALLName();
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is captured on cancel too, so the public fields reflect dtselect
            // whichever button closed the dialog.
            selectedPostsId = SelectALLId();
            selectedPostsName = SelectALLName();
            this.DialogResult = false;
        }

        /// <summary>
        /// 绑定岗位列表
        /// </summary>
        /// <param name="ds"></param>
        private void BindindcmbSelectPost(C1.Silverlight.Data.DataSet ds)
        {
            if (ds.Tables.Count > 0)
            {
                foreach (C1.Silverlight.Data.DataRow row in ds.Tables[0].Rows)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = row["岗位名称"].ToString();
                    item.Tag = row["岗位编号"].ToString();
                }
            }
        }

        /// <summary>
        /// 查询并设置岗位信息
        /// </summary>
        private void QueryData()
        {
            DataShareConfigServiceClient proxy = ServiceUtil.GetServiceClient();
            proxy.GetPostCompleted += (s1, e1) =>
            {
                // A failed call or a null result leaves both tables and both grids as they were.
                if (e1.Error == null && e1.Result != null)
                {
                    ds.ReadXmlFromString(e1.Result);
                    if (allowpost != string.Empty)
                    {
                        // Matching is by whole entries: allowpost "A,B" sends rows numbered A or B
                        // to dtselect and every other row to dtAll.
                        var s = allowpost.Split(',');
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (s.Contains(dr["岗位编号"].ToString()))
                            {
                                dtselect.Rows.Add(dr.ItemArray);
                            }
                            else
                            {
                                dtAll.Rows.Add(dr.ItemArray);
                            }
                        }
                    }
                    else
                    {
                        // Without preselected posts, the service's first table itself becomes
                        // dtAll and replaces the empty structure built in the constructor.
                        dtAll = ds.Tables[0];

                    }
                    BindingDataGrid();
                    BindindcmbSelectPost(ds);
                }
            };
            proxy.GetPostAsync("");
        }

        /// <summary>
        /// 获取已选岗位的编号
        /// </summary>
        /// <returns></returns>
        private string SelectALLId()
        {
            // Rows P1 and P2 build "P1,P2,", and the trailing comma is then cut to give "P1,P2";
            // with no selected rows the result stays an empty string.
            string result = string.Empty;
            foreach (DataRow dr in dtselect.Rows)
            {
                result = result + dr["岗位编号"].ToString() + ",";
            }
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// 获取已选岗位的名称
        /// </summary>
        /// <returns></returns>
        private string SelectALLName()
        {
            // Uses the same joining as SelectALLId but over post names, so both strings list the
            // rows in the same order.
            string result = string.Empty;
            foreach (DataRow dr in dtselect.Rows)
            {
                result = result + dr["岗位名称"].ToString() + ",";
            }
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
        private C1.Silverlight.Data.DataTable GeneratorPostTableStruct()
        {
            C1.Silverlight.Data.DataTable dt = new C1.Silverlight.Data.DataTable();
            dt.Columns.Add("岗位编号");
            dt.Columns.Add("岗位名称");
            return dt;
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Copies every available row into the selected table by value, then empties the source
            // so no post appears on both sides.
            foreach (DataRow dr in dtAll.Rows)
            {
                dtselect.Rows.Add(dr.ItemArray);
            }
            dtAll.Rows.Clear();
            BindingDataGrid();

        }

        private void BindingDataGrid()
        {
            // Setting ItemsSource to null first makes each grid drop its old binding before the
            // current views are assigned.
            dgrdAll.ItemsSource = null;
            dgrdSelect.ItemsSource = null;
            dgrdAll.ItemsSource = dtAll.DefaultView;
            // The first row is preselected only when a table has rows, so a move button has a
            // current row to act on after each rebind.
            if (dtAll.Rows.Count > 0)
            {
                dgrdAll.SelectedIndex = 0;
            }
            dgrdSelect.ItemsSource = dtselect.DefaultView;
            if (dtselect.Rows.Count > 0)
            {
                dgrdSelect.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // Finds the row in dtAll whose post number matches the first column of the grid's
            // current row and moves it to dtselect. The method returns at once, so at most one row
            // moves and the loop stops right after the collection changes.
            object selectedpost = dgrdAll.SelectedItem;
            foreach (C1.Silverlight.Data.DataRow dr in dtAll.Rows)
            {
                if (dr["岗位编号"] == (selectedpost as C1.Silverlight.Data.DataRowView).GetData(0))
                {
                    dtAll.Rows.Remove(dr);
                    dtselect.Rows.Add(dr.ItemArray);
                    BindingDataGrid();
                    return;
                }
            }

        }
        /// <summary>
        /// 返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors btnSelect_Click: the current row of the selected grid goes back to dtAll,
            // and the immediate return ends the loop after the removal.
            object selectedpost = dgrdSelect.SelectedItem;
            foreach (C1.Silverlight.Data.DataRow dr in dtselect.Rows)
            {
                if (dr["岗位编号"] == (selectedpost as C1.Silverlight.Data.DataRowView).GetData(0))
                {
                    dtselect.Rows.Remove(dr);
                    dtAll.Rows.Add(dr.ItemArray);
                    BindingDataGrid();
                    return;
                }
            }
        }
        /// <summary>
        /// 全部返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturnAll_Click(object sender, RoutedEventArgs e)
        {
            // Moves every selected row back to dtAll before clearing dtselect, so afterwards all
            // posts are available again.
            foreach (DataRow dr in dtselect.Rows)
            {
                dtAll.Rows.Add(dr.ItemArray);
            }
            dtselect.Rows.Clear();
            BindingDataGrid();
        }


    }
}

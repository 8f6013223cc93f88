/*
 * A child dialog for picking posts. The constructor's ID string marks which rows start checked. On
 * Loaded, getPostCN fetches the post list as XML into ds, adds a boolean "选择" column, and ticks
 * rows whose 岗位编号 or 岗位名称 appears in that comma-separated string. Search shows matching rows in a
 * separate copied table, and the all button rebinds the full ds table. On OK, GetSelectPostID
 * reads the ticked rows of whichever table the grid currently shows into comma-joined strReturnID
 * and strReturnName. The caller reads these after DialogResult becomes true. In single-select
 * mode, ticking a box clears every other tick.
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
using C1.Silverlight.Data;

namespace MinoLix.EMStartApproveProxyConfig
{
    public partial class CWSelectPost : ChildWindow
    {
        //返回的id
        public string strReturnID;
        //返回的名称
        public string strReturnName;
        //是否多选标识
        private bool multiselectflag = true;
        //使用数据集
        private DataSet ds = new DataSet();

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="_PostID"></param>
        /// <param name="flag"></param>
        public CWSelectPost(string _PostID,bool flag = true)
        {
            // The flag decides single-select mode. When it is false, the header toggle checkBox1
            // is hidden, so only individual boxes remain.
            InitializeComponent();
            //是否单选
            multiselectflag = flag;
            if (!multiselectflag)
            {
                checkBox1.Visibility = System.Windows.Visibility.Collapsed;
            }
            // strReturnID first carries the caller's preselection, which getPostCN splits to
            // pre-check rows. GetSelectPostID later overwrites it with the final selection.
            strReturnID = _PostID;
        }

        // OK和Cancel按钮点击事件处理

        /// <summary>
        /// 确认按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is rebuilt from the grid rows rather than from any earlier value. If
            // nothing is ticked, strReturnID ends up empty and the dialog stays open.
            GetSelectPostID();

            if (string.IsNullOrWhiteSpace(strReturnID))
            {
                Message.InfoMessage("没有选择的岗位！");
                return;
            }

            if (!multiselectflag)
            {
                this.DialogResult = true;
            }
            else
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// 获取选中的岗位id
        /// </summary>
        private void GetSelectPostID()
        {
            // Both strings are reset first so that repeated calls, such as from CheckBox_Checked,
            // never accumulate earlier picks.
            strReturnID = string.Empty;
            strReturnName = string.Empty;

            // This walks the table behind the grid's current view. After a search that is the
            // copied table, so only ticks made on those rows are counted.
            foreach (DataRow dr in (this.dg_postList.ItemsSource as DataView).Table.Rows)
            {
                // The column holds bool values, so ToString gives "True" or "False", which
                // Convert.ToBoolean parses back.
                if (Convert.ToBoolean(dr["选择"].ToString()))
                {
                    // Each pick is appended with a trailing comma. For example, ticked rows with
                    // IDs P01 and P03 give "P01,P03,", and the same happens for the names.
                    strReturnID = strReturnID + dr["岗位编号"].ToString() + ",";
                    strReturnName = strReturnName + dr["岗位名称"].ToString() + ",";
                }
            }
            // Trimming runs only when something was picked. "P01,P03," becomes "P01,P03", which is
            // the same comma format the constructor accepts.
            if (!string.IsNullOrEmpty(strReturnID))
            {
                //去除空格和逗号
                strReturnID = strReturnID.TrimEnd(new char[] { ',', ' ' });
                strReturnName = strReturnName.TrimEnd(new char[] { ',', ' ' });
            }
        }

        /// <summary>
        /// 取消按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        //绑定表格
        private void getPostCN()
        {
            EMStartApproveProxyConfigService.EMStartApproveProxyConfigServiceClient client = null;
            try
            {
                client = ServiceUtil.GetServiceClient();
                // The completion handler is attached before the async call is started. The
                // try/catch below covers only creating the client and starting the call, not this
                // callback.
                client.GetPostCompleted += (s, e) =>
                {
                    // On a service error or a null result, nothing is bound and the grid keeps no
                    // ItemsSource.
                    if (e.Error == null && e.Result != null)
                    {
                        //绑定表格
                        ds.ReadXmlFromString(e.Result);
                        //增加选中列
                        DataColumn dc = new DataColumn("选择", typeof(bool));
                        //增加列
                        ds.Tables[0].Columns.Add(dc);
                        //拆分已选择的id
                        string[] selectedIds = strReturnID.Split(',').Select(x => x.Trim()).ToArray();
                        //遍历表
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            //设置为false
                            dr["选择"] = false;
                            //定义id checkbox状态
                            if (selectedIds.Contains(dr["岗位编号"].ToString()) || selectedIds.Contains(dr["岗位名称"].ToString()))
                            {
                                //给选择赋值
                                dr["选择"] = true;
                            }
                        }
                        // The grid binds to the full table's default view, which btn_all_Click
                        // restores later.
                        dg_postList.ItemsSource = ds.Tables[0].DefaultView;
                    }
                };
                // The call returns at once, and binding happens later in the handler above.
                client.GetPostAsync("");
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //加载表格
            getPostCN();
        }

        /// <summary>
        /// 反选方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            // The header toggle copies its own state into every row of the shown table, checking
            // or clearing them all at once.
            if (null != this.dg_postList.ItemsSource)
            {
                foreach (var row in (this.dg_postList.ItemsSource as DataView).Table.Rows)
                {
                    row["选择"] = checkBox1.IsChecked.Value;
                }
            }
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            //根据岗位名称进行查询
            if (txt_postName.Text.Length > 0)
            {
                //按照岗位名称检索结果
                string SeachName = txt_postName.Text.ToString().Trim();

                // Single quotes are doubled so the search text stays inside the filter literal.
                // For example, O'Neil becomes '%O''Neil%'.
                DataRow[] dataRows = this.ds.Tables[0].Select("岗位名称 like '%" + SeachName.Replace("'", "''") + "%'");

                // Matching rows are added to the copy from their item arrays, so they are new
                // rows. Ticking them does not change the rows in ds.
                DataTable dataTable = DataTableClone.Clone(ds.Tables[0]);
                foreach (DataRow dataRow in dataRows)
                {
                    dataTable.Rows.Add(dataRow.ItemArray);
                }
                dg_postList.ItemsSource = dataTable.DefaultView;
            }
            else
            {
                // Empty search text falls back to showing the full list.
                btn_all_Click(this, null);
            }
        }

        //clear
        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            this.dg_postList.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.MouseLeftButtonUp += new MouseButtonEventHandler(Row_MouseLeftButtonUp);
        }

        private void Row_Loaded(object sender, RoutedEventArgs e)
        { }

        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The selection is recomputed first, so in single-select mode the check below knows
            // whether any row is ticked.
            GetSelectPostID();
            //单选控制
            if (!multiselectflag)
            {
                // Every row is cleared and then the box that raised the event is set checked
                // again, so only the latest pick is meant to remain.
                if (!string.IsNullOrEmpty(strReturnID))
                {
                    foreach (var row in (this.dg_postList.ItemsSource as DataView).Table.Rows)
                    {
                        row["选择"] = false;
                    }

                    (sender as CheckBox).IsChecked = true;
                }
            }
        }
    }
}

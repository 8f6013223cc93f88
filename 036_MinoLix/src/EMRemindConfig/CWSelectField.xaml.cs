/*
 * A dialog that lets the user tick any number of fields in a grid and returns the ticked fields'
 * names joined by commas. On load it fills the grid from a table passed to the constructor, or
 * else from an asynchronous service call keyed by FunID whose XML result is kept in ds.
 * BindingDataGrid adds a "选择" tick column and pre-ticks the names already in strReturnID. Search
 * and show-all work only on ds, so they do nothing when the grid came from a passed table.
 * OKButton_Click reads the ticks from whatever table the grid currently shows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using C1.Silverlight.Data;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using MinoLix.SLControlLib;

namespace MinoLix.EMRemindConfig
{
    public partial class CWSelectField : ChildWindow
    {
        private DataSet ds = new DataSet();
        private string FunID = string.Empty;
        /// <summary>
        /// Both return fields hold the same comma-joined list of "name" values, seeded from the
        /// caller's list and rebuilt on OK.
        /// </summary>
        public string strReturnID = ""; //此界面字段集合的英文
        public string strReturnName = "";   //此界面字段集合的中文拼接
        private DataTable ItemSouce = new DataTable();

        //构造函数，接受被选中的字段列表，初始化选中字段列表。
        public CWSelectField(string _FieldName, string _FunID)
        {
            InitializeComponent();
            this.strReturnID = _FieldName;  //把传回来的字段集合英文赋值给属性strReturnID
            this.strReturnName = _FieldName;   //把传回来的字段集合中文赋值给属性strReturnName   
            FunID = _FunID; //功能ID
        }
        public CWSelectField(DataTable _ItemSouce, string _FieldName)
        {
            InitializeComponent();
            this.strReturnID = _FieldName;  //把传回来的字段集合英文赋值给属性strReturnID
            this.strReturnName = _FieldName;   //把传回来的字段集合中文赋值给属性strReturnName   
            ItemSouce = _ItemSouce;
        }

        //确定
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Both results are cleared first, so closing with no grid data or no ticked row
            // returns empty strings.
            strReturnID = string.Empty;
            strReturnName = string.Empty;
            //如果没有字段列表，就直接退出
            if (this.dg_FieldList.ItemsSource == null)
            {
                this.DialogResult = true;
            }
            else
            {
                // After a search the view's table is a filtered copy, so only the rows in that
                // copy are read.
                foreach (DataRow dr in (dg_FieldList.ItemsSource as DataView).Table.Rows)
                {
                    // The tick may be a bool or the strings "true"/"false" set by a row click;
                    // ToString gives "True"/"False" for a bool, and Convert.ToBoolean accepts both
                    // forms.
                    if (Convert.ToBoolean(dr["选择"].ToString()))
                    {
                        this.strReturnName = this.strReturnName + dr["name"].ToString() + ",";
                    }
                }

                #region 没有选择字段，弹出询问框
                // The dialog stays open unless the user confirms; if they confirm, the cleared,
                // empty results are returned.
                if (string.IsNullOrWhiteSpace(strReturnName))
                {
                    CustomMessage message = new CustomMessage("没有选择字段！你是否要关闭此窗口？", CustomMessage.MessageType.Confirm, null);
                    message.OKButton.Click += (obj, args) =>
                    {
                        this.DialogResult = true;
                    };
                    message.Show();
                }

                #endregion
                else
                {
                    // Trim strips the trailing comma, so ticked rows "a" and "b" give "a,b," and
                    // then "a,b".
                    strReturnID = this.strReturnName.Trim(new char[] { ',' });
                    strReturnName = this.strReturnName.Trim(new char[] { ',' });
                    this.DialogResult = true;
                }
            }
        }

        //关闭
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        //获得功能对应的字段信息
        private void getPostCN()
        {
            try
            {
                // With no function ID nothing is requested and the grid stays unbound.
                if (FunID == null || string.IsNullOrEmpty(FunID))
                    return;
                EMRemindConfigServiceClient sevice = ServiceUtil.GetServiceClient();
                // The try covers only setting up and starting the call; this handler runs later,
                // outside it, and on an error or null result leaves the grid unbound.
                sevice.GetDataTableFieldDataCompleted += (s, e) =>
                {
                    if (e.Error != null || e.Result == null)
                        return;
                    ds.ReadXmlFromString(e.Result);
                    // The first table of the returned XML is the field list with a "name" column.
                    BindingDataGrid(ds.Tables[0]);
                };
                sevice.GetDataTableFieldDataAsync(FunID);
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }
        private void BindingDataGrid(DataTable dt)
        {
            string dtColumn = string.Empty;
            foreach (DataColumn dc in dt.Columns)
            {
                dtColumn += dc.ColumnName + ",";
            }
            // This is a substring test on the comma-joined column names, so the column is added
            // only when no column name contains "选择".
            if (dtColumn.LastIndexOf("选择") < 0)
            {
                dt.Columns.Add(new DataColumn("选择"));
            }
            string[] presetNames = strReturnID.Split(',');
            foreach (DataRow dr in dt.Rows)
            {
                dr["选择"] = false;
                // A row is pre-ticked when its name is a whole comma-separated item of the list.
                if (presetNames.Contains(dr["name"].ToString()))
                {
                    dr["选择"] = true;
                }
            }

            // Clearing first makes the grid drop its old binding before the new view is set.
            this.dg_FieldList.ItemsSource = null;
            this.dg_FieldList.ItemsSource = dt.DefaultView;
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // A passed table with at least one row takes precedence; otherwise the fields are
            // fetched by FunID.
            if (null != this.ItemSouce && null != this.ItemSouce.Rows && this.ItemSouce.Rows.Count > 0)
            {
                this.BindingDataGrid(this.ItemSouce);
            }
            else
            {
                this.getPostCN();
            }
        }

        //全选
        private void checkBox1_Click(object sender, RoutedEventArgs e)
        {
            if (null == this.dg_FieldList.ItemsSource || this.dg_FieldList.ItemsSource == null)
                return;
            foreach (DataRow dr in (dg_FieldList.ItemsSource as DataView).Table.Rows)
            {
                // Every row of the currently bound table, filtered copy or full table, is set to
                // the check box state.
                dr["选择"] = this.checkBox1.IsChecked.Value;
            }
        }

        //查找功能
        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            if (this.txt_FieldName.Text.Length > 0)
            {
                string _field = this.txt_FieldName.Text.ToString().Trim();
                //按照字段名称，单个字段
                if (ds == null || ds.Tables.Count < 1)
                    return;
                // Single quotes are doubled for the filter expression, so input a'b becomes "name
                // like '%a''b%'".
                DataRow[] allRows = ds.Tables[0].Select("name like '%" + _field.Replace("'", "''") + "%'");
                // The matching rows are copied into a new table with the same columns, so ticks
                // made during a search stay in that copy and are not written back to ds.
                DataTable tw = DataTableClone.Clone(ds.Tables[0]);
                //输出
                foreach (DataRow row in allRows)
                {
                    tw.Rows.Add(row.ItemArray);
                }

                this.dg_FieldList.ItemsSource = tw.DefaultView;
            }
            else
            {
                // Empty search text falls back to showing the full table.
                btn_all_Click(this, null);
            }
        }

        //显示全部
        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            if (ds == null || ds.Tables.Count < 1)
                return;
            this.dg_FieldList.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void dg_postList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Removing before adding keeps a reused grid row from getting the handler twice when
            // LoadingRow fires for it again.
            e.Row.MouseLeftButtonUp -= new MouseButtonEventHandler(Row_MouseLeftButtonUp);
            e.Row.MouseLeftButtonUp += new MouseButtonEventHandler(Row_MouseLeftButtonUp);
        }
        private void Row_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click toggles the tick of the selected row, storing it as a string.
            DataRow d = (dg_FieldList.SelectedItem as DataRowView).GetRow();
            if (Convert.ToBoolean(d["选择"].ToString()))
            {
                d["选择"] = "false";
            }
            else
            {
                d["选择"] = "true";
            }

        }
    }
}

/*
 * A dialog that lets the user pick one field from a grid fetched from the service by FunID and
 * returns that field's name in both return fields. Loading adds a "选择" tick column to the fetched
 * table and pre-ticks rows whose names occur in the caller's string. Ticks are kept radio-style by
 * clearing every row before ticking the chosen one. The choice is committed by the OK button or by
 * two row clicks less than 300 ms apart.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using C1.Silverlight.Data;
using MinoLix.SLControlLib;

namespace MinoLix.EMRemindConfig
{
    public partial class CWSelectOnlyField : ChildWindow
    {
        /// <summary>
        /// Both fields start as the caller's value and are replaced only when a row is committed,
        /// so they keep that value if nothing is chosen.
        /// </summary>
        public string strReturnID = ""; //此界面字段集合的英文,
        public string strReturnName = "";   //此界面字段集合的中文拼接

        DataSet ds = new DataSet();
        string FunID = string.Empty;
        //构造函数，前台控件上所对应的字段集合FieldName
        public CWSelectOnlyField(string _FieldName, string _FunID)
        {
            InitializeComponent();
            this.strReturnID = _FieldName;  //把传回来的字段集合英文赋值给属性strReturnID
            this.strReturnName = _FieldName;   //把传回来的字段集合中文赋值给属性strReturnName   
            FunID = _FunID; //功能ID
        }
        private void Load()
        {
        }

        //确定
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // If several rows are ticked, the last one in table order wins; with no grid data the
            // dialog closes with the initial values.
            DataView view = dg_OlnlyField.ItemsSource as DataView;
            if (view != null)
            foreach (DataRow dr in view.Table.Rows)
            {
                if (Convert.ToBoolean(dr["选择"].ToString()))
                {
                    strReturnID = dr["name"].ToString();
                    strReturnName = dr["name"].ToString();
                }
            }
            this.DialogResult = true;
        }
        //关闭
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        //展示功能对应的字段信息

        private void GetModuleList()
        {
            try
            {
                EMRemindConfigServiceClient sevice = ServiceUtil.GetServiceClient();
                sevice.GetDataTableFieldDataCompleted += (s, e) =>
                {
                    if (e.Error != null || e.Result == null)
                        return;

                    ds.ReadXmlFromString(e.Result);
                    // The column is added without checking whether it already exists in the
                    // fetched table.
                    ds.Tables[0].Columns.Add(new DataColumn("选择"));
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dr["选择"] = false;

                        //解决从业务配置平台字段选择框选择字段之后，未点击保存按钮重复打开之后字段信息消失问题
                        if (strReturnID.Contains(dr["name"].ToString()) || strReturnID.Contains(dr["name"].ToString()))
                        {
                            dr["选择"] = true;
                        }
                    }
                    dg_OlnlyField.ItemsSource = ds.Tables[0].DefaultView;
                };
                sevice.GetDataTableFieldDataAsync(FunID);
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.GetModuleList();
        }

        private void rdbSelect_Chick(object sender, RoutedEventArgs e)
        {
            // Every row is cleared before the selected one is ticked, so at most one row stays
            // ticked.
            foreach (DataRow dr in (dg_OlnlyField.ItemsSource as DataView).Table.Rows)
            {
                dr["选择"] = false;
            }
            DataRow d = (dg_OlnlyField.SelectedItem as DataRowView).GetRow();
            d["选择"] = true;


        }

        private void dg_funcList_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.MouseLeftButtonUp -= new MouseButtonEventHandler(Row_MouseLeftButtonUp);
            e.Row.MouseLeftButtonUp += new MouseButtonEventHandler(Row_MouseLeftButtonUp);
        }

        private void btn_search_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Empty search text leaves the grid unchanged; the catch shows the error if ds
                // holds no table yet.
                if (this.txt_postName.Text.Length > 0)
                {
                    string _name = this.txt_postName.Text.ToString().Trim();

                    //按照岗位名称单个字段
                    DataRow[] allRows = ds.Tables[0].Select("Name like '%" + _name.Replace("'", "''") + "%'");

                    DataTable tw = DataTableClone.Clone(ds.Tables[0]);
                    //输出
                    foreach (DataRow row in allRows)
                    {
                        tw.Rows.Add(row.ItemArray);
                    }

                    dg_OlnlyField.ItemsSource = tw.DefaultView;
                }
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }

        }

        //显示全部
        private void btn_all_Click(object sender, RoutedEventArgs e)
        {
            // This rebinds the full fetched table, dropping any ticks made in a search copy.
            this.dg_OlnlyField.ItemsSource = ds.Tables[0].DefaultView;
        }

        //Row双击事件
        private void Row_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // After clearing, the selected row always reads false below, so a click always leaves
            // it as the only ticked row.
            foreach (DataRow dr in (dg_OlnlyField.ItemsSource as DataView).Table.Rows)
            {
                dr["选择"] = false;
            }
            DataRow d = (dg_OlnlyField.SelectedItem as DataRowView).GetRow();
            if (Convert.ToBoolean(d["选择"].ToString()))

            {
                d["选择"] = "false";
            }
            else
            {
                d["选择"] = "true";
            }

            //check是否双击
            TimeSpan thisTime = DateTime.Now.TimeOfDay;
            if (this.dg_OlnlyField.Tag != null)
            {
                TimeSpan lastTime = (TimeSpan)this.dg_OlnlyField.Tag;
                //如果与上次行刷新时间相差不到300毫秒，认为双击有效，可进入。
                if (thisTime - lastTime < TimeSpan.FromMilliseconds(300))
                {
                    DataRow dr = (dg_OlnlyField.SelectedItem as DataRowView).GetRow();
                    strReturnID = dr["Name"].ToString();
                    strReturnName = dr["Name"].ToString();
                    this.DialogResult = true;
                }
            }

            //记录下上一次refresh行的时间
            this.dg_OlnlyField.Tag = thisTime;


        }


    }
}

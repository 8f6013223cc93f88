/*
 * Edits the reminder schedule for one source record in a child window, with one grid row per
 * reminder; grid row 0 holds no reminder data. Loading is a chain of service calls: the
 * constructor requests the module's view name and key field, that reply starts the fetch of saved
 * reminders, and each returned row becomes a grid row with a label, a combo box, a start date, two
 * check boxes and a remove button. Rows can be appended, or removed with every later row shifted
 * up one place. On OK the grid is read back into the shared data set, serialized to XML and sent
 * to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using C1.Silverlight.Data;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using MinoLix.SLControlLib;

namespace MinoLix.EMRemindConfig
{
    public partial class CWRecordRemind : ChildWindow
    {

        private int funcid;
        private string pricuserid = String.Empty;
        private string sourceid = String.Empty;
        /// <summary>
        /// Filled from the module reply and used with primarykey to build each row's condition
        /// expression on save.
        /// </summary>
        private string viewname = String.Empty;
        private string primarykey = String.Empty;
        /// <summary>
        /// One overlay is shared by loading and saving; the save handler removes it from rootGrid
        /// and SaveData adds it back.
        /// </summary>
        private LoadingPage LoadingPageResult = new LoadingPage("");
        private InitializeAndGetControls inicontrol = new InitializeAndGetControls();
        /// <summary>
        /// Filled from the server's XML by GetData, then cleared and rebuilt from the grid by
        /// GetGridData before each save.
        /// </summary>
        private DataSet dsRemindcfg = new DataSet();

        /// <summary>
        /// The overlay is added before any request, so GetData can switch it on; the load chain
        /// starts with GetSqlCondition.
        /// </summary>
        public CWRecordRemind(int _funcid, string _sourceid, string _pricuserid)
        {
            InitializeComponent();
            rootGrid.Children.Add(LoadingPageResult);
            sourceid = _sourceid;
            funcid = _funcid;
            pricuserid = _pricuserid;
            GetSqlCondition(_funcid);
        }

        #region 行表增删行

        private void addbtn_Click(object sender, RoutedEventArgs e)
        {
            // The new row goes at the end, and its label shows its grid index. With row 0 plus two
            // reminder rows, RowCount is 3, so the label reads "3".
            int RowCount = LayoutRoot.RowDefinitions.Count;
            int ColumnCount = LayoutRoot.ColumnDefinitions.Count;
            LayoutRoot.RowDefinitions.Insert(RowCount, new RowDefinition { Height = new GridLength(25) });
            LayoutRoot.Children.Add(inicontrol.InitLabel(RowCount, 0, RowCount.ToString()));
            LayoutRoot.Children.Add(inicontrol.InitComboBox(RowCount, 1, ""));
            LayoutRoot.Children.Add(inicontrol.InitDate(RowCount, 1, DateTime.Now));
            LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkE", RowCount, 2, false));
            LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkM", RowCount, 3, false));
            // The remove button goes in column 4 and is named btn_row_4, which btn_Click parses to
            // find its row.
            LayoutRoot.Children.Add(InitButton(RowCount, 4));
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Button parentbtn = (Button)sender;
            string btnname = parentbtn.Name.ToString();
            // InitButton names buttons btn_{row}_{column}, so part 1 is the row and part 2 is the
            // column.
            string[] btnnames = btnname.Split('_');
            if (btnnames.Length < 2) return;
            int row = Convert.ToInt32(btnnames[1]);
            int column = Convert.ToInt32(btnnames[2]);

            // This is the index of the last grid row, which is removed after the shift.
            int rowcount = LayoutRoot.RowDefinitions.Count - 1;
            // Each row from the clicked one down takes the values of the row below it. Example:
            // with rows 1 to 3 and row 2 clicked, rowcount is 3 and only i = 2 runs, copying row 3
            // into row 2. Row 3 is then dropped below. If the last row is clicked, the loop does
            // not run.
            for (int i = row; i < rowcount; i++)
            {
                int j = i + 1;
                ComboBox combox = inicontrol.GetComboBoxByRowAndColumn(i, 1, LayoutRoot);
                DatePicker datepick = inicontrol.GetDatePickerByRowAndColumn(i, 1, LayoutRoot);
                Label lb = inicontrol.GetLabelByRowAndColumn(i, 0, LayoutRoot);
                CheckBox chkE = inicontrol.GetCheckBoxByRowAndColumn("chkE", i, 2, LayoutRoot);
                CheckBox chkM = inicontrol.GetCheckBoxByRowAndColumn("chkM", i, 3, LayoutRoot);
                // The old controls of row i are removed only if all five are found.
                if (combox != null && datepick != null && lb != null && chkE != null && chkM != null)
                {
                    LayoutRoot.Children.Remove(combox);
                    LayoutRoot.Children.Remove(datepick);
                    LayoutRoot.Children.Remove(lb);
                    LayoutRoot.Children.Remove(chkE);
                    LayoutRoot.Children.Remove(chkM);
                }

                ComboBox combox1 = inicontrol.GetComboBoxByRowAndColumn(j, 1, LayoutRoot);
                DatePicker datepick1 = inicontrol.GetDatePickerByRowAndColumn(j, 1, LayoutRoot);
                Label lb1 = inicontrol.GetLabelByRowAndColumn(j, 0, LayoutRoot);
                CheckBox chkE1 = inicontrol.GetCheckBoxByRowAndColumn("chkE", j, 2, LayoutRoot);
                CheckBox chkM1 = inicontrol.GetCheckBoxByRowAndColumn("chkM", j, 3, LayoutRoot);
                if (combox1 != null && datepick1 != null && lb1 != null && chkE1 != null && chkM1 != null)
                {
               
                    // Row j's controls are recreated at row i: the combo box from its selected
                    // item's Tag, the date and both check states as they are, and the label number
                    // reduced by one.
                    ComboBoxItem cbitem = combox1.SelectedItem as ComboBoxItem;
                    int lblvalue = Convert.ToInt32(lb1.Content.ToString());
                    lblvalue = lblvalue - 1;
                    combox = inicontrol.InitComboBox(i, 1, cbitem.Tag.ToString());
                    datepick = inicontrol.InitDate(i, 1, datepick1.SelectedDate);
                    lb = inicontrol.InitLabel(i, 0, lblvalue.ToString());
                    LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkE", i, 2, chkE1.IsChecked.HasValue && chkE1.IsChecked.Value));
                    LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkM", i, 3, chkM1.IsChecked.HasValue && chkM1.IsChecked.Value));
                    LayoutRoot.Children.Add(combox);
                    LayoutRoot.Children.Add(datepick);
                    LayoutRoot.Children.Add(lb);

                    
                }

                // Row i's button is replaced by one built from row j's name minus one row, so its
                // name again matches the row it sits in.
                Button btn = inicontrol.GetButtonByRowAndColumn(i, column, LayoutRoot);
                Button btn1 = inicontrol.GetButtonByRowAndColumn(j, column, LayoutRoot);
                if (btn != null && btn1 != null)
                {
                    LayoutRoot.Children.Remove(btn);
                    string btn1name = btn1.Name.ToString();
                    string[] btnnames1 = btn1name.Split('_');
                    if (btnnames1.Length < 2) return;
                    int row1 = Convert.ToInt32(btnnames1[1]);
                    int column1 = Convert.ToInt32(btnnames1[2]);            
                    Button btnn = InitButton(row1-1, column1);
                      LayoutRoot.Children.Add(btnn);
                }
                

            }
            //移出最后一行信息
            string combname = "com_" + rowcount.ToString() + "_1";
            string datename = "date_" + rowcount.ToString() + "_1";
            string lbname = "lbl_" + rowcount.ToString() + "_0";
            // The last row still holds its original controls, because its values were copied up
            // rather than moved. They are found by names built as prefix_row_column.
            ComboBox comb = (ComboBox)LayoutRoot.FindName(combname);
            DatePicker da = (DatePicker)LayoutRoot.FindName(datename);
            Label lll = (Label)LayoutRoot.FindName(lbname);
            CheckBox chke = (CheckBox)LayoutRoot.FindName("chkE_" + rowcount.ToString() + "_2");
            CheckBox chkm = (CheckBox)LayoutRoot.FindName("chkM_" + rowcount.ToString() + "_3");
            if (comb != null
                && da != null
                && lll != null
                && chke != null
                && chkm != null
                )
            {
                LayoutRoot.Children.Remove(comb);
                LayoutRoot.Children.Remove(da);
                LayoutRoot.Children.Remove(lll);
                LayoutRoot.Children.Remove(chke);
                LayoutRoot.Children.Remove(chkm);
            }
            Button lastbtn = (Button)LayoutRoot.FindName("btn_" + rowcount.ToString() + "_4");
            if (lastbtn != null)
            {
                // The Click handler is detached before the button leaves the grid.
                lastbtn.Click -= btn_Click;
                LayoutRoot.Children.Remove(lastbtn);
            }
            // The row definition is removed only after its controls, which shrinks the grid by one
            // row.
            LayoutRoot.RowDefinitions.RemoveAt(rowcount);
        }

        #endregion

        /// <summary>
        /// 保存提醒配置
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // A count of 1 means only row 0 exists, so there are no reminders to save.
            int rowcount = LayoutRoot.RowDefinitions.Count;
            if (rowcount == 1)
            {
                Message.ErrorMessage("请新增一行!");
                return;
            }
            SaveData();
            // The window result is set right after the asynchronous save starts, without waiting
            // for its reply.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        #region 获取，保存数据

        //获取数据
        private void GetData(string sourceid,int functioid)
        {
            EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
            LoadingPageResult.LoadingRun = true;
            // The handler is attached before the call is made, so the reply cannot be missed.
            emClient.GetRemindConfigBySourceIdAndFuncIdCompleted += ((s, e) =>
            {
                if (e.Error != null)
                {
                    LoadingPageResult.LoadingRun = false;
                    Message.ErrorMessage(e.Error.Message);
                    return;
                }
                // An empty reply means there is no saved configuration: no rows are added, and
                // GetGridData later builds the table itself.
                if (string.IsNullOrWhiteSpace(e.Result))
                {
                    LoadingPageResult.LoadingRun = false;
                    return;
                }
                // The reply is read into the shared field, so a later save reuses the table and
                // columns that came from the server.
                dsRemindcfg.ReadXmlFromString(e.Result);
                if(dsRemindcfg!=null && dsRemindcfg.Tables.Count>0)
                {
                 for(int i=0;i<dsRemindcfg.Tables[0].Rows.Count;i++)
                 {
                     // Data row i goes to grid row i + 1 because row 0 is skipped. A column count
                     // of 5 places the button in column 4, as addbtn_Click does.
                     AddItem(i + 1, 5, dsRemindcfg.Tables[0].Rows[i]);
                 }
                    LoadingPageResult.LoadingRun = false;
                }

             });
            emClient.GetRemindConfigBySourceIdAndFuncIdAsync(sourceid, functioid.ToString());
        }


        private void AddItem(int rowCount, int columnCount, DataRow dr)
        {
            LayoutRoot.RowDefinitions.Insert(rowCount, new RowDefinition { Height = new GridLength(30) });
            // The stored value passes through an integer, so "09" reaches InitComboBox as "9".
            LayoutRoot.Children.Add(inicontrol.InitComboBox(rowCount, 1, Convert.ToInt32(dr["执行时间"]).ToString()));
            LayoutRoot.Children.Add(inicontrol.InitDate(rowCount, 1, Convert.ToDateTime(dr["开始有效日期"].ToString())));
            LayoutRoot.Children.Add(inicontrol.InitLabel(rowCount, 0, rowCount.ToString()));
            LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkE", rowCount, 2, (dr["是否发送电子邮件"] != null && Convert.ToBoolean(dr["是否发送电子邮件"]))));
            LayoutRoot.Children.Add(inicontrol.InitCheckBox("chkM", rowCount, 3, (dr["是否发送短信"] != null && Convert.ToBoolean(dr["是否发送短信"]))));
            LayoutRoot.Children.Add(InitButton(rowCount, columnCount - 1));

        }

        private void GetGridData()
        {
            int rowcount = LayoutRoot.RowDefinitions.Count;
            // With no saved config the data set was never read, so its table is built here with the columns set below.
            if (dsRemindcfg.Tables.Count == 0)
            {
                DataTable dt = new DataTable();
                foreach (string col in new string[] { "执行时间", "ConfigID", "来源编号", "条件表达式", "责任人", "节点名称", "消息模板", "提醒人列表" })
                    dt.Columns.Add(col, typeof(string));
                foreach (string col in new string[] { "是否发送短信", "是否发送电子邮件", "是否周期性提醒", "是否发送内部消息" })
                    dt.Columns.Add(col, typeof(bool));
                dt.Columns.Add("功能编号", typeof(int));
                dt.Columns.Add("开始有效日期", typeof(DateTime));
                dt.Columns.Add("登记日期", typeof(DateTime));
                dsRemindcfg.Tables.Add(dt);
            }
            // All existing rows are discarded and rebuilt from the grid, so the saved set is
            // whatever the grid currently shows.
            dsRemindcfg.Tables[0].Rows.Clear();
            // Starts at 1 to skip row 0, and reads each row's controls by grid position.
            for (int i = 1; i < rowcount; i++)
            {
                ComboBox combox = inicontrol.GetComboBoxByRowAndColumn(i, 1, LayoutRoot);
                DatePicker datepick = inicontrol.GetDatePickerByRowAndColumn(i, 1, LayoutRoot);
                CheckBox chkE = inicontrol.GetCheckBoxByRowAndColumn("chkE", i, 2, LayoutRoot);
                CheckBox chkM = inicontrol.GetCheckBoxByRowAndColumn("chkM", i, 3, LayoutRoot);
                // The value comes from the selected item's display text, not its Tag.
                string cbvalue = ((combox.SelectedItem as ComboBoxItem).Content).ToString();
                DataRow dr = dsRemindcfg.Tables[0].NewRow();
                // The last character of the text is dropped and the number is padded to two
                // digits. A text of "9" plus one trailing character gives "09".
                dr["执行时间"] = Convert.ToInt32(cbvalue.Substring(0, cbvalue.Length - 1)).ToString("00");
                dr["开始有效日期"] = datepick.SelectedDate;
                dr["是否发送短信"] = chkM.IsChecked;
                dr["是否发送电子邮件"] = chkE.IsChecked;
                // A fresh GUID is made for every row on every save, so IDs from the loaded
                // configuration are not kept.
                dr["ConfigID"] = Guid.NewGuid().ToString();
                dr["功能编号"] = funcid;
                dr["来源编号"] = sourceid;
                // Single quotes in sourceid are doubled inside the literal, so a'b becomes 'a''b'.
                // viewname and primarykey come from the module reply; they stay empty if that
                // reply never arrived.
                dr["条件表达式"] = "select  *  from " + viewname + " where " + primarykey + "='" + (sourceid ?? string.Empty).Replace("'", "''") + "'";
                // The responsible user and the recipient list both get the user id passed to the
                // constructor.
                dr["责任人"] = pricuserid;
                dr["节点名称"] = Guid.NewGuid().ToString();
                dr["消息模板"] = "请尽快处理！";
                dr["提醒人列表"] = pricuserid;
                dr["登记日期"] = DateTime.Now;
                dr["是否周期性提醒"] = false;
                dr["是否发送内部消息"] = true;
                dsRemindcfg.Tables[0].Rows.Add(dr);
            }
        }

        private void SaveData()    
        {
            GetGridData();
            LoadingPageResult.LoadingRun = true;
            // A previous save reply may have removed the overlay, so it is added back before
            // reuse.
            if (!rootGrid.Children.Contains(LoadingPageResult))
                rootGrid.Children.Add(LoadingPageResult);
            EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
            //服务器端返回服务操作结果
            emClient.SetRemindConfigCompleted += ((s, e) =>
            {
                if (e.Error != null)
                {
                    LoadingPageResult.LoadingRun = false;
                    rootGrid.Children.Remove(LoadingPageResult);
                    Message.ErrorMessage(e.Error.Message);
                    return;
                }
                string showMsg = "设置失败！！";
                // Any non-negative result counts as success, and a negative one as failure.
                if (e.Result >= 0)
                {
                    showMsg = "设置成功！！";
                }

                    Message.InfoMessage(showMsg);
               
                LoadingPageResult.LoadingRun = false;         
                rootGrid.Children.Remove(LoadingPageResult);
            });

            // The whole data set, including the rebuilt table, is sent as one XML string.
            string data = dsRemindcfg.GetXml();
            emClient.SetRemindConfigAsync(data);
        }
        #endregion

        private Button InitButton(int row, int column)
        {
            Button btn = new Button();
            Image img = new Image();
            // The image path is relative, so the button's icon comes from the application's Image
            // folder.
            Uri uri = new Uri("Image/Button Remove.png", UriKind.Relative);
            BitmapImage bitim = new BitmapImage(uri);
            img.Source = bitim;
            SolidColorBrush bc = new SolidColorBrush();
            bc.Color = Colors.Transparent;
            btn.Background = bc;
            btn.BorderBrush = bc;
            btn.BorderThickness = new Thickness(0);
            btn.Content = img;
            btn.SetValue(Grid.ColumnProperty, column);
            btn.SetValue(Grid.RowProperty, row);
            btn.Height = 22;
            btn.Width = 50;
            // btn_Click and the last-row lookup depend on this btn_row_column name format.
            btn.Name = "btn_" + row.ToString() + "_" + column.ToString();
            btn.Click += btn_Click;
            return btn;
        }

        #region 获取数据视图名和关键字段名

        /// <summary>
        /// 获取数据视图名和关键字段名
        /// </summary>
        /// <param name="funcid">功能编号</param>
        private void GetSqlCondition(int funcid)
        {
            string sql = string.Empty;
            EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
            // The reply goes to emClient_GetSysModuleListByIdCompleted, which continues the load
            // chain.
            emClient.GetSysModuleListByIdAsync(funcid);
            emClient.GetSysModuleListByIdCompleted += emClient_GetSysModuleListByIdCompleted;
        }

        void emClient_GetSysModuleListByIdCompleted(object sender, GetSysModuleListByIdCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Message.ErrorMessage(e.Error.Message);
                return;
            }
            else
            {
                // A null or empty reply ends the chain silently, so the saved reminders are never
                // fetched.
                if (e.Result == "" || e.Result == null) return;
                DataSet data = new DataSet();
                data.ReadXmlFromString(e.Result);
                if (data != null && data.Tables.Count > 0)
                {
                    DataTable dt = data.Tables[0];
                    // Only the first row is read, for the view name and the key field name.
                    viewname = dt.Rows[0]["数据视图名称"].ToString();
                    primarykey = dt.Rows[0]["关键字段名称"].ToString();
                    // The reminders are loaded only now, after viewname and primarykey are set.
                    GetData(sourceid, funcid);
                    
                }
            }
        }



        #endregion

    }
}

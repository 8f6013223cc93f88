/*
 * A Silverlight child window for editing per-user reminder rules of one function: each grid row
 * picks a date field, an advance-day value and e-mail/SMS check boxes. Loading is a chain of
 * callbacks: the constructor asks the service for the function's date fields, that callback fills
 * dtcolumnlists and then calls GetData, and GetData reads the saved rules into dsRemindcfg and
 * builds one grid row per rule with AddItem. Rows are added by addbtn_Click and removed by
 * btn_Click, which shifts later rows up. Saving rebuilds dsRemindcfg from the grid and sends it to
 * the service as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using MinoLix.SLControlLib;
using C1.Silverlight.Data;

namespace MinoLix.EMRemindConfig
{
    public partial class CWModuleRemind : ChildWindow
    {
        String pricuserid = string.Empty;
        String sourceid = string.Empty;
        string viewname = string.Empty;
        string primarykey = string.Empty;
        /// <summary>
        /// Shared by load and save: GetData reads the saved rules into it, and GetGridData clears
        /// and refills its first table before SaveData serializes it.
        /// </summary>
        DataSet dsRemindcfg = new DataSet();
        /// <summary>
        /// Date field names from the service; every date combo box gets these as items, so they
        /// must be loaded before any row is built.
        /// </summary>
        List<string> dtcolumnlists = new List<string>();

        int funcid;
        LoadingPage LoadingPageResult = new LoadingPage("正在加载，请稍等!");
        EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
        InitializeAndGetControls inicontrol = new InitializeAndGetControls();
        /// <summary>
        /// Shows the loading page, then starts the callback chain that ends by filling the grid;
        /// the grid stays empty until both service calls return.
        /// </summary>
        public CWModuleRemind(int _funcid, String _pricuserid)
        {
            InitializeComponent();
            funcid = _funcid;
            pricuserid = _pricuserid;
            rootGrid.Children.Add(LoadingPageResult);
            GetSqlCondition(funcid);
        }



        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Row 0 of LayoutRoot is the header, so a count of 1 means there are no rule rows to
            // save.
            if (LayoutRoot.RowDefinitions.Count == 1)
            {
                Message.ErrorMessage("请新增一行!");
                return;
            }
            // The save call is asynchronous, so the dialog result is set before the service
            // answers; the result message is shown by the callback in SaveData.
            SaveData();
            this.DialogResult = true;
        }

        void SaveData()
        {
            // Builds the rows from the current grid before serializing, so the sent XML matches
            // what is on screen.
            GetGridData();
            LoadingPageResult.LoadingRun = true;
            EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
            emClient.SetModuleDataCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    LoadingPageResult.LoadingRun = false;
                    Message.ErrorMessage(e.Error.Message);
                    return;
                }
                var result = "设置失败！！";
                // A result of zero or more counts as success; a negative value shows the failure
                // message.
                if (e.Result >= 0)
                {
                    result = "设置成功！！";
                }
                Message.InfoMessage(result);
                LoadingPageResult.LoadingRun = false;
            };
            var xml = dsRemindcfg.GetXml();
            emClient.SetModuleDataAsync(xml);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void addbtn_Click(object sender, RoutedEventArgs e)
        {
            // The new row goes at index Rowcount, after all existing rows, and that index also
            // becomes the number shown in its label; for example, with a header and two rules the
            // count is 3 and the new row is labeled 3.
            int Rowcount = LayoutRoot. RowDefinitions.Count;
            int ColumCount = LayoutRoot.ColumnDefinitions.Count;
            LayoutRoot.RowDefinitions.Insert(Rowcount, new RowDefinition { Height = new GridLength(25) });
            LayoutRoot.Children.Add(this.inicontrol.InitLabel(Rowcount, 0, Rowcount.ToString()));
            LayoutRoot.Children.Add(this.InitDtColumnComboBox(Rowcount, 1, ""));
            LayoutRoot.Children.Add(this.inicontrol.InitComboBoxForDay(Rowcount, 2, ""));
            LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkE", Rowcount, 3, false));
            LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkM", Rowcount, 4, false));
            // The remove button sits in column 5, the same column AddItem uses (6 - 1), so
            // btn_Click can find buttons of every row by the column in its own name.
            LayoutRoot.Children.Add(this.InitButton(Rowcount, 5));

        }

        /// <summary>
        /// Deletes a row by shifting each later row up one place and then dropping the last row.
        /// For example, with a header and rows 1 to 3 (four row definitions, currentrow 3),
        /// clicking btn_1_5 rebuilds row 1 from row 2 and row 2 from row 3, then removes row 3's
        /// controls and row definition.
        /// </summary>
        void btn_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            string name = button.Name.ToString();
            // The button name has the form btn_row_column, as set in InitButton, so "btn_2_5"
            // gives row 2 and column 5.
            string[] names = name.Split('_');
            if (names.Length < 2)
                return;
            int Rowcount = Convert.ToInt32(names[1]);
            int columcount = Convert.ToInt32(names[2]);
            int currentrow = LayoutRoot.RowDefinitions.Count - 1;
            for (int i = Rowcount; i <= currentrow - 1; i++)
            {
                int next = i + 1;
                //获取当前行的元件
                ComboBox com1 = inicontrol.GetDateTimeColumnCombox(i, 1, LayoutRoot);
                Label lb1 = inicontrol.GetLabelByRowAndColumn(i, 0, LayoutRoot);
                ComboBox com2 = inicontrol.GetComboBoxByRowAndColumn(i, 2, LayoutRoot);
                CheckBox ChkE1 = inicontrol.GetCheckBoxByRowAndColumn("chkE", i, 3, LayoutRoot);
                CheckBox ChkM1 = inicontrol.GetCheckBoxByRowAndColumn("chkM", i, 4, LayoutRoot);
                // Row i's controls are removed only when all five are found, so they can be
                // replaced by copies of row i+1.
                if (com1 != null && lb1 != null && ChkE1 != null && ChkM1 != null && com2 != null)
                {
                    LayoutRoot.Children.Remove(com1);
                    LayoutRoot.Children.Remove(lb1);
                    LayoutRoot.Children.Remove(ChkE1);
                    LayoutRoot.Children.Remove(ChkM1);
                    LayoutRoot.Children.Remove(com2);
                }
                //获取下一行的元件
                ComboBox com3 = inicontrol.GetDateTimeColumnCombox(next, 1, LayoutRoot);
                Label lb2 = inicontrol.GetLabelByRowAndColumn(next, 0, LayoutRoot);
                ComboBox com4 = inicontrol.GetComboBoxByRowAndColumn(next, 2, LayoutRoot);
                CheckBox ChkE2 = inicontrol.GetCheckBoxByRowAndColumn("chkE", next, 3, LayoutRoot);
                CheckBox ChkM2 = inicontrol.GetCheckBoxByRowAndColumn("chkM", next, 4, LayoutRoot);

                if (com3 != null && lb2 != null && ChkE2 != null && ChkM2 != null && com4 != null)
                {
                    var comboxItem = com4.SelectedItem as ComboBoxItem;
                    var comboxItem1 = com3.SelectedItem as ComboBoxItem;
                    // The label of the row below is decremented so the numbering stays consecutive
                    // after the shift; a label "3" moved to row 2 becomes "2".
                    var num = Convert.ToInt32(lb2.Content.ToString());
                    num--;
                    // New controls are created at row i rather than moving the old ones, because
                    // each control's name carries its row and the lookups depend on those names.
                    com1 = InitDtColumnComboBox(i, 1,  comboxItem1.Tag.ToString());
                    lb1 = this.inicontrol.InitLabel(i, 0, num.ToString());
                    com2 = this.inicontrol.InitComboBoxForDay(i, 2, comboxItem.Tag.ToString());
                    LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkE", i, 3, Convert.ToBoolean(ChkE2.IsChecked)));
                    LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkM", i, 4, Convert.ToBoolean(ChkM2.IsChecked)));
                    LayoutRoot.Children.Add(com1);
                    LayoutRoot.Children.Add(lb1);
                    LayoutRoot.Children.Add(com2);
                }
                //获取删除按钮
                Button cbtn = inicontrol.GetButtonByRowAndColumn(i, columcount, LayoutRoot);
                Button cbtnNext = inicontrol.GetButtonByRowAndColumn(next, columcount, LayoutRoot);
                // The remove button is also recreated one row higher, so its name and the row
                // index it parses on the next click match its new place.
                if (cbtn != null && cbtnNext != null)
                {
                    LayoutRoot.Children.Remove(cbtn);
                    string[] costName = cbtnNext.Name.ToString().Split('_');
                    if (costName.Length < 2)
                        return;
                    int row1 = Convert.ToInt32(costName[1]);
                    int colum1 = Convert.ToInt32(costName[2]);
                    var btn = InitButton(row1 - 1, colum1);
                    LayoutRoot.Children.Add(btn);
                }
            }
            // After the loop the last row holds values already copied up, so its controls are
            // found by name and removed along with its row definition.
            string comboxname = "comdt_" + currentrow.ToString() + "_1";
            string lbname = "lbl_" + currentrow.ToString() + "_0";
            string coms = "com_" + currentrow.ToString() + "_2";
            ComboBox com21 = (ComboBox)LayoutRoot.FindName(coms);
            Label lb11 = (Label)LayoutRoot.FindName(lbname);
            CheckBox ChkE11 = (CheckBox)LayoutRoot.FindName("chkE_" + currentrow.ToString() + "_3");
            CheckBox ChkM11 = (CheckBox)LayoutRoot.FindName("chkM_" + currentrow.ToString() + "_4");
            ComboBox com31 = (ComboBox)LayoutRoot.FindName(comboxname);
            if (com21 != null && lb11 != null && ChkE11 != null && ChkM11 != null && com31 != null)
            {
                LayoutRoot.Children.Remove(com21);
                LayoutRoot.Children.Remove(lb11);
                LayoutRoot.Children.Remove(ChkE11);
                LayoutRoot.Children.Remove(ChkM11);
                LayoutRoot.Children.Remove(com31);
            }
            Button b = (Button)LayoutRoot.FindName("btn_" + currentrow.ToString() + "_5");
            if (b != null)
            {
                // Detaching the handler before removal keeps the discarded button from holding a
                // reference back to this window.
                b.Click -= new RoutedEventHandler(btn_Click);
                LayoutRoot.Children.Remove(b);
            }
            LayoutRoot.RowDefinitions.RemoveAt(currentrow);
        }

        void GetSqlCondition(int funcid)
        {
            string sql = string.Empty;
            // Asks the service for the function's date fields; its completion handler is what
            // starts GetData.
            emClient.GetDateTimeFieldListByFuncIdAsync(funcid);
            emClient.GetDateTimeFieldListByFuncIdCompleted += new EventHandler<GetDateTimeFieldListByFuncIdCompletedEventArgs>(emClient_GetDateTimeFieldListByFuncIdCompleted);

        }

        void emClient_GetDateTimeFieldListByFuncIdCompleted(object sender, GetDateTimeFieldListByFuncIdCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Message.InfoMessage(e.Error.Message);
                return;
            }
            // With no date fields returned, the chain stops here, so GetData is not called and no
            // saved rows are shown.
            if (e.Result == "" || e.Result == null)
                return;
            C1.Silverlight.Data.DataSet dstemp = new C1.Silverlight.Data.DataSet();
            dstemp.ReadXmlFromString(e.Result);
            if (dstemp != null && dstemp.Tables.Count > 0)
            {
                var temp = dstemp.Tables[0];
                foreach (var dr in temp.Rows)
                {
                    // Each row of the returned table contributes its "name" column as one
                    // selectable date field.
                    dtcolumnlists.Add(dr["name"].ToString());
                }
                // Called only after dtcolumnlists is filled, so the rebuilt rows' combo boxes have
                // items to select from.
                GetData(pricuserid, funcid);
            }
        }

        void emClient_GetViewDateFieldCompleted(object sender, GetViewDateFieldCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Message.InfoMessage(e.Error.Message);
                return;
            }
            if (e.Result == "" || e.Result == null)
                return;
            C1.Silverlight.Data.DataSet dstemp = new C1.Silverlight.Data.DataSet();
            dstemp.ReadXmlFromString(e.Result);
            if (dstemp != null && dstemp.Tables.Count > 0)
            {
                var temp = dstemp.Tables[0];
                foreach (var dr in temp.Rows)
                {
                    dtcolumnlists.Add(dr["name"].ToString());
                }
                GetData(pricuserid, funcid);
            }
        }

        void GetGridData()
        {
            //获得行数
            int Rowcount = LayoutRoot.RowDefinitions.Count;
            // With no saved config the data set was never read, so its table is built here with the columns set below.
            if (dsRemindcfg.Tables.Count == 0)
            {
                DataTable dt = new DataTable();
                foreach (string col in new string[] { "ConfigID", "条件表达式", "责任人", "节点名称", "消息模板", "提醒人列表", "提前天数提醒", "提醒时间字段" })
                    dt.Columns.Add(col, typeof(string));
                foreach (string col in new string[] { "是否发送短信", "是否发送电子邮件", "是否周期性提醒", "是否发送内部消息" })
                    dt.Columns.Add(col, typeof(bool));
                dt.Columns.Add("功能编号", typeof(int));
                dt.Columns.Add("登记日期", typeof(DateTime));
                dsRemindcfg.Tables.Add(dt);
            }
            // The table is cleared and rebuilt from the grid on each save, so rows removed on
            // screen do not survive in the data set.
            if (dsRemindcfg.Tables[0] != null && dsRemindcfg.Tables[0].Rows.Count > 0)
                dsRemindcfg.Tables[0].Rows.Clear();
            // Starts at 1 to skip the header row; each remaining grid row becomes one config row.
            for (int i = 1; i < Rowcount; i++)
            {
                ComboBox com2 = this.inicontrol.GetDateTimeColumnCombox(i, 1, LayoutRoot);
                ComboBox com1 = this.inicontrol.GetComboBoxByRowAndColumn(i, 2, LayoutRoot);
                CheckBox ChkE1 = inicontrol.GetCheckBoxByRowAndColumn("chkE",i,3,LayoutRoot);
                CheckBox ChkM1 = inicontrol.GetCheckBoxByRowAndColumn("chkM", i, 4, LayoutRoot);
                string dateTimeColumn = ((ComboBoxItem)com2.SelectedItem).Content.ToString();
                DataRow dr = dsRemindcfg.Tables[0].NewRow();

                var date = com2.SelectedItem as ComboBoxItem;
                string dateTimevalue = string.Empty;
                if (date.Content != null && date.Content.ToString() != string.Empty)
                {
                    dateTimevalue = date.Content.ToString();
                }
                var frequencyDay = com1.SelectedItem as ComboBoxItem;
                var day = string.Empty;
                day = frequencyDay.Content.ToString();
                // The condition compares the chosen date field plus the day value against
                // GETDATE() and limits it to the current user; single quotes in the user id are
                // doubled to keep the literal intact. With field D and day 3 the where clause
                // reads "D + 3<=GETDATE()".
                string conditionSql = "select  *  from " + viewname + " where " + dateTimevalue + " + " + day + "<=GETDATE() and 责任人='" + (pricuserid ?? string.Empty).Replace("'", "''") + "' ";
                // ChkM maps to the SMS flag and ChkE to the e-mail flag, matching the columns
                // AddItem reads them from.
                dr["是否发送短信"] = ChkM1.IsChecked;
                dr["是否发送电子邮件"] = ChkE1.IsChecked;
                // A fresh GUID is generated on every save, so a saved rule does not keep the
                // ConfigID it was loaded with.
                dr["ConfigID"] = Guid.NewGuid().ToString();
                dr["功能编号"] = funcid;
                dr["条件表达式"] = conditionSql;
                dr["责任人"] = pricuserid;
                dr["节点名称"] = Guid.NewGuid().ToString();
                dr["消息模板"] = "请尽快处理！";
                dr["提醒人列表"] = pricuserid;
                dr["登记日期"] = DateTime.Now;
                dr["是否周期性提醒"] = false;
                dr["是否发送内部消息"] = true;
                dr["提前天数提醒"] = day;
                dr["提醒时间字段"] = dateTimevalue;
                dsRemindcfg.Tables[0].Rows.Add(dr);
            }
        }

        /// <summary>
        /// Uses its own service client and subscribes before the call, then adds one grid row per
        /// saved rule. The loading page is re-added if it was removed, and it is removed from the
        /// grid only when rows were read.
        /// </summary>
        void GetData(string pricid, int functioid)
        {
            EMRemindConfigServiceClient emClient = ServiceUtil.GetServiceClient();
            LoadingPageResult.LoadingRun = true;
            if (!this.rootGrid.Children.Contains(LoadingPageResult))
                this.rootGrid.Children.Add(LoadingPageResult);
            emClient.GetRemindConfigByFuncIDAndPriIDCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    LoadingPageResult.LoadingRun = false;
                    Message.ErrorMessage(e.Error.Message);
                    return;
                }
                // An empty result means no saved rules; the loading indicator is stopped and the
                // grid keeps only its header.
                if (string.IsNullOrWhiteSpace(e.Result))
                {
                    LoadingPageResult.LoadingRun = false;
                    return;
                }
                dsRemindcfg.ReadXmlFromString(e.Result);
                if (dsRemindcfg == null || dsRemindcfg.Tables.Count <= 0)
                    return;
                for (int i = 0; i < dsRemindcfg.Tables[0].Rows.Count; i++)
                {
                    // Rows are placed from index 1 because index 0 is the header; passing 6
                    // columns puts the remove button in column 5, as addbtn_Click does.
                    AddItem(i + 1, 6, dsRemindcfg.Tables[0].Rows[i]);
                }
                LoadingPageResult.LoadingRun = false;
                this.rootGrid.Children.Remove(LoadingPageResult);
            };
            emClient.GetRemindConfigByFuncIDAndPriIDAsync(pricid, functioid);
        }

        /// <summary>
        /// Builds one grid row at rowCount from a saved rule, selecting the stored date field and
        /// day value and checking the boxes from the stored flags.
        /// </summary>
        void AddItem(int rowCount, int columnCount, DataRow dr)
        {
            LayoutRoot.RowDefinitions.Insert(rowCount, new RowDefinition { Height = new GridLength(30) });
            LayoutRoot.Children.Add(this.InitDtColumnComboBox(rowCount, 1, dr["提醒时间字段"].ToString()));
            LayoutRoot.Children.Add(this.inicontrol.InitLabel(rowCount, 0, rowCount.ToString()));
            LayoutRoot.Children.Add(this.inicontrol.InitComboBoxForDay(rowCount, 2, dr["提前天数提醒"].ToString()));
            // A null flag value leaves the box unchecked instead of being passed to
            // Convert.ToBoolean.
            LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkE", rowCount, 3, dr["是否发送电子邮件"] != null && Convert.ToBoolean(dr["是否发送电子邮件"])));
            LayoutRoot.Children.Add(this.inicontrol.InitCheckBox("chkM", rowCount, 4, dr["是否发送短信"] != null && Convert.ToBoolean(dr["是否发送短信"])));
            LayoutRoot.Children.Add(this.InitButton(rowCount, columnCount - 1));
        }

        /// <summary>
        /// Content and Tag both hold the field name; btn_Click reads Tag to carry the selection up
        /// a row, GetGridData reads Content.
        /// </summary>
        void InitDtComboxItem(ComboBox combox)
        {
            for (int i = 0; i < dtcolumnlists.Count(); i++)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = dtcolumnlists[i];
                item.Tag = dtcolumnlists[i];
                combox.Items.Add(item);
            }
            // The first field is preselected so a newly added row already has a date field for
            // GetGridData to read.
            combox.SelectedIndex = 0;
        }

        /// <summary>
        /// The name comdt_row_column is the pattern btn_Click searches for by name when removing
        /// the last row.
        /// </summary>
        ComboBox InitDtColumnComboBox(int row, int column, string t)
        {
            ComboBox comdt = new ComboBox();
            comdt.SetValue(Grid.ColumnProperty, column);
            comdt.SetValue(Grid.RowProperty, row);
            comdt.Height = 25;
            comdt.Name = "comdt_" + row.ToString() + "_" + column.ToString();
            comdt.Width = 150;
            comdt.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            InitDtComboxItem(comdt);

            // An empty value keeps the default first item; otherwise the helper selects the item
            // matching the stored field.
            if (!string.IsNullOrWhiteSpace(t))
            {
                inicontrol.SetComboxItemSelect(comdt, t);
            }
            return comdt;
        }

        Button InitButton(int row, int column)
        {
            Button btn = new Button();
            Image myImage = new Image();
            Uri uri = new Uri("Image/Button Remove.png", UriKind.RelativeOrAbsolute);
            BitmapImage image = new BitmapImage(uri);
            myImage.Source = image;
            SolidColorBrush sb = new SolidColorBrush();
            sb.Color = Colors.Transparent;
            btn.Background = sb;
            btn.BorderBrush = sb;
            btn.BorderThickness = new Thickness(0);
            btn.Content = myImage;
            btn.SetValue(Grid.ColumnProperty, column);
            btn.SetValue(Grid.RowProperty, row);
            btn.Height = 22;
            btn.Width = 50;
            // btn_Click splits this name on '_' to find the row to delete, so the name must keep
            // the row and column in this order.
            btn.Name = "btn_" + row.ToString() + "_" + column.ToString();
            btn.Click += new RoutedEventHandler(btn_Click);
            return btn;
        }
    }
}

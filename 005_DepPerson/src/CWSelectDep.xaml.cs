/*
 * Lets the user pick departments by moving rows between a left grid of candidates and a right grid
 * of chosen ones, then hands the choice to the page that opened the window. The constructor asks
 * the service for every department. When the reply arrives, the rows are split by the codes passed
 * in. Later moves, searches and the confirm step all work on the shared lists kept in the fields.
 * Each side keeps its row objects next to parallel lists of codes and names, which the move
 * routine updates together. Confirming builds an XML string from the right side's codes and names,
 * passes it to a script function in the opener and closes the window.
 */
using System;
using System.Linq;
using System.Collections;
using System.Text;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using MinoLix.DynamicEntity.EMDataSetClient;
using MinoLix.DynamicEntity.EMDataSetBase;
using System.Reflection;
using DepPerson.DepartmentPersonService;

namespace DepPerson
{
    public partial class CWSelectDep : UserControl
    {
        #region 属性
        /// <summary>
        /// Read once by SetMultiChoose in the constructor; changing it afterwards does not change
        /// how the right grid selects rows.
        /// </summary>
        public bool ismutilchoose { get; set; }//是否多选开关
        /// <summary>
        /// 多部门选择，返回选择结果
        /// </summary>
        public string DeptCodeList { get { return GetSplitString(toDeptCodeLists); } }
        /// <summary>
        /// 传入且选中的列表结果
        /// </summary>
        public List<string> historyDeptCodeList { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptNameList { get { return GetSplitString(toDepNameLists); } }
        /// <summary>
        /// 数据集转换工具
        /// </summary>
        EMDataSetResolution EMDataSetClient = new EMDataSetResolution();
        /// <summary>
        /// 右边网格数据源
        /// </summary>
        private List<string> toDeptCodeLists = new List<string>();
        /// <summary>
        /// Kept index-aligned with toDeptCodeLists: every add or remove in LoadDepData and
        /// MoveItemAllSelect touches both, so the name at position i belongs to the code at
        /// position i, which OKButton_Click relies on when pairing them.
        /// </summary>
        private List<string> toDepNameLists = new List<string>();
        /// <summary>
        /// 左边网格数据源
        /// </summary>
        private List<string> fromDeptCodeLists = new List<string>();
        /// <summary>
        /// Code and name lists for the left side, filled in LoadDepData and updated by
        /// MoveItemAllSelect.
        /// </summary>
        private List<string> fromDepNameLists = new List<string>();
        /// <summary>
        /// Row objects currently bound to the left and right grids; the searches replace fromLists
        /// with a new list rather than editing it.
        /// </summary>
        private List<object> fromLists = new List<object>();
        private List<object> toLists = new List<object>();
        /// <summary>
        /// Every department row from the last service reply, in reply order; the first split, both
        /// searches and the full reload all start from this list.
        /// </summary>
        private List<object> totalLists = new List<object>();

        /// <summary>
        /// The raw service reply, kept so its metadata field list can be put back onto each data
        /// set rebuilt from row objects before columns are read by name.
        /// </summary>
        private EMDataSet EMds = new EMDataSet();


       
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public CWSelectDep(bool ismutil,List<string> deptList)
        {
            InitializeComponent();
            ismutilchoose = ismutil;
            historyDeptCodeList = deptList;
            // The right grid's selection mode is set here, before any data arrives.
            SetMultiChoose();
            
            //加载部门数据
            DepartmentPersonServiceClient emClient = ServiceUtil.GetServiceClient();
            // The call returns at once; the rows reach emClient_QueryDepCompleted later, so both
            // grids stay empty until then.
            emClient.QueryDepAsync(string.Empty, string.Empty);

            emClient.QueryDepCompleted += new EventHandler<QueryDepCompletedEventArgs>(emClient_QueryDepCompleted);
        }
        private void emClient_QueryDepCompleted(object sender, DepartmentPersonService.QueryDepCompletedEventArgs e)
        {
            
            // A service error is shown to the user and nothing is loaded; a null result likewise
            // leaves both grids empty.
            if (e.Error == null)
            {
                if (e.Result == null)
                {
                    return;
                }
                EMds = e.Result;
                // Converts the reply into row objects; LoadDepData is skipped when the reply holds
                // no rows, so the buttons keep whatever state they start with.
                totalLists=EMDataSetClient.EMDataSetToList(e.Result);
               
                if(totalLists.Count>0)
                    LoadDepData();
            }
            else
            {
                MessageBox.Show(e.Error.Message.ToString());
            } 
        }
        /// <summary>
        /// 对左右网格进行赋值
        /// </summary>
        private void LoadDepData()
        {
            // Rebuilt from totalLists so that row i of eds is read alongside totalLists[i]; the
            // loop relies on both keeping the same order.
            EMDataSet eds=EMDataSetClient.ListToEMSetData(totalLists);
            eds.EMData.FieldList = EMds.EMDataMeta.FieldList;
            for (int i = 0; i < eds.EMData.Count();i++)
            {
                bool flag = false;//传入的列表中是否存在该部门
                // Columns are read by the names 部门编号 and 部门名称, so these lookups depend on the
                // service reply carrying fields with exactly those names.
                string DeptCode =eds.EMData[i, "部门编号"].ToString();
                string DeptName = eds.EMData[i, "部门名称"].ToString();
                if (historyDeptCodeList != null)
                {
                    // A department whose code appears in the passed-in list goes to the right side
                    // together with its code and name; the break keeps a duplicate code in that
                    // list from adding the same row twice. Example: passed codes [A01, C03] and
                    // departments A01, B02, C03 put A01 and C03 on the right and B02 on the left.
                    foreach (string deptcode in historyDeptCodeList)
                    {
                        if (DeptCode == deptcode)
                        {
                            flag = true;
                            toLists.Add(totalLists[i]);
                            toDeptCodeLists.Add(DeptCode);
                            toDepNameLists.Add(DeptName);

                            break;
                        }
                    }
                }
                if(!flag)
                   fromLists.Add(totalLists[i]);

            }

            if (fromLists.Count > 0)
            {
                dgFromDep.ItemsSource = fromLists;
               
                string DeptCode = string.Empty;
                string DeptName = string.Empty;

                // The left code and name lists are filled from the finished left list using this
                // class's own ListToEMSetData, which needs at least one row; the enclosing count
                // check guarantees that.
                eds = ListToEMSetData(fromLists);
                eds.EMData.FieldList = EMds.EMDataMeta.FieldList;
                for (int j = 0; j < eds.EMData.Count(); j++)
                {
                    DeptCode = eds.EMData[j, "部门编号"].ToString();
                    DeptName = eds.EMData[j, "部门名称"].ToString();

                    fromDeptCodeLists.Add(DeptCode);
                    fromDepNameLists.Add(DeptName);
                }
            }
            if (toLists.Count > 0)
            {
                dgToDep.ItemsSource = toLists;

            }
            // An empty side disables the buttons that would move rows out of it.
            if (fromLists.Count == 0)
            {
                DisableSelectBtn(false);
            }
            if (toLists.Count == 0)
            {
                DisableDeleteBtn(false);
            }
        }
        /// <summary>
        /// 查询全部
        /// </summary>
        private void btnQueryAll_Click(object sender, RoutedEventArgs e)
        {
            // Restores the full left list after a search: every department not already on the
            // right, matched by code against toDeptCodeLists.
            List<object> totalItems = new List<object>();
            EMDataSet eds = EMDataSetClient.ListToEMSetData(totalLists);
            eds.EMData.FieldList = EMds.EMDataMeta.FieldList;
            for (int i = 0; i < eds.EMData.Count(); i++)
            {
                bool flag = false;
                string deptCode = eds.EMData[i, "部门编号"].ToString();
                if (toLists != null && toDeptCodeLists.Count() > 0)
                {
                    for (int j = 0; j < toDeptCodeLists.Count(); j++)
                    {
                        if (toDeptCodeLists[j] == deptCode)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (!flag)
                {
                    totalItems.Add(totalLists[i]);
                }

            }
            // When every department is already on the right, totalItems is empty and the left grid
            // and buttons are left exactly as they were.
            if (totalItems.Count > 0)
            {
                dgFromDep.ItemsSource = totalItems;
                this.fromLists = totalItems;

                if (fromLists.Count == 0)
                {
                    DisableSelectBtn(false);
                }
                else
                    DisableSelectBtn(true);

                if (toLists.Count == 0)
                {
                    DisableDeleteBtn(false);
                }
                else
                    DisableDeleteBtn(true);
            }
        }

        #region 点击按钮 -》或者<-
        /// <summary>
        /// 两个网格之间的移动
        /// </summary>
        /// <param name="froms">从左侧移到右侧的列表数据</param>
        /// <param name="tos">从右侧移到左侧的列表数据</param>
        private void MoveItemAllSelect(List<object> froms, List<object> tos)
        {


            string selected = "";
            // The direction is chosen by which argument is null: a null froms moves the rows in
            // tos from right to left, otherwise froms move from left to right and tos is ignored.
            if (froms == null)
                selected = "<-";
            else
                selected = "->";

            try
            {
                switch (selected)
                {
                    case "->":
                        
                        // froms must be a separate list from fromLists, since removing from a list
                        // while enumerating it throws; the click handlers pass copies for this
                        // reason.
                        foreach (object obj in froms)
                        {
                            
                            fromLists.Remove(obj);
                            toLists.Add(obj);                              
                        }

                        // Setting ItemsSource to null and back makes the grid rebind to the same
                        // list instance, which raises no change notifications of its own; a side
                        // that became empty stays unbound.
                        dgFromDep.ItemsSource = null;
                        dgToDep.ItemsSource = null;
                        if (fromLists.Count > 0)
                        {
                            dgFromDep.ItemsSource = fromLists;
                        }
                        if (toLists.Count > 0)
                        {
                            dgToDep.ItemsSource = toLists;
                        }


                        // Codes and names of the moved rows are read through a data set rebuilt
                        // from them, with the service field list applied so the named columns
                        // resolve.
                        EMDataSet emf = EMDataSetClient.ListToEMSetData(froms);
                            emf.EMData.FieldList = EMds.EMDataMeta.FieldList;
                            for (int i = 0; i < emf.EMData.Count(); i++)
                            {
                                string deptCode = emf.EMData[i, "部门编号"].ToString();
                                string deptName = emf.EMData[i, "部门名称"].ToString();
                                // Codes and names are removed from the left lists by value, taking
                                // the first match, and appended to the right lists in the same
                                // order, keeping the right lists aligned.
                                fromDeptCodeLists.Remove(deptCode);
                                toDeptCodeLists.Add(deptCode);


                                fromDepNameLists.Remove(deptName);
                                toDepNameLists.Add(deptName);
                            }

                            break;
                    case "<-":
                        // Moved rows are appended to the end of the left list, not returned to
                        // their former position.
                        foreach (object obj in tos)
                        {
                            
                            fromLists.Add(obj);
                            
                            toLists.Remove(obj);
                        }

                        dgFromDep.ItemsSource = null;
                        dgToDep.ItemsSource = null;
                        if (fromLists.Count > 0)
                        {
                            dgFromDep.ItemsSource = fromLists;
                        }
                        if (toLists.Count > 0)
                        {
                            dgToDep.ItemsSource = toLists;
                        }

                        EMDataSet EMDataLeft = EMDataSetClient.ListToEMSetData(tos);
                        EMDataLeft.EMData.FieldList = EMds.EMDataMeta.FieldList;
                        for (int i = 0; i < EMDataLeft.EMData.Count(); i++)
                        {
                            string deptCode = EMDataLeft.EMData[i, "部门编号"].ToString();
                            string deptName = EMDataLeft.EMData[i, "部门名称"].ToString();

                            // The index is looked up by code and used for both right lists, so the
                            // code and name at that position leave together; a code not found
                            // (index -1) leaves them untouched while still being appended to the
                            // left lists.
                            int toIndex = toDeptCodeLists.IndexOf(deptCode);
                            fromDeptCodeLists.Add(deptCode);
                            fromDepNameLists.Add(deptName);
                            if (toIndex >= 0)
                            {
                                toDeptCodeLists.RemoveAt(toIndex);
                                toDepNameLists.RemoveAt(toIndex);
                            }



                        }

                        break;
                }
            }
            catch (Exception ex)
            {

                // Any exception during the move is reported in a message box; lists updated before
                // the failure keep their changes.
                MessageBox.Show(ex.Message.ToString());
            }

        }

        private void btnRightAll_Click(object sender, RoutedEventArgs e)
        {
           
            // A copy of fromLists is passed because MoveItemAllSelect removes from fromLists while
            // enumerating its argument.
            List<object> items=new List<object>();
            for (int i = 0; i < fromLists.Count; i++)
            {
                object item = fromLists[i];
                items.Add(item);
            }
            MoveItemAllSelect(items, null);
            if (fromLists.Count == 0)
            {
                DisableSelectBtn(false);
            }
            // After everything moves right, the move-right buttons are disabled and the move-left
            // buttons enabled.
            if (toLists.Count > 0)
            {
                DisableDeleteBtn(true);
            }
        }

        private void btnLeftAll_Click(object sender, RoutedEventArgs e)
        {
            // Copied for the same reason as in btnRightAll_Click, here because MoveItemAllSelect
            // removes from toLists.
            List<object> items = new List<object>();
            for (int i = 0; i < toLists.Count; i++)
            {
                object item = toLists[i];
                items.Add(item);
            }
            MoveItemAllSelect(null, items);
            if (fromLists.Count > 0)
            {
                DisableSelectBtn(true);
            }
            if (toLists.Count == 0)
            {
                DisableDeleteBtn(false);
            }

        }
        /// <summary>
        /// false表示不可用状态，true表示可用状态
        /// </summary>
        private void DisableSelectBtn(bool flag)
        {
            if (flag == false)
            {
                btnRightAll.IsEnabled = flag;
                btnRightOne.IsEnabled = flag;
            }
            else
            {
                btnRightAll.IsEnabled = true;
                btnRightOne.IsEnabled = true;
            }
        }
        private void DisableDeleteBtn(bool flag)
        {
            if (flag == false)
            {
                btnLeftAll.IsEnabled = flag;
                btnLeftOne.IsEnabled = flag;
            }
            else
            {
                btnLeftAll.IsEnabled = true;
                btnLeftOne.IsEnabled = true;
            }

           
        }

        private void btnRightOne_Click(object sender, RoutedEventArgs e)
        {
            
            List<object> items=new List<object>();

            // Only the focused row of the left grid is moved, one row per click; with no focused
            // row the user is asked to pick one.
            object focusedRow = viewFrom.FocusedRow;
            if (focusedRow != null)
            {
                items.Add(focusedRow);
                if (items.Count() > 0)
                    MoveItemAllSelect(items, null);

                if (fromLists.Count == 0)
                {
                    DisableSelectBtn(false);
                }
                if (toLists.Count > 0)
                {
                    DisableDeleteBtn(true);
                }
            }
            else
                MessageBox.Show("请在左侧网格中选中行!");
        }

        private void btnLeftOne_Click(object sender, RoutedEventArgs e)
        {
            List<object> items = new List<object>();

            // All selected rows of the right grid are moved together; whether more than one row
            // can be selected comes from SetMultiChoose.
            var row = viewTo.SelectedRows;
            if (row.Count() > 0)
            {
                for (int i = 0; i < row.Count(); i++)
                {
                    items.Add(row[i]);
                }
            }
            else
                MessageBox.Show("请在右侧网格中选中行!");
            // With nothing selected a message is shown, yet the button states below are still
            // recomputed.
            if (items.Count() > 0)
                MoveItemAllSelect(null, items);

            if (fromLists.Count > 0)
            {
                DisableSelectBtn(true);
            }
            if (toLists.Count == 0)
            {
                DisableDeleteBtn(false);
            }
            
        }
        #endregion

        /// <summary>
        /// 确认指定
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            #region 拼接_deptNolist和_deptNamelist的xml值
            //格式：
            //<root>
            //    <部门编号>...</部门编号> 
            //    <部门名称>...</部门名称>  
            //</root>
            string[] _deptNolist = DeptCodeList.Split(',');
            // Builds a root element with one 部门编号/部门名称 pair per chosen department, taken position
            // by position from the comma-joined strings. Example: codes A01,B02 and names 财务部,人事部
            // give <root><部门编号>A01</部门编号><部门名称>财务部</部门名称><部门编号>B02</部门编号><部门名称>人事部</部门名称></root>.
            // With nothing chosen, splitting the empty string yields one empty element, so one
            // empty pair is written.
            StringBuilder stb = new StringBuilder();
            stb.Append("<root>");
            for (int i = 0; i < _deptNolist.Length; i++)
            {
                stb.Append("<部门编号>");
                stb.Append(_deptNolist[i].ToString());
                stb.Append("</部门编号>");
                stb.Append("<部门名称>");
                // DeptNameList is rebuilt and split on every pass; its i-th piece pairs with the
                // i-th code because the two right-side lists stay aligned.
                stb.Append(DeptNameList.Split(',')[i].ToString());
                stb.Append("</部门名称>");
            }
            stb.Append("</root>");
            #endregion

            // Backslashes are doubled first and single quotes escaped after, so the text survives
            // inside the single-quoted script literal below; escaping quotes first would have
            // their added backslashes doubled again. Example: a'b\c becomes a\'b\\c.
            string citeXml = stb.ToString().Replace("\\", "\\\\").Replace("'", "\\'");
            // Calls AfterCiteEmp on the window that opened this page, passing the XML and the tag
            // DeptShare, then closes this window; the opener has to define that function for the
            // call to succeed.
            HtmlPage.Window.Eval("window.opener.AfterCiteEmp('" + citeXml + "','DeptShare');window.close();");
        }

        /// <summary>
        /// 取消指定
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the browser window without notifying the opener.
            HtmlPage.Window.Eval("window.close();");
        }
        /// <summary>
        /// 关联查询
        /// </summary>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // The selected combo item's Tag names the column to search; a Tag of 0 is treated as
            // no field chosen.
            ComboBoxItem chkValue = chkField.SelectedItem as ComboBoxItem;
            string field = string.Empty;
            field = chkValue.Tag.ToString(); 
            if (field != "0")
            {
                if (txtFieldValues.Text.Trim() != string.Empty)
                    QueryByField(field, txtFieldValues.Text.Trim());
                else
                    MessageBox.Show("请输入查询关键字!");
            }
            else
            {
                MessageBox.Show("请选择查询字段!");
            }

        }
        /// <summary>
        /// 关联条件查询
        /// </summary>
        /// <param name="field">表示要查询的关连项</param>
        /// <param name="Values">关连的数据</param>
        private void QueryByField(string field,string Values)
        {
            List<object> totalItems = new List<object>();
            EMDataSet eds = EMDataSetClient.ListToEMSetData(totalLists);
            eds.EMData.FieldList = EMds.EMDataMeta.FieldList;
            string searchValue = string.Empty;
            string deptCode=string.Empty;
            bool flag;
            bool queryFlag=false;

            for (int i = 0; i < eds.EMData.Count(); i++)
            {
                
                // field is used directly as the column name read from each row.
                searchValue = eds.EMData[i,field??""].ToString();
                // Matching is a case-sensitive substring test on the column's text, so searching
                // 财务 finds 财务部.
                if (searchValue.IndexOf(Values) >=0)
                {
                    queryFlag = true;
                    flag = false;
                    deptCode = eds.EMData[i,"部门编号"].ToString();
                    // Matches already on the right are skipped, but queryFlag still records that
                    // something matched so the messages below can tell the two outcomes apart.
                    if (toLists != null && toDeptCodeLists.Count() > 0)
                    {
                        for (int j = 0; j < toDeptCodeLists.Count(); j++)
                        {
                            if (toDeptCodeLists[j] == deptCode)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    if(!flag)
                        totalItems.Add(totalLists[i]);
                }
            }
            // The filtered rows become the new left list; since totalItems is non-empty here, the
            // move-right buttons are always enabled and the move-left buttons follow the right
            // side's size.
            if (totalItems.Count > 0)
            {
                dgFromDep.ItemsSource = null;
                dgFromDep.ItemsSource = totalItems;
                this.fromLists = totalItems;
                if (fromLists.Count == 0)
                {
                    DisableSelectBtn(false);
                }
                else
                {
                    DisableSelectBtn(true);
                }
                if (toLists.Count == 0)
                {
                    DisableDeleteBtn(false);
                }
                else
                {
                    DisableDeleteBtn(true);
                }
            }
            else
            {
                // No rows added means either nothing matched at all or every match is already on
                // the right.
                if (!queryFlag)
                {
                    MessageBox.Show("没有查询到符合条件的记录!");
                }
                else
                {
                    MessageBox.Show("您要查询的记录已经在右侧的网格中存在!");
                }
            }
            
        }

        /// <summary>
        /// 焦点设置在控件上然后键盘事件
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing the plugin first gives it browser focus, so the text box focus that follows
            // receives typing and the Enter key.
            HtmlPage.Plugin.Focus();
            txtFieldValues.Focus();
        }
        /// <summary>
        /// 覆盖浏览器键盘事件，支持回车查询
        /// </summary>
        private void ChildWindow_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter runs the same checks and search as the query button.
            if (e.Key == Key.Enter)
            {
                btnQuery_Click(sender, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// 获取文本值用,分割，逗号分开
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public string GetSplitString(ICollection<string> list)
        {

            // Each item is followed by a comma and trailing commas are trimmed, so [A01, B02]
            // gives A01,B02 and an empty list gives an empty string; TrimEnd removes every
            // trailing comma, so empty items at the end vanish too.
            string val = "";
            foreach (string item in list)
            {
                val = val + item + ",";
            }
            val = val.TrimEnd(',');
            return val;
        }
        /// <summary>
        /// 网格设置是否多选
        /// </summary>
        private void SetMultiChoose()
        {
           
            // Multi-row selection applies only to the right grid, which btnLeftOne_Click reads
            // through SelectedRows; the left grid is always moved by its focused row.
            if (ismutilchoose)
            {
                this.viewTo.MultiSelectMode = DevExpress.Xpf.Grid.TableViewSelectMode.Row;
            }
            else
            {
                this.viewTo.MultiSelectMode = DevExpress.Xpf.Grid.TableViewSelectMode.None;
            }
        }

        public EMDataSet ListToEMSetData(List<object> obj)
        {
            try
            {
                EMDataSet eds = new EMDataSet();
                EMDataMeta MD = new EMDataMeta();
                EMData ed = new EMData();

                // Field metadata comes from the first row's public properties, so all rows are
                // taken to share its shape; an empty or null list throws here and the method
                // returns null.
                PropertyInfo[] PropertyInfos = obj[0].GetType().GetProperties();
                foreach (PropertyInfo pi in PropertyInfos)
                {
                    EMField f = new EMField();
                    f.FieldName = pi.Name;
                    f.Caption = pi.Name;
                    f.DataType = pi.PropertyType + "";
                    MD.AddField(f);
                }
                // Each row's property values are stored in GetProperties order, which lines them
                // up with the fields built from the first row.
                for (int i = 0; i < obj.Count; i++)
                {
                    List<object> values = new List<object>();
                    PropertyInfo[] PropertyInfo = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo pi in PropertyInfo)
                    {
                        object value = pi.GetValue(obj[i], null);
                        values.Add(value);
                    }
                    ed.Add(values);
                }
                eds.EMDataMeta = MD;
                eds.EMData = ed;
                return eds;
            }
            catch (Exception)
            {
                // Any failure, including reading a property, yields null rather than a partial
                // data set.
                return null;
            }
        }
        /// <summary>
        /// Same row conversion as the overload above, but uses the supplied metadata and its field
        /// list instead of deriving fields by reflection, so an empty list with non-null metadata
        /// gives an empty data set rather than null.
        /// </summary>
        public EMDataSet ListToEMSetData(List<object> obj, EMDataMeta md)
        {
            try
            {
                EMDataSet eds = new EMDataSet();
                EMData ed = new EMData();

                for (int i = 0; i < obj.Count; i++)
                {
                    List<object> values = new List<object>();
                    PropertyInfo[] PropertyInfo = obj[i].GetType().GetProperties();
                    foreach (PropertyInfo pi in PropertyInfo)
                    {
                        object value = pi.GetValue(obj[i], null);
                        values.Add(value);
                    }
                    ed.Add(values);
                }
                ed.FieldList = md.FieldList;
                eds.EMDataMeta = md;
                eds.EMData = ed;
                return eds;
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}

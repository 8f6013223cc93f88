/*
 * Edits the reminder configuration of one function, held in dtconfig as one row per 细分类型 key of
 * ListConst.DetailTypelist. The constructor treats a row with an empty configid as new and copies
 * only the schema; otherwise it takes all rows that share the row's 功能编号 and loads the function's
 * fields with getField. getField fills FieldNameList and dtField, then either rebuilds the rows
 * directly or, once a function has been picked through funcBtn, reloads the stored rows with
 * GetData first. SetTALRONEXPropertryCW adds a row for each missing 细分类型 and fills the combo box,
 * and each combo box change shows the matching row in a NewCTRemind editor. OK converts 细分类型 and
 * posts the table as DataSet XML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using MinoLix.EMRemindConfig.EMRemindConfigService;
using C1.Silverlight.Data;
using System.Linq;
using MinoLix.SLControlLib;

namespace MinoLix.EMRemindConfig
{
    public partial class PropertryCW : ChildWindow
    {
        public C1.Silverlight.Data.DataTable dtconfig ;
        private C1.Silverlight.Data.DataTable dtField;
        private List<string> FieldNameList = new List<string>();
        /// <summary>
        /// True for the initial load. funcBtn_Click sets it to false, which makes getField go
        /// through GetData and also skips the 部门范围 conversion.
        /// </summary>
        private bool bFlagUserPropertryCW = true;
        /// <summary>
        /// Empty for a new record. For an edit it holds the 细分类型 that the combo box preselects.
        /// </summary>
        private string strXFLX = string.Empty;
        public PropertryCW( C1.Silverlight.Data.DataRow _dr )
        {
            InitializeComponent();
            // Hooked before SetTALRONEXPropertryCW fills the combo box, so a selection made during
            // setup already rebinds the editor.
            xifencmb.SelectionChanged += new SelectionChangedEventHandler(xifencmb_SelectionChanged);
            string strid = string.Empty;
            //新增
            if (_dr["configid"] == null || string.IsNullOrWhiteSpace(_dr["configid"].ToString()))
            {
                dtconfig = new C1.Silverlight.Data.DataTable();
                // The clone has no rows, so SetTALRONEXPropertryCW adds one row for each detail
                // key, with funcTxt's text and Tag as the function name and id.
                dtconfig = _dr.Table.Clone();
                SetTALRONEXPropertryCW(dtconfig);
            }
            else//编辑
            {
                dtconfig = new C1.Silverlight.Data.DataTable();
                // The function cannot be changed while editing, so the picker button is hidden and
                // the text box takes its columns.
                funcBtn.Visibility = System.Windows.Visibility.Collapsed;
                funcTxt.SetValue(Grid.ColumnSpanProperty, 3);
                dtconfig = _dr.Table.SelectToDataTable("功能编号='" + _dr["功能编号"].ToString() + "'");
                strid = _dr["功能编号"].ToString();
                getField(strid);
                strXFLX = _dr["细分类型"].ToString(); ;
            }

            DataContext = dtconfig.DefaultView;
        }

        /// <summary>
        /// 获取功能编号下 存放的表
        /// </summary>
        /// <param name="funID"></param>
        private void getField(string funID)
        {
            try
            {
                EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
                client.GetDataTableFieldDataCompleted += (s, e) =>
                {
                    // On an error or an empty result, neither SetTALRONEXPropertryCW nor GetData runs,
                    // and the editor stays as it was.
                    if (e.Error != null || e.Result == "") return;
                    DataSet ds = new DataSet();
                    ds.ReadXmlFromString(e.Result);
                    // The list is rebuilt on every reply. The leading " " entry gives the editor a
                    // blank first choice. dtField keeps its previous table if the reply has no
                    // rows.
                    FieldNameList.Clear();
                    if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        dtField = ds.Tables[0];
                        FieldNameList.Add(" ");
                        foreach (DataRow _dr in ds.Tables[0].Rows)
                        {
                            FieldNameList.Add(_dr["name"].ToString());
                        }
                    }
                    if (bFlagUserPropertryCW)
                    {
                        SetTALRONEXPropertryCW(dtconfig);
                    }
                    else
                    {
                        GetData(funID);
                    }
                };
                client.GetDataTableFieldDataAsync(funID);
            }
            catch (Exception ex)
            {
                Message.InfoMessage(ex.Message);
            }
        }

        /// <summary>
        /// 如果是新增 构造各类型配置界面,否则装载编辑数据
        /// </summary>
        /// <param name="dt"></param>
        private void SetTALRONEXPropertryCW(C1.Silverlight.Data.DataTable dt)
        {
            string existXFkeys = string.Empty;
            this.historyList.Children.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (bFlagUserPropertryCW)//为新增用户
                {
                    // Maps 部门范围 through ListConst.DepTypelist, but only while the flag is true.
                    dt = ListConst.ChangeFieldValue(dt, "部门范围", ListConst.DepTypelist);
                }
                foreach (C1.Silverlight.Data.DataRow _dr in dt.Rows)
                {
                    // The existing keys are joined as, for example, "A,B,". The check below then
                    // adds rows only for keys that do not occur anywhere in that string, so a key
                    // that is part of a longer existing key also counts as present.
                    existXFkeys += _dr["细分类型"].ToString() + ",";
                }
            }
            foreach (var detail in ListConst.DetailTypelist)
            {
                if (existXFkeys.LastIndexOf(detail.Key) < 0)
                {
                    // The row is created from dtconfig's schema and added to dt. These are the
                    // same table unless ChangeFieldValue returned another one.
                    C1.Silverlight.Data.DataRow dr = dtconfig.NewRow();
                    dr["细分类型"] = detail.Key;
                    dr["功能名称"] =funcTxt.Text.ToString();
                    dr["功能编号"] = funcTxt.Tag;
                    dt.Rows.Add(dr);
                }
            }
            xifencmb.ItemsSource = ListConst.DetailTypelist;
            if (xifencmb.Items.Count > 0)
            {
                xifencmb.SetComboxItemSelect(strXFLX);

            }
            BindNewCTRemind();
        }

        /// <summary>
        /// 绑定提醒
        /// </summary>
        private void BindNewCTRemind()
        {
            string currenttype = string.Empty;
            // Needs a selected combo item. The displayed value is turned back into the key that is
            // stored in 细分类型.
            currenttype = ListConst.GetKey(xifencmb.SelectedValue.ToString(), ListConst.DetailTypelist);
            // Only the first row with that key is edited. If no row matches, the previous editor
            // stays on screen.
            C1.Silverlight.Data.DataRow[] rows = dtconfig.Select("细分类型='" + currenttype + "'");
            if (rows.Count() > 0)
            {
                NewCTRemind controlTemp = new NewCTRemind(dtField);
                controlTemp.RemindRefeList = FieldNameList;
                controlTemp.DataSoucer = null ;
                controlTemp.DataSoucer = rows[0].GetRowView();
                this.historyList.Children.Clear();
                this.historyList.Children.Add(controlTemp);
            }
        }

        /// <summary>
        /// 根据功能编号获取表内数据，用于编辑
        /// </summary>
        private void GetData(string funid)
        {
            DataSet ds = new DataSet();
            EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.TALRONEXGetDataCompleted += (s, e) =>
            {
                if (e.Error != null || string.IsNullOrWhiteSpace(e.Result)) return;
                ds.ReadXmlFromString(e.Result);
                if (ds == null || ds.Tables.Count <= 0) return;
                // The server's table replaces the one built earlier, including any rows added
                // while no function had been picked.
                dtconfig = ds.Tables[0];
                //细分类型转换
                if (dtconfig != null)
                {
                    // Converts 细分类型 through DetailTypelist so that the values can be compared with
                    // the detail keys in SetTALRONEXPropertryCW and BindNewCTRemind.
                    // OKButton_Click applies ChangeFieldValue to the same column before saving.
                    dtconfig = ListConst.ChangeFieldKey(dtconfig, "细分类型", ListConst.DetailTypelist);
                }
                SetTALRONEXPropertryCW(dtconfig);
            }; client.TALRONEXGetDataAsync(funid);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="dt">要保存的数据</param>
        private void SaveData(C1.Silverlight.Data.DataTable dt)
        {
            EMRemindConfigServiceClient client = ServiceUtil.GetServiceClient();
            client.TALRONEXSetDataCompleted += (s, e) =>
            {
                // On a service error nothing is shown and the window stays open. Any result of
                // zero or more counts as success and closes the window.
                if (e.Error != null) return;
                string msg = "设置失败！";
                if (e.Result >= 0)
                {
                    msg = "设置成功！";
                    this.DialogResult = true;
                }
                Message.InfoMessage(msg);
            }; C1.Silverlight.Data.DataSet datatb = new C1.Silverlight.Data.DataSet();
            datatb.Tables.Add(dt);
            string xml = datatb.GetXml();
            client.TALRONEXSetDataAsync(xml);
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(funcTxt.Text.Trim()))
            {
                MessageBox.Show("请选择功能编号！");
                return;
            }
            dtconfig = ListConst.ChangeFieldValue(dtconfig, "细分类型", ListConst.DetailTypelist); SaveData(dtconfig);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 选择功能编号
        /// </summary>
        private void funcBtn_Click(object sender, RoutedEventArgs e)
        {
            // An empty pattern preselects only rows whose name or id is empty.
            CWSelectFunctioin cw = new CWSelectFunctioin("");
            cw.Show();
            // Show returns at once, so a handler attached afterwards still runs when the child
            // window closes.
            cw.Closed += new EventHandler((s1, e1) =>
            {
                CWSelectFunctioin chd = s1 as CWSelectFunctioin;
                if (chd.DialogResult == true)
                {
                    funcTxt.Text = chd.strReturnName;
                    funcTxt.Tag = chd.strReturnID;
                    // Every existing row takes the chosen id and name. getField with the flag set
                    // to false then replaces the rows with the function's stored data.
                    foreach (C1.Silverlight.Data.DataRow row in dtconfig.Rows)
                    {
                        row["功能编号"] = chd.strReturnID;
                        row["功能名称"] = chd.strReturnName;
                    }
                    bFlagUserPropertryCW = false;
                    getField(chd.strReturnID);
                }
            });
        }

        /// <summary>
        /// 下拉框改变事件，对用户进行设置
        /// </summary>
        private void xifencmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BindNewCTRemind();
        }
    }
}

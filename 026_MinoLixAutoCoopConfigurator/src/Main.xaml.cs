/*
 * Hosts the list page for one configuration table, chosen by a case-insensitive enum name passed
 * in with the user ID. When the control loads, it asks the service for that user's configurations
 * and shows them in the grid. Add and edit open CWConfig, and only a confirmed dialog changes the
 * grid's collection. Delete removes a row after a browser confirm and a successful service call.
 * Close calls a CloseWin script function on the hosting page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MinoLix.ZalvoTra.AutoCoop;
using MinoLix.ZalvoTra;
using MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv;
using MinoLix.SLControlLib;
using System.Windows.Browser;

namespace MinoLix.AutoCoopConfigurator
{
    public partial class Main : UserControl
    {
        /// <summary>
        /// 当前用户ID
        /// </summary>
        private string currentUserID;
        /// <summary>
        /// 配置表类别
        /// </summary>
        private AutoCoopCfgTable m_CfgTable;

        /// <summary>
        /// 界面描述
        /// </summary>
        private AutoCoopCfgUIDesc m_UIDesc;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="piCfgTable"></param>
        public Main(string userID,string piCfgTable)
        {
            // If parsing fails, an error is shown but construction continues, and m_CfgTable keeps
            // its default enum value.
            if (!Enum.TryParse(piCfgTable,true, out m_CfgTable))
            {
                Message.ErrorMessage("参数无效");
            }
            InitializeComponent();
            // The header labels bind to this description through the control's DataContext.
            m_UIDesc = new AutoCoopCfgUIDesc(m_CfgTable);
            currentUserID = userID;
            this.DataContext = m_UIDesc;

        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addBtn_Click(object sender, RoutedEventArgs e)
        {
            // A fresh record is given to the dialog, which edits its own CfgInstance filled by
            // CopyFrom. The saved values are copied back into this object and added to the grid
            // only on success.
            var cfgInstance = new AutoCoopConfig();
            CWConfig cfgfrm = new CWConfig(m_CfgTable, cfgInstance, this.currentUserID);
            cfgfrm.Show();
            cfgfrm.Closed += new EventHandler((s1, e1)=>{               
                if (cfgfrm.DialogResult == true)
                {
                    var coll = dgLicense.ItemsSource as ObservableCollection<AutoCoopConfig>;
                    cfgInstance.CopyFrom(cfgfrm.CfgInstance);
                    coll.Add(cfgInstance);
                }
            });
        }

        /// <summary>
        /// 修改
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void lbtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The selected grid row is passed for editing. Because the dialog works on its own
            // copy, cancelling leaves the row unchanged.
            var cfgInstance = dgLicense.SelectedItem as AutoCoopConfig;
            if (cfgInstance == null)
            {
                MessageBox.Show("请选择要操作的数据！");
                return;
            };
            CWConfig cfgfrm = new CWConfig(m_CfgTable, cfgInstance, this.currentUserID);
            cfgfrm.Show();
            cfgfrm.Closed += new EventHandler((s1, e1) =>
            {
                if (cfgfrm.DialogResult == true)
                {
                    var coll = dgLicense.ItemsSource as ObservableCollection<AutoCoopConfig>;
                    // On a confirmed save, the dialog's values are copied into the existing row
                    // object instead of replacing it in the collection.
                    cfgInstance.CopyFrom(cfgfrm.CfgInstance);
                }
            });
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void QueryData()
        {
            // QueryData is called from UserControl_Loaded. It fetches the records for this table
            // and user.
            var emclient = ServerUtil.GetServerClient();
            emclient.GetAutoCoopConfigListCompleted += new EventHandler<GetAutoCoopConfigListCompletedEventArgs>(emclient_GetAutoEncyclicconfigListCompleted);
            emclient.GetAutoCoopConfigListAsync(this.m_CfgTable, this.currentUserID);
        }

        /// <summary>
        /// 查询服务结果处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void emclient_GetAutoEncyclicconfigListCompleted(object sender, GetAutoCoopConfigListCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                 // The assist-type column is added only for the apply table, matching the extra
                 // field shown in CWConfig.
                 if ( m_CfgTable == AutoCoopCfgTable.CoopApplyConfig)
                {
                    var dgCol_ExtendInfo = new DataGridTextColumn();
                    dgCol_ExtendInfo.Header = "协助类型";                    
                    dgCol_ExtendInfo.IsReadOnly = true;
                    dgCol_ExtendInfo.Binding = new System.Windows.Data.Binding("ExtendInfo");
                    this.dgLicense.Columns.Add(dgCol_ExtendInfo);
                }
               
                // Add and delete later cast this source to ObservableCollection<AutoCoopConfig> to
                // change the rows.
                dgLicense.ItemsSource = e.Result;
            }
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            QueryData();
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void Close()
        {
            // CloseWin must be defined on the hosting HTML page, and it is called with no
            // arguments.
            ScriptObject win = HtmlPage.Window.GetProperty("CloseWin") as ScriptObject;
            win.InvokeSelf();
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delBtn_Click(object sender, RoutedEventArgs e)
        {
            AutoCoopConfig cfgInstance = dgLicense.SelectedItem as AutoCoopConfig;
            if (cfgInstance == null)
            {
                MessageBox.Show("请选择要操作的数据！");
                return;
            }
            // Confirm shows the browser's native yes/no dialog and blocks until the user answers.
            if (HtmlPage.Window.Confirm("您确定要删除当前数据吗？"))
            {
                var emclient = ServerUtil.GetServerClient();
                emclient.DelConfigDataCompleted += new EventHandler<DelConfigDataCompletedEventArgs>((s1, e1) =>
                {
                    // A row is removed from the grid only when the call succeeds and reports more
                    // than zero rows deleted; otherwise an alert is shown.
                    if (null == e1.Error && e1.Result > 0)
                    {
                        var coll = dgLicense.ItemsSource as ObservableCollection<AutoCoopConfig>;
                        coll.Remove(cfgInstance);
                    }
                    else
                    {
                        HtmlPage.Window.Alert("删除失败！");
                    }
                });
                // Deletion is sent by record ID for the current table.
                emclient.DelConfigDataAsync(this.m_CfgTable,cfgInstance.ID);
            };
        }
    }
}

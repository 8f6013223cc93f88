/*
 * Handles the buttons of the task form. The design and numbering-rule actions go to a ServerTask,
 * the cache button reloads the data cache, and two buttons open other management forms. The
 * ServerTask and the cache factory are created in the Load handler, so the click handlers depend
 * on Load having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ContractMgrService.UI.Logic;
using MinoLix.DataCache;

namespace ContractMgrService.UI
{
    /// <summary>
    /// 设计
    /// </summary>
    public partial class frmTask : Form
    {
        ServerTask task;

        MinoLix.DataCache.DataCacheFactory dataCache;//菜单数据缓存管理

        public frmTask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmTask_Load(object sender, EventArgs e)
        {
            // These are created on Load rather than in the constructor, so both fields stay null
            // until the form has loaded.
            task = new ServerTask();
            dataCache = new MinoLix.DataCache.DataCacheFactory();
        }

        /// <summary>
        /// 设计表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDesignReport_Click(object sender, EventArgs e)
        {
            // The designer hides this button, so this handler runs only if the button is made
            // visible.
            task.DesignReport();
        }

        /// <summary>
        /// 管理单据编号规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnManagerPrefix_Click(object sender, EventArgs e)
        {
            task.ManagePrefix();
        }


        /// <summary>
        /// 手动实时加载缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRetransferCache_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors are caught and shown in a message box that holds only the exception's
                // Source, not its message.
                dataCache.EMDataCache.LoadAll();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Source);
            }

        }


        /// <summary>
        /// 跳转到菜单管理界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_menuManage_Click(object sender, EventArgs e)
        {
            // A new form is built on every click, and ShowDialog blocks this form until the menu
            // manager closes.
            ContractMgrService.UI.MenueManage.FirstMenueManage newForm = new ContractMgrService.UI.MenueManage.FirstMenueManage();
            newForm.StartPosition = FormStartPosition.CenterScreen;
            newForm.MinimumSize = new Size(700, 400);
            newForm.ShowDialog();
        }

        /// <summary>
        /// 跳转到离线查询配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Unline_Click(object sender, EventArgs e)
        {
            EmAppServer.UI.UnOnline un = new EmAppServer.UI.UnOnline();
            // The form is shown modeless with Show, so the user can keep working here, and each
            // further click opens another instance.
            un.Show();
        }
    }
}

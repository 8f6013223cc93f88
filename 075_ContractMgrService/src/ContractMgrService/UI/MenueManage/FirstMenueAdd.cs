/*
 * Adds or edits a first-level menu group in EMsysModuleGroup through MenueAddForm, whose OK button
 * calls SaveItem and, on success, LevelRows to refill the manager's grid. The parameterless
 * constructor opens in add mode without a manager grid, so no grid is refilled after adding. The
 * edit constructor fills the four boxes, keeps the group's GroupID and switches to edit mode.
 */
using System.Data;
using System.Windows.Forms;
using MinoLix.BL.MenueManageBL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 一级菜单(功能组, EMsysModuleGroup)的增加与修改: the add constructor inserts a new group, the edit
    /// constructor updates the group it is given and refreshes the manager's grid.
    /// </summary>
    public class FirstMenueAdd : MenueAddForm
    {
        MenueBill bl = new MenueBill();
        string no, groupid;
        TextBox txtName = new TextBox(), txtChinese = new TextBox(), txtEnglish = new TextBox(), txtFanTi = new TextBox();

        public FirstMenueAdd()
        {
            InitializeComponent("增加");
        }

        public FirstMenueAdd(string xulie, string groupid, string id, string chinese, string english, string fanti, Button editButton, DataGridView grid)
        {
            InitializeComponent(editButton.Text);
            this.no = xulie;
            this.groupid = groupid;
            this.managerGrid = grid;
            this.editMode = true;
            txtName.Text = id;
            txtChinese.Text = chinese;
            txtEnglish.Text = english;
            txtFanTi.Text = fanti;
        }

        private void InitializeComponent(string okText)
        {
            LayOut("一级菜单", okText, new[] { "功能组：", "中文：", "English：", "繁體：" }, new Control[] { txtName, txtChinese, txtEnglish, txtFanTi });
        }

        protected override bool SaveItem()
        {
            if (editMode)
            {
                return dal.UpdatealineinFirstMenue(txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
            }
            string errMsg;
            // New keys are the current maximum plus one. GetMaxtNoFromMenue yields 0 for an empty
            // table or a failed read, so the first group gets 序号 1 and GroupID 1.
            no = (bl.GetMaxtNoFromMenue("序号", "EMsysModuleGroup", out errMsg) + 1).ToString();
            groupid = (bl.GetMaxtNoFromMenue("GroupID", "EMsysModuleGroup", out errMsg) + 1).ToString();
            return dal.FirstMenueAddItem(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
        }

        protected override DataSet LevelRows()
        {
            return dal.firstmennueselect();
        }
    }
}

/*
 * Adds or edits a second-level menu in EMsysMenuList under one group, reusing MenueAddForm's
 * layout and OK handling. The five-argument constructor is the add path and fixes no, groupid and
 * the grid. The edit constructor chains to it, then fills the boxes and sets edit mode, so the
 * layout is built before the values are set. On success the manager's grid is refilled with the
 * group's menus by groupid.
 */
using System.Data;
using System.Windows.Forms;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 二级菜单(EMsysMenuList)的增加与修改 under the group groupid; after saving, the manager's grid
    /// shows the group's menus again.
    /// </summary>
    public class SecondMenueAdd : MenueAddForm
    {
        string no, groupid;
        TextBox txtName = new TextBox(), txtChinese = new TextBox(), txtEnglish = new TextBox(), txtFanTi = new TextBox();

        public SecondMenueAdd(string supermenue, string no, string groupid, string menuename, string chinese, string english, string fanti, Button editButton, DataGridView grid)
            : this(no, groupid, supermenue, editButton, grid)
        {
            this.editMode = true;
            txtName.Text = menuename;
            txtChinese.Text = chinese;
            txtEnglish.Text = english;
            txtFanTi.Text = fanti;
        }

        public SecondMenueAdd(string no, string groupid, string supermenue, Button okButton, DataGridView grid)
        {
            this.no = no;
            this.groupid = groupid;
            this.managerGrid = grid;
            LayOut("二级菜单 - " + supermenue, okButton.Text, new[] { "菜单名称：", "中文：", "English：", "繁體：" },
                new Control[] { txtName, txtChinese, txtEnglish, txtFanTi });
        }

        protected override bool SaveItem()
        {
            // Both paths send the same no and groupid that the constructor received; the only
            // difference is update versus insert.
            return editMode
                ? dal.UpdatealineinSecondMenue(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid)
                : dal.SecondMenueAddItem(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
        }

        protected override DataSet LevelRows()
        {
            return dal.secondmenueselect(groupid);
        }
    }
}

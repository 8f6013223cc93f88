/*
 * Adds or edits a third-level entry that links a function to a menu, with the function picked by
 * name from a combo box filled from the 功能名称 column of GetThirdMunueCollection. The add
 * constructor fills the list and builds the layout. The edit constructor chains to it and then
 * sets the sort number and the function text. On saving, the chosen name is turned into its funid
 * first, and on success the manager's grid is refilled with the menu's entries.
 */
using System.Data;
using System.Windows.Forms;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 三级菜单(EMModuleGroupConfig: a function of SysModuleList under the menu menuename)的增加与修改;
    /// after saving, the manager's grid shows the menu's functions again.
    /// </summary>
    public class ThirdMenueAdd : MenueAddForm
    {
        string menuename, guid;
        ComboBox cboFunction = new ComboBox();
        TextBox txtEMSort = new TextBox();

        public ThirdMenueAdd(string menuename, string guid, string emsortno, string emgroupname, string groupid, Button editButton, DataGridView grid)
            : this(menuename, guid, groupid, editButton, grid)
        {
            this.editMode = true;
            txtEMSort.Text = emsortno;
            cboFunction.Text = emgroupname;
        }

        public ThirdMenueAdd(string menuename, string guid, string groupid, Button okButton, DataGridView grid)
        {
            this.menuename = menuename;
            this.guid = guid;
            this.managerGrid = grid;
            foreach (DataRow row in dal.GetThirdMunueCollection().Tables[0].Rows)
            {
                cboFunction.Items.Add(row["功能名称"].ToString());
            }
            LayOut("三级菜单 - " + menuename, okButton.Text, new[] { "功能名称：", "排序：" }, new Control[] { cboFunction, txtEMSort });
        }

        protected override bool SaveItem()
        {
            // The combo text is looked up as a function name to get the funid that both paths
            // store.
            string funid = dal.GetThirdMenueFunidByFunction(cboFunction.Text.Trim());
            return editMode
                ? dal.UpdatealineinThirdMenue(menuename, funid, txtEMSort.Text.Trim(), guid)
                : dal.ThirdMenueAddItem(menuename, guid, txtEMSort.Text.Trim(), funid);
        }

        protected override DataSet LevelRows()
        {
            return dal.Thirdmennueselect(menuename);
        }
    }
}

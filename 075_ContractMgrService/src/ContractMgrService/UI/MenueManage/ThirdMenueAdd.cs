using System;
using System.Data;
using System.Windows.Forms;
using MinoLix.DAL.MenueManageDAL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 三级菜单(EMModuleGroupConfig: a function of SysModuleList under the menu menuename)的增加与修改;
    /// after saving, the manager's grid shows the menu's functions again.
    /// </summary>
    public class ThirdMenueAdd : Form
    {
        MenueDal dal = new MenueDal();
        string menuename, guid;
        bool editMode;
        DataGridView managerGrid;
        ComboBox cboFunction = new ComboBox();
        TextBox txtEMSort = new TextBox();
        Button btnOk = new Button();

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
            Controls.Add(new Label { Text = "功能名称：", Location = new System.Drawing.Point(15, 18), AutoSize = true });
            cboFunction.Location = new System.Drawing.Point(90, 15);
            cboFunction.Size = new System.Drawing.Size(180, 21);
            DataSet functions = dal.GetThirdMunueCollection();
            foreach (DataRow row in functions.Tables[0].Rows)
            {
                cboFunction.Items.Add(row["功能名称"].ToString());
            }
            Controls.Add(cboFunction);
            Controls.Add(new Label { Text = "排序：", Location = new System.Drawing.Point(15, 48), AutoSize = true });
            txtEMSort.Location = new System.Drawing.Point(90, 45);
            txtEMSort.Size = new System.Drawing.Size(80, 21);
            Controls.Add(txtEMSort);
            btnOk.Text = okButton.Text;
            btnOk.Location = new System.Drawing.Point(195, 80);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(btnOk);
            ClientSize = new System.Drawing.Size(290, 115);
            Text = "三级菜单 - " + menuename;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string funid = dal.GetThirdMenueFunidByFunction(cboFunction.Text.Trim());
                bool done = editMode
                    ? dal.UpdatealineinThirdMenue(menuename, funid, txtEMSort.Text.Trim(), guid)
                    : dal.ThirdMenueAddItem(menuename, guid, txtEMSort.Text.Trim(), funid);
                if (done)
                {
                    managerGrid.DataSource = dal.Thirdmennueselect(menuename).Tables[0];
                }
                MessageBox.Show(done ? "保存成功" : "保存失败");
                if (done)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

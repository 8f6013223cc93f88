using System;
using System.Windows.Forms;
using MinoLix.DAL.MenueManageDAL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 二级菜单(EMsysMenuList)的增加与修改 under the group groupid; after saving, the manager's grid
    /// shows the group's menus again.
    /// </summary>
    public class SecondMenueAdd : Form
    {
        MenueDal dal = new MenueDal();
        string no, groupid;
        bool editMode;
        DataGridView managerGrid;
        TextBox txtName = new TextBox(), txtChinese = new TextBox(), txtEnglish = new TextBox(), txtFanTi = new TextBox();
        Button btnOk = new Button();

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
            string[] labels = { "菜单名称：", "中文：", "English：", "繁體：" };
            TextBox[] boxes = { txtName, txtChinese, txtEnglish, txtFanTi };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(15, 18 + i * 30), AutoSize = true });
                boxes[i].Location = new System.Drawing.Point(90, 15 + i * 30);
                boxes[i].Size = new System.Drawing.Size(180, 21);
                Controls.Add(boxes[i]);
            }
            btnOk.Text = okButton.Text;
            btnOk.Location = new System.Drawing.Point(195, 140);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(btnOk);
            ClientSize = new System.Drawing.Size(290, 175);
            Text = "二级菜单 - " + supermenue;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                bool done = editMode
                    ? dal.UpdatealineinSecondMenue(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid)
                    : dal.SecondMenueAddItem(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
                if (done)
                {
                    managerGrid.DataSource = dal.secondmenueselect(groupid).Tables[0];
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

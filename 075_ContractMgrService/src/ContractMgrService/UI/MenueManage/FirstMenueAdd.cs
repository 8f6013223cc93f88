using System;
using System.Data;
using System.Windows.Forms;
using MinoLix.BL.MenueManageBL;
using MinoLix.DAL.MenueManageDAL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// 一级菜单(功能组, EMsysModuleGroup)的增加与修改: the add constructor inserts a new group, the edit
    /// constructor updates the group it is given and refreshes the manager's grid.
    /// </summary>
    public class FirstMenueAdd : Form
    {
        MenueDal dal = new MenueDal();
        MenueBill bl = new MenueBill();
        string no, groupid;
        bool editMode;
        DataGridView managerGrid;
        TextBox txtName = new TextBox(), txtChinese = new TextBox(), txtEnglish = new TextBox(), txtFanTi = new TextBox();
        Button btnOk = new Button();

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
            string[] labels = { "功能组：", "中文：", "English：", "繁體：" };
            TextBox[] boxes = { txtName, txtChinese, txtEnglish, txtFanTi };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(15, 18 + i * 30), AutoSize = true });
                boxes[i].Location = new System.Drawing.Point(90, 15 + i * 30);
                boxes[i].Size = new System.Drawing.Size(180, 21);
                Controls.Add(boxes[i]);
            }
            btnOk.Text = okText;
            btnOk.Location = new System.Drawing.Point(195, 140);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(btnOk);
            ClientSize = new System.Drawing.Size(290, 175);
            Text = "一级菜单";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                bool done;
                if (editMode)
                {
                    done = dal.UpdatealineinFirstMenue(txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
                }
                else
                {
                    string errMsg;
                    no = (bl.GetMaxtNoFromMenue("序号", "EMsysModuleGroup", out errMsg) + 1).ToString();
                    groupid = (bl.GetMaxtNoFromMenue("GroupID", "EMsysModuleGroup", out errMsg) + 1).ToString();
                    done = dal.FirstMenueAddItem(no, txtName.Text.Trim(), txtChinese.Text.Trim(), txtEnglish.Text.Trim(), txtFanTi.Text.Trim(), groupid);
                }
                if (done && managerGrid != null)
                {
                    managerGrid.DataSource = dal.firstmennueselect().Tables[0];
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

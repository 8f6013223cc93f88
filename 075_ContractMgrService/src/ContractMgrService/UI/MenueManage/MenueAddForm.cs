using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MinoLix.DAL.MenueManageDAL;

namespace ContractMgrService.UI.MenueManage
{
    /// <summary>
    /// The add and edit dialog of a menu level: its fields one under another, each with its label, and the OK button
    /// below them, which saves the fields and, when that is done, shows the level's rows in the manager's grid again
    /// and closes the dialog.
    /// </summary>
    public abstract class MenueAddForm : Form
    {
        protected MenueDal dal = new MenueDal();
        protected bool editMode;
        protected DataGridView managerGrid;
        Button btnOk = new Button();

        protected void LayOut(string title, string okText, string[] labels, Control[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(15, 18 + i * 30), AutoSize = true });
                fields[i].Location = new Point(90, 15 + i * 30);
                fields[i].Size = new Size(180, 21);
                Controls.Add(fields[i]);
            }
            btnOk.Text = okText;
            btnOk.Location = new Point(195, 20 + fields.Length * 30);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(btnOk);
            ClientSize = new Size(290, 55 + fields.Length * 30);
            Text = title;
        }

        /// <summary>
        /// Adds or updates the item; true when the database took it.
        /// </summary>
        protected abstract bool SaveItem();

        /// <summary>
        /// The rows of the level as its manager shows them.
        /// </summary>
        protected abstract DataSet LevelRows();

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                bool done = SaveItem();
                if (done && managerGrid != null)
                {
                    managerGrid.DataSource = LevelRows().Tables[0];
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

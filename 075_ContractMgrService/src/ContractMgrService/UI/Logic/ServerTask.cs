using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using MinoLix.DA;

namespace ContractMgrService.UI.Logic
{
    /// <summary>
    /// The design jobs frmTask's buttons start: the report designer and the numbering rules
    /// (the prefix table AutoCodeBuilder reads).
    /// </summary>
    public class ServerTask
    {
        /// <summary>
        /// 设计报表: opens the report design centre (051's EMDesignReportMDI): the functions, the records
        /// of the chosen one and its report kinds, whose template choice opens the designer.
        /// </summary>
        public void DesignReport()
        {
            new FastReportDesign.EMDesignReportMDI().Show();
        }

        /// <summary>
        /// 编号规则: the rows of the prefix table (前缀, 间隔符, 嵌入日期, 日期格式, 序号位数 per DBname) in a
        /// grid, saved back through a command builder.
        /// </summary>
        public void ManagePrefix()
        {
            try
            {
                DAOBase dao = new DAOBase();
                DbDataAdapter adapter = dao.DataAccess.GetDBDataAdapter();
                adapter.SelectCommand = dao.DataAccess.GetDbCommand(dao.DataAccess.GetDbConn(), "select * from prefix");
                dao.DataAccess.GetDBCommandBuilder(adapter);
                DataTable table = new DataTable("prefix");
                adapter.Fill(table);

                Form form = new Form();
                form.Text = "编号规则";
                form.Size = new System.Drawing.Size(700, 400);
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.DataSource = table;
                Button btnSave = new Button();
                btnSave.Text = "保 存";
                btnSave.Dock = DockStyle.Bottom;
                btnSave.Click += delegate(object sender, EventArgs e)
                {
                    try
                    {
                        grid.EndEdit();
                        adapter.Update(table);
                        MessageBox.Show("保存成功");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                };
                form.Controls.Add(grid);
                form.Controls.Add(btnSave);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

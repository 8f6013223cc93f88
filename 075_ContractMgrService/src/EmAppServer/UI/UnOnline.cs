/*
 * Form that edits the automatic sign-off time, in minutes, through GlobalConfigServer. On load it
 * reads the global config XML into a DataSet and puts the first row's 自动下线时间 into the spinner. It
 * keeps the default when the config call fails, the table is empty, the column is missing or the
 * value is null. Save writes the spinner's value back as an int.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ContractMgrService.ROService.AdminTools.GlobalConfig;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

namespace EmAppServer.UI
{
    /// <summary>
    /// 自动下线配置: the idle time (minutes) after which ContractBaseSever.RemoveUserUnOnline takes
    /// a user offline, read from and written to SysEMGlobalConfig.自动下线时间.
    /// </summary>
    public class UnOnline : Form
    {
        private Label lblTime;
        private NumericUpDown numUDTime;
        private Button btnSave;

        public UnOnline()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTime = new Label();
            this.numUDTime = new NumericUpDown();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numUDTime)).BeginInit();
            this.SuspendLayout();
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(20, 26);
            this.lblTime.Name = "lblTime";
            this.lblTime.Text = "自动下线时间(分钟)：";
            this.numUDTime.Location = new System.Drawing.Point(150, 22);
            this.numUDTime.Maximum = 1440;
            this.numUDTime.Name = "numUDTime";
            this.numUDTime.Size = new System.Drawing.Size(80, 21);
            this.btnSave.Location = new System.Drawing.Point(150, 60);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "保 存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.ClientSize = new System.Drawing.Size(300, 110);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.numUDTime);
            this.Controls.Add(this.btnSave);
            this.Name = "UnOnline";
            this.Text = "自动下线配置";
            this.Load += new EventHandler(this.UnOnline_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUDTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UnOnline_Load(object sender, EventArgs e)
        {
            try
            {
                string config, errMsg;
                if (!new GlobalConfigServer().GetConfig(out config, out errMsg))
                {
                    MessageBox.Show(errMsg);
                    return;
                }
                DataSet ds = DSXmlConvertor.GetDSFromXml(config);
                if (DataSetUtil.IsEmptyRows(ds) || !ds.Tables[0].Columns.Contains("自动下线时间")
                    || ds.Tables[0].Rows[0]["自动下线时间"] == DBNull.Value)
                    return;
                // The stored value is clamped to the spinner's range before assignment, because
                // NumericUpDown throws on values outside Minimum..Maximum. For example, 2000
                // becomes 1440 and -5 becomes 0.
                numUDTime.Value = Math.Max(numUDTime.Minimum, Math.Min(numUDTime.Maximum,
                    decimal.Parse(ds.Tables[0].Rows[0]["自动下线时间"].ToString())));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                new GlobalConfigServer().UpdateGlobalConfigDataOnline((int)numUDTime.Value);
                MessageBox.Show("保存成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

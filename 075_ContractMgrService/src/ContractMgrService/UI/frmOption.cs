/*
 * Settings form for the service. On Load it creates a ServerOption, loads it, and copies the
 * ports, FTP values and scheduled restart time into the controls. Apply checks the TCP port and,
 * when timed restart is checked, the hour and minute; it then writes them back and calls Save. An
 * exception while loading is only logged, while one while saving is logged and shown. The FTP port
 * and timeout are displayed but never written back, while the file path is.
 */
namespace ContractMgrService.UI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using ContractMgrService.UI.Logic;
	using MinoLix.Common.EmException;

	/// <summary>
	/// frmOption 的摘要说明。
	/// </summary>
	public class frmOption : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in frmOption_Load and used by both LoadSettings and SaveSettings.
		/// </summary>
		private ServerOption option;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.NumericUpDown numUDTcpPort;
		private System.Windows.Forms.Label lblTcpPort;
		private System.Windows.Forms.CheckBox chkTime;
		private System.Windows.Forms.Label lblTimeHour;
		private System.Windows.Forms.Label lblTimeMinute;
		private System.Windows.Forms.TextBox txtTimeHour;
		private System.Windows.Forms.TextBox txtTimeMinute;
		private System.Windows.Forms.Label lblOvertime;
		private System.Windows.Forms.TextBox txtOvertime;
        private Label lblFileStorePath;
        private TextBox txtFileStorePath;
        private NumericUpDown numUDFtpPort;
        private Label lblFtpPort;
        private GroupBox groupbox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;

		/// <summary>
		///构造函数
		/// </summary>
		public frmOption()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		///窗体加载处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmOption_Load(object sender, System.EventArgs e)
		{
			option = new ServerOption();
			LoadSettings();
		}

		/// <summary>
		///将配制项的信息显示到界面
		/// </summary>
		private void LoadSettings()
		{
			try
			{
				option.Load();
                // NumericUpDown.Value throws if FtpPort is outside 0 to 100000000; the catch then
                // logs it and leaves the later controls unfilled.
                numUDFtpPort.Value = option.FtpPort; 
				txtOvertime.Text = option.FtpOverTime.ToString();
                txtFileStorePath.Text = option.FtpFilePath;
				if(option.IsRestart == true)
				{
					chkTime.CheckState = CheckState.Checked;
				}
				else
				{
					chkTime.CheckState = CheckState.Unchecked;
				}
				numUDTcpPort.Text = option.TcpPort.ToString();
				txtTimeHour.Text = option.RestartHour.ToString();
				txtTimeMinute.Text = option.RestartMinute.ToString();
			}
			catch (Exception ex)
			{
                ExceptionHandler.GetMessageAndLogByException(ex);
			}
		}

		/// <summary>
		///保存设置项的界面信息到文件中
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				// The control allows up to 100000000, so this check is what keeps the port within
				// 0 to 65535; for example, 70000 shows the message and nothing is saved.
				if(numUDTcpPort.Value < 0 || numUDTcpPort.Value > 65535)
				{
                    MessageBoxEx.Show("TCP端口号设置不正确,大小应介于0-65535之间", "提示");
					return;
				}
				else
				{
					option.TcpPort = (int)numUDTcpPort.Value;
				}

				// When the box is unchecked, the hour and minute are neither checked nor written,
				// so option keeps the values it loaded.
				if (chkTime.Checked)
				{
					// int.Parse throws on empty or non-numeric text; the catch below logs and shows
					// it, and nothing is saved.
					if(int.Parse(txtTimeHour.Text.Trim()) < 0 || int.Parse(txtTimeHour.Text.Trim()) > 23)
					{
                        MessageBoxEx.Show("小时值必须在0到23之间(包括0和23)。", "提示");	
						return;
					}
					else
					{
						option.RestartHour = int.Parse(txtTimeHour.Text.Trim());
					}

					if (int.Parse(txtTimeMinute.Text.Trim()) < 0 || int.Parse(txtTimeMinute.Text.Trim()) > 59)
					{
                        MessageBoxEx.Show("分钟值必须在0到59之间(包括0和59)。","提示");
						return;
					}
					else
					{
						option.RestartMinute = int.Parse(txtTimeMinute.Text.Trim());
					}
				}
				// An early return above leaves TcpPort, and possibly RestartHour, already set on
				// option in memory but not saved.
				option.IsRestart = chkTime.Checked;
                // Appends a trailing backslash to the textbox as well, so "D:\files" becomes
                // "D:\files\"; an empty path stays empty.
                if (!string.IsNullOrEmpty(txtFileStorePath.Text) && !txtFileStorePath.Text.EndsWith("\\"))
                {
                    txtFileStorePath.Text += "\\";
                }
                option.FtpFilePath = txtFileStorePath.Text;
				// Save's Boolean result picks between the success prompt, which asks for a service
				// restart, and the failure prompt.
				if(option.Save())
				{
                    MessageBoxEx.Show("设置成功,请重新启动服务", "提示");
				}
				else
				{
                    MessageBoxEx.Show("设置失败,请检查各个设置项", "提示");
				}
			}
			catch (Exception ex)
			{
                MessageBoxEx.Show(ExceptionHandler.GetMessageAndLogByException(ex), "提示");
			}
		}

		/// <summary>
		///应用按钮的处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		///取消按钮的处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numUDTcpPort = new System.Windows.Forms.NumericUpDown();
            this.lblTcpPort = new System.Windows.Forms.Label();
            this.chkTime = new System.Windows.Forms.CheckBox();
            this.lblTimeHour = new System.Windows.Forms.Label();
            this.lblTimeMinute = new System.Windows.Forms.Label();
            this.txtTimeHour = new System.Windows.Forms.TextBox();
            this.txtTimeMinute = new System.Windows.Forms.TextBox();
            this.lblOvertime = new System.Windows.Forms.Label();
            this.txtOvertime = new System.Windows.Forms.TextBox();
            this.lblFileStorePath = new System.Windows.Forms.Label();
            this.txtFileStorePath = new System.Windows.Forms.TextBox();
            this.numUDFtpPort = new System.Windows.Forms.NumericUpDown();
            this.lblFtpPort = new System.Windows.Forms.Label();
            this.groupbox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUDTcpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDFtpPort)).BeginInit();
            this.groupbox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(462, 357);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "应 用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(462, 329);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numUDTcpPort
            // 
            this.numUDTcpPort.Location = new System.Drawing.Point(83, 31);
            this.numUDTcpPort.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numUDTcpPort.Name = "numUDTcpPort";
            this.numUDTcpPort.Size = new System.Drawing.Size(94, 21);
            this.numUDTcpPort.TabIndex = 1;
            // 
            // lblTcpPort
            // 
            this.lblTcpPort.AutoSize = true;
            this.lblTcpPort.Location = new System.Drawing.Point(11, 36);
            this.lblTcpPort.Name = "lblTcpPort";
            this.lblTcpPort.Size = new System.Drawing.Size(71, 12);
            this.lblTcpPort.TabIndex = 3;
            this.lblTcpPort.Text = "TCP端口号：";
            this.lblTcpPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkTime
            // 
            this.chkTime.AutoSize = true;
            this.chkTime.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkTime.Location = new System.Drawing.Point(70, 32);
            this.chkTime.Name = "chkTime";
            this.chkTime.Size = new System.Drawing.Size(96, 16);
            this.chkTime.TabIndex = 2;
            this.chkTime.Text = "启用定时设置";
            this.chkTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkTime.UseVisualStyleBackColor = true;
            // 
            // lblTimeHour
            // 
            this.lblTimeHour.AutoSize = true;
            this.lblTimeHour.Location = new System.Drawing.Point(230, 153);
            this.lblTimeHour.Name = "lblTimeHour";
            this.lblTimeHour.Size = new System.Drawing.Size(17, 12);
            this.lblTimeHour.TabIndex = 5;
            this.lblTimeHour.Text = "时";
            // 
            // lblTimeMinute
            // 
            this.lblTimeMinute.AutoSize = true;
            this.lblTimeMinute.Location = new System.Drawing.Point(298, 153);
            this.lblTimeMinute.Name = "lblTimeMinute";
            this.lblTimeMinute.Size = new System.Drawing.Size(17, 12);
            this.lblTimeMinute.TabIndex = 5;
            this.lblTimeMinute.Text = "分";
            // 
            // txtTimeHour
            // 
            this.txtTimeHour.Location = new System.Drawing.Point(185, 150);
            this.txtTimeHour.Name = "txtTimeHour";
            this.txtTimeHour.Size = new System.Drawing.Size(37, 21);
            this.txtTimeHour.TabIndex = 3;
            // 
            // txtTimeMinute
            // 
            this.txtTimeMinute.Location = new System.Drawing.Point(255, 149);
            this.txtTimeMinute.Name = "txtTimeMinute";
            this.txtTimeMinute.Size = new System.Drawing.Size(37, 21);
            this.txtTimeMinute.TabIndex = 4;
            // 
            // lblOvertime
            // 
            this.lblOvertime.AutoSize = true;
            this.lblOvertime.Location = new System.Drawing.Point(237, 245);
            this.lblOvertime.Name = "lblOvertime";
            this.lblOvertime.Size = new System.Drawing.Size(65, 12);
            this.lblOvertime.TabIndex = 5;
            this.lblOvertime.Text = "超时时间：";
            this.lblOvertime.Visible = false;
            // 
            // txtOvertime
            // 
            this.txtOvertime.Location = new System.Drawing.Point(300, 241);
            this.txtOvertime.Name = "txtOvertime";
            this.txtOvertime.Size = new System.Drawing.Size(37, 21);
            this.txtOvertime.TabIndex = 6;
            this.txtOvertime.Visible = false;
            // 
            // lblFileStorePath
            // 
            this.lblFileStorePath.AutoSize = true;
            this.lblFileStorePath.Location = new System.Drawing.Point(27, 275);
            this.lblFileStorePath.Name = "lblFileStorePath";
            this.lblFileStorePath.Size = new System.Drawing.Size(89, 12);
            this.lblFileStorePath.TabIndex = 5;
            this.lblFileStorePath.Text = "文件存放路径：";
            this.lblFileStorePath.Visible = false;
            // 
            // txtFileStorePath
            // 
            this.txtFileStorePath.Location = new System.Drawing.Point(116, 271);
            this.txtFileStorePath.Name = "txtFileStorePath";
            this.txtFileStorePath.Size = new System.Drawing.Size(312, 21);
            this.txtFileStorePath.TabIndex = 7;
            this.txtFileStorePath.Visible = false;
            // 
            // numUDFtpPort
            // 
            this.numUDFtpPort.Location = new System.Drawing.Point(116, 241);
            this.numUDFtpPort.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numUDFtpPort.Name = "numUDFtpPort";
            this.numUDFtpPort.Size = new System.Drawing.Size(94, 21);
            this.numUDFtpPort.TabIndex = 5;
            this.numUDFtpPort.Visible = false;
            // 
            // lblFtpPort
            // 
            this.lblFtpPort.AutoSize = true;
            this.lblFtpPort.Location = new System.Drawing.Point(44, 245);
            this.lblFtpPort.Name = "lblFtpPort";
            this.lblFtpPort.Size = new System.Drawing.Size(71, 12);
            this.lblFtpPort.TabIndex = 3;
            this.lblFtpPort.Text = "FTP端口号：";
            this.lblFtpPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFtpPort.Visible = false;
            // 
            // groupbox1
            // 
            this.groupbox1.Controls.Add(this.numUDTcpPort);
            this.groupbox1.Controls.Add(this.lblTcpPort);
            this.groupbox1.Location = new System.Drawing.Point(6, 32);
            this.groupbox1.Name = "groupbox1";
            this.groupbox1.Size = new System.Drawing.Size(457, 81);
            this.groupbox1.TabIndex = 10;
            this.groupbox1.TabStop = false;
            this.groupbox1.Text = "端口设置";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkTime);
            this.groupBox2.Location = new System.Drawing.Point(6, 119);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(458, 83);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "定时重启";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 213);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(457, 100);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "端口设置";
            this.groupBox3.Visible = false;
            // 
            // frmOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 392);
            this.Controls.Add(this.txtTimeMinute);
            this.Controls.Add(this.txtFileStorePath);
            this.Controls.Add(this.txtOvertime);
            this.Controls.Add(this.lblFileStorePath);
            this.Controls.Add(this.txtTimeHour);
            this.Controls.Add(this.lblOvertime);
            this.Controls.Add(this.lblTimeMinute);
            this.Controls.Add(this.lblTimeHour);
            this.Controls.Add(this.lblFtpPort);
            this.Controls.Add(this.numUDFtpPort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupbox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "frmOption";
            this.Text = "frmOption";
            this.Load += new System.EventHandler(this.frmOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUDTcpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUDFtpPort)).EndInit();
            this.groupbox1.ResumeLayout(false);
            this.groupbox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

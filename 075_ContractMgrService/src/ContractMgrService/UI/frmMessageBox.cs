/*
 * Shows a simpler countdown dialog whose OK and Cancel buttons are built by the designer. Caption
 * and Message push their values straight into the window title and the content label. On Load a
 * one-second timer decrements CloseTime and updates lblTime, and at zero the form closes with
 * Cancel, which is the same result the Cancel button gives. Pressing Enter also triggers Cancel,
 * because Load makes it the AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ContractMgrService.UI
{
    public class frmMessageBox : Form
    {
        //信息标题
        private string caption;
        //信息内容
        private string message;
        //关闭时间
        private int closeTime = 10;

        public frmMessageBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 加载时 初始化 关闭时间及以后 各事件方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMessageBox_Load(object sender, EventArgs e)
        {
            MaximizeBox = false;
            MinimizeBox = false;
            // Enter presses Cancel, not OK.
            AcceptButton = btnCancel;//回车键

            timerClose = new System.Windows.Forms.Timer();
            timerClose.Interval = 1000;
            timerClose.Tick += new EventHandler(timerClose_Tick);
            // lblTime keeps its designer text until the first tick replaces it with the countdown.
            timerClose.Start();
        }
        /// <summary>
        /// 信息标题
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                this.Text = caption;
            }
        }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                lblContent.Text = message;
            }
        }
        /// <summary>
        /// 关闭时间
        /// </summary>
        public int CloseTime
        {
            get { return closeTime; }
            set
            {
                closeTime = value;
            }
        }
        /// <summary>
        /// 默认1秒，将循环该方法， 关闭时间专用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void timerClose_Tick(object sender, EventArgs e)
        {
            closeTime--;
            UpdateAutoCloselblText();//将关闭时间赋在前台
            // The form closes only when the count reaches exactly zero, so this relies on
            // CloseTime starting above zero.
            if (closeTime == 0)
            {
                // The timer is stopped and disposed before closing so that no further tick
                // decrements the count past zero.
                timerClose.Tick -= new EventHandler(timerClose_Tick);
                timerClose.Enabled = false;
                timerClose.Dispose();
                CloseForm();
            }
        }

        private void UpdateAutoCloselblText()
        {
            lblTime.Text = "本窗口将在" + closeTime + "秒后关闭.";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void CloseForm()
        {
            // A timeout reports Cancel, which cannot be told apart from a click on the Cancel
            // button.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer timerClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the content label, the time label and two 75x23 buttons side by side at y = 105
        /// on a 408x149 client area, and wires the Load handler that starts the countdown.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContent = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.Location = new System.Drawing.Point(89, 9);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(105, 22);
            this.lblContent.TabIndex = 0;
            this.lblContent.Text = "warning";
            this.lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(133, 63);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(105, 20);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "time";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(109, 105);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(225, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 149);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblContent);
            this.Name = "frmMessageBox";
            this.ShowIcon = false;
            this.Text = "提 示";
            this.Load += new System.EventHandler(this.frmMessageBox_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

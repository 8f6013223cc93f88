/*
 * Shows a dialog with a message, a caption, an optional information icon and one or two buttons
 * that are created at run time, and closes the dialog itself after a countdown. Setting Buttons
 * creates and positions the buttons, and the click handlers turn the button choice into a
 * DialogResult. On Load a one-second timer starts counting down from AutoCloseTime and refreshes
 * the red countdown label. When the count reaches zero, the same CloseForm path that the second
 * button uses sets the result. AutoCloseTime must be set before the form loads, because Load
 * copies it into closeTick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ContractMgrService.UI
{
    public class MessageBoxForm : Form
    {
        #region 定义

        /// <summary>
        /// 自动关闭的时间
        /// </summary>
        private int autoCloseTime = 10;
        /// <summary>
        /// 自动关闭的时间
        /// </summary>
        public int AutoCloseTime
        {
            get { return autoCloseTime; }
            set { autoCloseTime = value; }
        }

        /// <summary>
        /// 信息内容
        /// </summary>
        public string Message
        {
            get
            {
                return messageLabel.Text;
            }
            set
            {
                messageLabel.Text = value;
            }
        }

        /// <summary>
        /// 标题内容
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// 按钮
        /// </summary>
        private MessageBoxButtons buttons;

        /// <summary>
        /// 按钮
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get
            {
                return buttons;
            }
            set
            {
                buttons = value;
                // Only OK, YesNo and OKCancel create buttons; any other value stores the setting
                // and adds no button.
                if (buttons == MessageBoxButtons.OK)
                {
                    CreateOKButton();
                    okButton.Text = "确定";
                    // The button is created before it is arranged because the arranging step reads
                    // its Width.
                    ArrangeOKButton();
                }
                else if (buttons == MessageBoxButtons.YesNo)
                {
                    CreateOKButton();
                    CreateCancelButton();
                    okButton.Text = "是";
                    cancelButton.Text = "否";
                    ArrangeOKAndCancelButton();
                }
                else if (buttons == MessageBoxButtons.OKCancel)
                {
                    CreateOKButton();
                    CreateCancelButton();
                    okButton.Text = "确定";
                    cancelButton.Text = "取消";
                    ArrangeOKAndCancelButton();
                }
            }
        }

        /// <summary>
        /// 图标
        /// </summary>
        private MessageBoxIcon messageIcon;

        /// <summary>
        /// 图标
        /// </summary>
        public MessageBoxIcon MessageIcon
        {
            get
            {
                return messageIcon;
            }
            set
            {
                messageIcon = value;
                // Only None and Information change the picture box; any other icon value leaves it
                // visible with no image, since the designer assigns none.
                if (messageIcon == MessageBoxIcon.None)
                {
                    iconPictureBox.Visible = false;
                }
                else if (messageIcon == MessageBoxIcon.Information)
                {
                    // The picture box uses AutoSize, so it resizes to fit the system icon bitmap.
                    iconPictureBox.Image = SystemIcons.Information.ToBitmap();
                }
            }
        }

        #endregion

        public MessageBoxForm()
        {
            InitializeComponent();
        }


        #region CreateControl

        private void CreateOKButton()
        {
            okButton = new Button();
            okButton.Width = 80;
            okButton.Height = 25;
            // The panel is 160 px high, so Top = 160 - 25 - 10 = 125, which places the button 10
            // px above the panel bottom; Left is set later by the arranging method.
            okButton.Top = backgroundPanel.Height - okButton.Height - 10;
            backgroundPanel.Controls.Add(okButton);
            okButton.Click += new System.EventHandler(okButton_Click);
        }

        private void CreateCancelButton()
        {
            cancelButton = new Button();
            cancelButton.Width = 80;
            cancelButton.Height = 25;
            cancelButton.Top = backgroundPanel.Height - cancelButton.Height - 10;
            backgroundPanel.Controls.Add(cancelButton);
            cancelButton.Click += new EventHandler(cancelButton_Click);
        }

        /// <summary>
        /// 位置居中
        /// </summary>
        private void ArrangeOKButton()
        {
            // The button is centered against the form's outer Width rather than the panel width.
            okButton.Left = (this.Width - okButton.Width) / 2;
        }

        /// <summary>
        /// 位置
        /// </summary>
        private void ArrangeOKAndCancelButton()
        {
            // Two 80 px buttons with a 5 px gap take 165 px, so the pair starts at (Width - 165) /
            // 2 and the cancel button begins 85 px to the right of the OK button.
            okButton.Left = (this.Width - okButton.Width - cancelButton.Width - 5) / 2;
            cancelButton.Left = okButton.Left + okButton.Width + 5;

        }

        #endregion

        #region event Handler

        /// <summary>
        /// The first button maps to OK for OK, Yes for YesNo, and OK for OKCancel.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (buttons == MessageBoxButtons.OK)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else if (buttons == MessageBoxButtons.YesNo)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            else if (buttons == MessageBoxButtons.OKCancel)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            // The cancel button and the timeout both go through CloseForm, so an expired countdown
            // gives the same result as clicking the second button.
            CloseForm();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseForm()
        {
            // With a single OK button, closing still reports OK, so a timeout looks the same as
            // clicking OK.
            if (buttons == MessageBoxButtons.OK)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else if (buttons == MessageBoxButtons.YesNo)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
            }
            else if (buttons == MessageBoxButtons.OKCancel)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        #endregion

        private void MessageBoxForm_Load(object sender, EventArgs e)
        {
            // The label shows the full count before the first tick fires.
            closeTick = autoCloseTime;
            UpdateAutoCloseTimeLabelText();
            timer = new Timer();
            // The count drops by one each second; with AutoCloseTime 10 the label shows 10, then
            // 9, and so on, and the form closes on the tenth tick.
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        private void UpdateAutoCloseTimeLabelText()
        {
            autoCloseTimeLabel.Text = "此窗口将在" + closeTick.ToString() + "秒后自动关闭。";
        }

        /// <summary>
        /// Remaining seconds, decremented by each tick and reset only in Load.
        /// </summary>
        private int closeTick;   
        private void timer_Tick(object sender, EventArgs e)
        {
            closeTick--;
            UpdateAutoCloseTimeLabelText();
            // The form closes only when the count reaches exactly zero, so this relies on
            // AutoCloseTime starting above zero.
            if (closeTick == 0)
            {
                // The timer is unhooked and stopped before CloseForm so that no further tick can
                // run while the form closes.
                timer.Tick -= new EventHandler(timer_Tick);
                timer.Enabled = false;
                timer.Dispose();
                CloseForm();
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel backgroundPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Label autoCloseTimeLabel;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the 372x160 backgroundPanel holds panel2 (icon on the left,
        /// message filling the rest, docked to the top at 74 px high) and the countdown label at y
        /// = 82. The run-time buttons are later added to the same panel below these controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.autoCloseTimeLabel = new System.Windows.Forms.Label();
            this.backgroundPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.MintCream;
            this.backgroundPanel.Controls.Add(this.panel2);
            this.backgroundPanel.Controls.Add(this.autoCloseTimeLabel);
            this.backgroundPanel.Location = new System.Drawing.Point(2, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(372, 160);
            this.backgroundPanel.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.messageLabel);
            this.panel2.Controls.Add(this.iconPictureBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 10, 0, 10);
            this.panel2.Size = new System.Drawing.Size(372, 74);
            this.panel2.TabIndex = 5;
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(45, 10);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.messageLabel.Size = new System.Drawing.Size(327, 54);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "label1";
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.iconPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPictureBox.Location = new System.Drawing.Point(10, 10);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(35, 54);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconPictureBox.TabIndex = 0;
            this.iconPictureBox.TabStop = false;
            // 
            // autoCloseTimeLabel
            // 
            this.autoCloseTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.autoCloseTimeLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autoCloseTimeLabel.ForeColor = System.Drawing.Color.Red;
            this.autoCloseTimeLabel.Location = new System.Drawing.Point(3, 82);
            this.autoCloseTimeLabel.Name = "autoCloseTimeLabel";
            this.autoCloseTimeLabel.Size = new System.Drawing.Size(367, 27);
            this.autoCloseTimeLabel.TabIndex = 4;
            this.autoCloseTimeLabel.Text = "label1";
            this.autoCloseTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(373, 160);
            this.Controls.Add(this.backgroundPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageBoxForm";
            this.Load += new System.EventHandler(this.MessageBoxForm_Load);
            this.backgroundPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A small Windows Forms window with one button that starts software registration by calling
 * EMAuthorizationHelper.SoftReg; the layout is built in InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace ContractMgrService.UI
{
    public class frmReg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnReg;

        public frmReg()
        {
            
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnReg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(12, 39);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(85, 26);
            this.btnReg.TabIndex = 0;
            this.btnReg.Text = "软件注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // frmReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 364);
            this.Controls.Add(this.btnReg);
            this.Name = "frmReg";
            this.Text = "frmReg";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// All of the registration work is handed to SoftReg; the form itself keeps no state about
        /// the result.
        /// </summary>
        private void btnReg_Click(object sender, EventArgs e)
        {
            MinoLix.AllaRel.EMAuthorizationHelper.SoftReg();
        }
    }
}

/*
 * About box shown from the designer. InitializeComponent lays out placeholder texts. The Load
 * handler replaces the title and caption with the assembly version and blanks the registration
 * line. Each link label opens a web page in the default browser when clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace BRIRENEX.WebPlanner.Design
{
	internal class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.LinkLabel lnkFreeUpdate;
		private System.Windows.Forms.LinkLabel lnkHomepage;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.LinkLabel labelRegistration;
	
		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.labelTitle = new System.Windows.Forms.Label();
			this.lnkHomepage = new System.Windows.Forms.LinkLabel();
			this.lnkFreeUpdate = new System.Windows.Forms.LinkLabel();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelRegistration = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.Color.Gainsboro;
			this.labelTitle.Location = new System.Drawing.Point(184, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(221, 16);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "BRIRENEX Software <product name>";
			// 
			// lnkHomepage
			// 
			this.lnkHomepage.BackColor = System.Drawing.Color.Transparent;
			this.lnkHomepage.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lnkHomepage.ForeColor = System.Drawing.Color.White;
			this.lnkHomepage.LinkArea = new System.Windows.Forms.LinkArea(40, 31);
			this.lnkHomepage.LinkColor = System.Drawing.Color.Silver;
			this.lnkHomepage.Location = new System.Drawing.Point(184, 42);
			this.lnkHomepage.Name = "lnkHomepage";
			this.lnkHomepage.Size = new System.Drawing.Size(234, 35);
			this.lnkHomepage.TabIndex = 4;
			this.lnkHomepage.TabStop = true;
			this.lnkHomepage.Text = "Visit BRIRENEX Software on the Internet: http://www.vendorsite.example";
			this.lnkHomepage.VisitedLinkColor = System.Drawing.Color.Silver;
			this.lnkHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHomepage_LinkClicked);
			// 
			// lnkFreeUpdate
			// 
			this.lnkFreeUpdate.BackColor = System.Drawing.Color.Transparent;
			this.lnkFreeUpdate.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lnkFreeUpdate.ForeColor = System.Drawing.Color.White;
			this.lnkFreeUpdate.LinkArea = new System.Windows.Forms.LinkArea(67, 26);
			this.lnkFreeUpdate.LinkColor = System.Drawing.Color.Silver;
			this.lnkFreeUpdate.Location = new System.Drawing.Point(184, 77);
			this.lnkFreeUpdate.Name = "lnkFreeUpdate";
			this.lnkFreeUpdate.Size = new System.Drawing.Size(307, 44);
			this.lnkFreeUpdate.TabIndex = 6;
			this.lnkFreeUpdate.TabStop = true;
			this.lnkFreeUpdate.Text = "Registered Users, stay up to date with updates for this product by logging in to Y" +
				"our Account on the BRIRENEX Software Website.";
			this.lnkFreeUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFreeUpdate_LinkClicked);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonOk.Location = new System.Drawing.Point(448, 344);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(53, 24);
			this.buttonOk.TabIndex = 9;
			this.buttonOk.Text = "Close";
			// 
			// labelCopyright
			// 
			this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
			this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCopyright.Location = new System.Drawing.Point(45, 330);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(204, 15);
			this.labelCopyright.TabIndex = 12;
			this.labelCopyright.Text = "Copyright ©2003-2009, BRIRENEX Software";
			// 
			// labelRegistration
			// 
			this.labelRegistration.ActiveLinkColor = System.Drawing.Color.Yellow;
			this.labelRegistration.BackColor = System.Drawing.Color.Transparent;
			this.labelRegistration.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelRegistration.ForeColor = System.Drawing.Color.Yellow;
			this.labelRegistration.LinkColor = System.Drawing.Color.Yellow;
			this.labelRegistration.Location = new System.Drawing.Point(184, 122);
			this.labelRegistration.Name = "labelRegistration";
			this.labelRegistration.Size = new System.Drawing.Size(295, 78);
			this.labelRegistration.TabIndex = 15;
			this.labelRegistration.TabStop = true;
			this.labelRegistration.Text = "Registered to <name>, <serial number>";
			this.labelRegistration.VisitedLinkColor = System.Drawing.Color.Yellow;
			this.labelRegistration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelRegistration_LinkClicked);
			// 
			// frmAbout
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(514, 382);
			this.ControlBox = false;
			this.Controls.Add(this.labelRegistration);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.lnkFreeUpdate);
			this.Controls.Add(this.lnkHomepage);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Runs after InitializeComponent, so these texts override the placeholder values set
		/// there.
		/// </summary>
		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			labelTitle.Text = string.Format("BRIRENEX Software {0}\nVersion {1}", "WebPlanner", this.GetType().Assembly.GetName().Version);
			this.Text = "About WebPlanner";
			labelRegistration.Text = "";
		}

		/// <summary>
		/// Process.Start with a web address hands it to the shell, which opens it in the default
		/// browser.
		/// </summary>
		private void lnkFreeUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.vendorsite.example/site/webplanner.asp");
		}

		private void lnkHomepage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.vendorsite.example/");		
		}

		private void labelRegistration_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("http://www.vendorsite.example/site/webplanner.asp");
		}
	}
}

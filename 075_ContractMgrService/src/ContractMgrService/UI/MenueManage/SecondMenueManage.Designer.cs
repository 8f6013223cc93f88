namespace ContractMgrService.UI.MenueManage
{
    partial class SecondMenueManage
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Btn_Treeview1_Show = new System.Windows.Forms.Button();
            this.Btn_SdMuAdd = new System.Windows.Forms.Button();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_fresh = new System.Windows.Forms.Button();
            this.Btn_Del = new System.Windows.Forms.Button();
            this.Btn_Edit = new System.Windows.Forms.Button();
            this.Btn_SonMenue = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SecondMnueGridView = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SecondMnueGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(12, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 556);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.Btn_Treeview1_Show);
            this.panel3.Controls.Add(this.Btn_SdMuAdd);
            this.panel3.Controls.Add(this.Btn_Close);
            this.panel3.Controls.Add(this.Btn_fresh);
            this.panel3.Controls.Add(this.Btn_Del);
            this.panel3.Controls.Add(this.Btn_Edit);
            this.panel3.Controls.Add(this.Btn_SonMenue);
            this.panel3.Location = new System.Drawing.Point(23, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(724, 30);
            this.panel3.TabIndex = 1;
            // 
            // Btn_Treeview1_Show
            // 
            this.Btn_Treeview1_Show.Location = new System.Drawing.Point(267, 2);
            this.Btn_Treeview1_Show.Name = "Btn_Treeview1_Show";
            this.Btn_Treeview1_Show.Size = new System.Drawing.Size(75, 23);
            this.Btn_Treeview1_Show.TabIndex = 8;
            this.Btn_Treeview1_Show.Text = "菜单树查看";
            this.Btn_Treeview1_Show.UseVisualStyleBackColor = true;
            this.Btn_Treeview1_Show.Click += new System.EventHandler(this.Btn_Treeview1_Show_Click);
            // 
            // Btn_SdMuAdd
            // 
            this.Btn_SdMuAdd.Location = new System.Drawing.Point(3, 2);
            this.Btn_SdMuAdd.Name = "Btn_SdMuAdd";
            this.Btn_SdMuAdd.Size = new System.Drawing.Size(60, 23);
            this.Btn_SdMuAdd.TabIndex = 7;
            this.Btn_SdMuAdd.Text = "添加";
            this.Btn_SdMuAdd.UseVisualStyleBackColor = true;
            this.Btn_SdMuAdd.Click += new System.EventHandler(this.Btn_SdMuAdd_Click);
            // 
            // Btn_Close
            // 
            this.Btn_Close.Location = new System.Drawing.Point(444, 2);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(60, 23);
            this.Btn_Close.TabIndex = 4;
            this.Btn_Close.Text = "关闭";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Btn_fresh
            // 
            this.Btn_fresh.Location = new System.Drawing.Point(201, 2);
            this.Btn_fresh.Name = "Btn_fresh";
            this.Btn_fresh.Size = new System.Drawing.Size(60, 23);
            this.Btn_fresh.TabIndex = 6;
            this.Btn_fresh.Text = "刷新";
            this.Btn_fresh.UseVisualStyleBackColor = true;
            this.Btn_fresh.Click += new System.EventHandler(this.Btn_fresh_Click);
            // 
            // Btn_Del
            // 
            this.Btn_Del.Location = new System.Drawing.Point(135, 2);
            this.Btn_Del.Name = "Btn_Del";
            this.Btn_Del.Size = new System.Drawing.Size(60, 23);
            this.Btn_Del.TabIndex = 3;
            this.Btn_Del.Text = "删除";
            this.Btn_Del.UseVisualStyleBackColor = true;
            this.Btn_Del.Click += new System.EventHandler(this.Btn_Del_Click);
            // 
            // Btn_Edit
            // 
            this.Btn_Edit.Location = new System.Drawing.Point(69, 2);
            this.Btn_Edit.Name = "Btn_Edit";
            this.Btn_Edit.Size = new System.Drawing.Size(60, 23);
            this.Btn_Edit.TabIndex = 2;
            this.Btn_Edit.Text = "修改";
            this.Btn_Edit.UseVisualStyleBackColor = true;
            this.Btn_Edit.Click += new System.EventHandler(this.Btn_Edit_Click);
            // 
            // Btn_SonMenue
            // 
            this.Btn_SonMenue.Location = new System.Drawing.Point(348, 2);
            this.Btn_SonMenue.Name = "Btn_SonMenue";
            this.Btn_SonMenue.Size = new System.Drawing.Size(90, 23);
            this.Btn_SonMenue.TabIndex = 0;
            this.Btn_SonMenue.Text = "三级菜单管理";
            this.Btn_SonMenue.UseVisualStyleBackColor = true;
            this.Btn_SonMenue.Click += new System.EventHandler(this.Btn_SonMenue_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SecondMnueGridView);
            this.panel2.Location = new System.Drawing.Point(16, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(736, 505);
            this.panel2.TabIndex = 0;
            // 
            // SecondMnueGridView
            // 
            this.SecondMnueGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SecondMnueGridView.Location = new System.Drawing.Point(7, 0);
            this.SecondMnueGridView.MultiSelect = false;
            this.SecondMnueGridView.Name = "SecondMnueGridView";
            this.SecondMnueGridView.ReadOnly = true;
            this.SecondMnueGridView.RowTemplate.Height = 23;
            this.SecondMnueGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SecondMnueGridView.Size = new System.Drawing.Size(724, 502);
            this.SecondMnueGridView.TabIndex = 0;
            this.SecondMnueGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.SecondMnueGridView_RowEnter);
            this.SecondMnueGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SecondMnueGridView_CellContentClick);
            // 
            // SecondMenueManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.panel1);
            this.Name = "SecondMenueManage";
            this.Text = "二级菜单管理";
            this.Load += new System.EventHandler(this.SecondMenueManage_Load);
            this.SizeChanged += new System.EventHandler(this.SecondMenueManage_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SecondMnueGridView)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_Del;
        private System.Windows.Forms.Button Btn_Edit;
        private System.Windows.Forms.Button Btn_SonMenue;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView SecondMnueGridView;
        private System.Windows.Forms.Button Btn_fresh;
        private System.Windows.Forms.Button Btn_SdMuAdd;
        private System.Windows.Forms.Button Btn_Treeview1_Show;
    }
}

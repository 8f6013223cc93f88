namespace ContractMgrService.UI.MenueManage
{
    partial class FirstMenueManage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.TreeView1_Show = new System.Windows.Forms.Button();
            this.Btn_Close = new System.Windows.Forms.Button();
            this.Btn_Del = new System.Windows.Forms.Button();
            this.Btn_Edit = new System.Windows.Forms.Button();
            this.Btn_Add = new System.Windows.Forms.Button();
            this.Btn_SonMenue = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.FirstMnueGridView = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirstMnueGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(670, 421);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.TreeView1_Show);
            this.panel3.Controls.Add(this.Btn_Close);
            this.panel3.Controls.Add(this.Btn_Del);
            this.panel3.Controls.Add(this.Btn_Edit);
            this.panel3.Controls.Add(this.Btn_Add);
            this.panel3.Controls.Add(this.Btn_SonMenue);
            this.panel3.Location = new System.Drawing.Point(19, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(638, 30);
            this.panel3.TabIndex = 1;
            // 
            // TreeView1_Show
            // 
            this.TreeView1_Show.Location = new System.Drawing.Point(201, 2);
            this.TreeView1_Show.Name = "TreeView1_Show";
            this.TreeView1_Show.Size = new System.Drawing.Size(70, 23);
            this.TreeView1_Show.TabIndex = 6;
            this.TreeView1_Show.Text = "查看菜单树";
            this.TreeView1_Show.UseVisualStyleBackColor = true;
            this.TreeView1_Show.Click += new System.EventHandler(this.TreeView1_Show_Click);
            // 
            // Btn_Close
            // 
            this.Btn_Close.Location = new System.Drawing.Point(373, 2);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.Size = new System.Drawing.Size(60, 23);
            this.Btn_Close.TabIndex = 4;
            this.Btn_Close.Text = "关闭";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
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
            // Btn_Add
            // 
            this.Btn_Add.Location = new System.Drawing.Point(3, 2);
            this.Btn_Add.Name = "Btn_Add";
            this.Btn_Add.Size = new System.Drawing.Size(60, 23);
            this.Btn_Add.TabIndex = 1;
            this.Btn_Add.Text = "增加";
            this.Btn_Add.UseVisualStyleBackColor = true;
            this.Btn_Add.Click += new System.EventHandler(this.Btn_Add_Click);
            // 
            // Btn_SonMenue
            // 
            this.Btn_SonMenue.Location = new System.Drawing.Point(277, 2);
            this.Btn_SonMenue.Name = "Btn_SonMenue";
            this.Btn_SonMenue.Size = new System.Drawing.Size(90, 23);
            this.Btn_SonMenue.TabIndex = 0;
            this.Btn_SonMenue.Text = "二级菜单管理";
            this.Btn_SonMenue.UseVisualStyleBackColor = true;
            this.Btn_SonMenue.Click += new System.EventHandler(this.Btn_SonMenue_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.FirstMnueGridView);
            this.panel2.Location = new System.Drawing.Point(12, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(655, 375);
            this.panel2.TabIndex = 0;
            // 
            // FirstMnueGridView
            // 
            this.FirstMnueGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FirstMnueGridView.Location = new System.Drawing.Point(7, 2);
            this.FirstMnueGridView.MultiSelect = false;
            this.FirstMnueGridView.Name = "FirstMnueGridView";
            this.FirstMnueGridView.ReadOnly = true;
            this.FirstMnueGridView.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FirstMnueGridView.RowTemplate.Height = 23;
            this.FirstMnueGridView.RowTemplate.ReadOnly = true;
            this.FirstMnueGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FirstMnueGridView.Size = new System.Drawing.Size(638, 371);
            this.FirstMnueGridView.TabIndex = 0;
            this.FirstMnueGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.FirstMnueGridView_RowEnter);
            this.FirstMnueGridView.SelectionChanged += new System.EventHandler(this.FirstMnueGridView_SelectionChanged);
            this.FirstMnueGridView.Click += new System.EventHandler(this.FirstMnueGridView_Click);
            this.FirstMnueGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FirstMnueGridView_CellContentClick);
            // 
            // FirstMenueManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 445);
            this.Controls.Add(this.panel1);
            this.Name = "FirstMenueManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "一级菜单管理";
            this.Load += new System.EventHandler(this.FirstMenueManage_Load);
            this.SizeChanged += new System.EventHandler(this.FirstMenueManage_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FirstMnueGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button Btn_Edit;
        private System.Windows.Forms.Button Btn_Add;
        private System.Windows.Forms.Button Btn_SonMenue;
        private System.Windows.Forms.DataGridView FirstMnueGridView;
        private System.Windows.Forms.Button Btn_Close;
        private System.Windows.Forms.Button Btn_Del;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button TreeView1_Show;
    }
}

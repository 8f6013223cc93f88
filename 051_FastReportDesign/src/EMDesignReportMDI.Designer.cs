namespace FastReportDesign
{
    partial class EMDesignReportMDI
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMDesignReportMDI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbDesign = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_fixWorkFlow = new System.Windows.Forms.Button();
            this.btn_freeWorkFlow = new System.Windows.Forms.Button();
            this.btn_Bill = new System.Windows.Forms.Button();
            this.btn_Grid = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.funTree = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.FunGrid = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesign)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FunGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbDesign);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(721, 40);
            this.panel1.TabIndex = 0;
            // 
            // pbDesign
            // 
            this.pbDesign.Location = new System.Drawing.Point(15, 0);
            this.pbDesign.Name = "pbDesign";
            this.pbDesign.Size = new System.Drawing.Size(40, 40);
            this.pbDesign.TabIndex = 3;
            this.pbDesign.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(95, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "报表设计中心";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_fixWorkFlow);
            this.panel2.Controls.Add(this.btn_freeWorkFlow);
            this.panel2.Controls.Add(this.btn_Bill);
            this.panel2.Controls.Add(this.btn_Grid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(223, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(498, 40);
            this.panel2.TabIndex = 2;
            // 
            // btn_fixWorkFlow
            // 
            this.btn_fixWorkFlow.Enabled = false;
            this.btn_fixWorkFlow.Location = new System.Drawing.Point(305, 2);
            this.btn_fixWorkFlow.Name = "btn_fixWorkFlow";
            this.btn_fixWorkFlow.Size = new System.Drawing.Size(85, 37);
            this.btn_fixWorkFlow.TabIndex = 5;
            this.btn_fixWorkFlow.Text = "固定流报表";
            this.btn_fixWorkFlow.UseVisualStyleBackColor = true;
            this.btn_fixWorkFlow.Click += new System.EventHandler(this.btn_fixWorkFlow_Click);
            // 
            // btn_freeWorkFlow
            // 
            this.btn_freeWorkFlow.Enabled = false;
            this.btn_freeWorkFlow.Location = new System.Drawing.Point(231, 2);
            this.btn_freeWorkFlow.Name = "btn_freeWorkFlow";
            this.btn_freeWorkFlow.Size = new System.Drawing.Size(75, 37);
            this.btn_freeWorkFlow.TabIndex = 8;
            this.btn_freeWorkFlow.Text = "自由流报表";
            this.btn_freeWorkFlow.UseVisualStyleBackColor = true;
            this.btn_freeWorkFlow.Click += new System.EventHandler(this.btn_freeWorkFlow_Click);
            // 
            // btn_Bill
            // 
            this.btn_Bill.Enabled = false;
            this.btn_Bill.Location = new System.Drawing.Point(157, 2);
            this.btn_Bill.Name = "btn_Bill";
            this.btn_Bill.Size = new System.Drawing.Size(75, 37);
            this.btn_Bill.TabIndex = 8;
            this.btn_Bill.Text = "单据报表";
            this.btn_Bill.UseVisualStyleBackColor = true;
            this.btn_Bill.Click += new System.EventHandler(this.btn_Bill_Click);
            // 
            // btn_Grid
            // 
            this.btn_Grid.Enabled = false;
            this.btn_Grid.Location = new System.Drawing.Point(67, 2);
            this.btn_Grid.Name = "btn_Grid";
            this.btn_Grid.Size = new System.Drawing.Size(91, 37);
            this.btn_Grid.TabIndex = 7;
            this.btn_Grid.Text = "网格页面报表";
            this.btn_Grid.UseVisualStyleBackColor = true;
            this.btn_Grid.Click += new System.EventHandler(this.btn_Grid_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 40);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(721, 426);
            this.splitContainer1.SplitterDistance = 137;
            this.splitContainer1.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.funTree);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 426);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "功能列表";
            // 
            // funTree
            // 
            this.funTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.funTree.Location = new System.Drawing.Point(3, 17);
            this.funTree.Name = "funTree";
            this.funTree.Size = new System.Drawing.Size(131, 406);
            this.funTree.TabIndex = 1;
            this.funTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.funTree_AfterSelect);
            this.funTree.Click += new System.EventHandler(this.funTree_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.FunGrid);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(580, 426);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据列表";
            // 
            // FunGrid
            // 
            this.FunGrid.AllowUserToAddRows = false;
            this.FunGrid.AllowUserToDeleteRows = false;
            this.FunGrid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.FunGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.FunGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FunGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FunGrid.Location = new System.Drawing.Point(3, 17);
            this.FunGrid.Name = "FunGrid";
            this.FunGrid.ReadOnly = true;
            this.FunGrid.RowHeadersWidth = 20;
            this.FunGrid.RowTemplate.Height = 23;
            this.FunGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FunGrid.Size = new System.Drawing.Size(574, 406);
            this.FunGrid.TabIndex = 0;
            // 
            // EMDesignReportMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 466);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EMDesignReportMDI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表设计工具";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EMDesignReport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDesign)).EndInit();
            this.panel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FunGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_fixWorkFlow;
        private System.Windows.Forms.Button btn_freeWorkFlow;
        private System.Windows.Forms.Button btn_Bill;
        private System.Windows.Forms.Button btn_Grid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView funTree;
        private System.Windows.Forms.DataGridView FunGrid;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pbDesign;
    }
}

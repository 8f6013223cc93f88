namespace ContractMgrService.UI
{
    partial class frmTask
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

        private void InitializeComponent()
        {
            this.btnDesignReport = new System.Windows.Forms.Button();
            this.btnManagerPrefix = new System.Windows.Forms.Button();
            this.btnRetransferCache = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_menuManage = new System.Windows.Forms.Button();
            this.btn_Unline = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDesignReport
            // 
            this.btnDesignReport.Location = new System.Drawing.Point(268, 34);
            this.btnDesignReport.Name = "btnDesignReport";
            this.btnDesignReport.Size = new System.Drawing.Size(75, 23);
            this.btnDesignReport.TabIndex = 1;
            this.btnDesignReport.Text = "设计报表";
            this.btnDesignReport.UseVisualStyleBackColor = true;
            this.btnDesignReport.Visible = false;
            this.btnDesignReport.Click += new System.EventHandler(this.btnDesignReport_Click);
            // 
            // btnManagerPrefix
            // 
            this.btnManagerPrefix.Location = new System.Drawing.Point(32, 34);
            this.btnManagerPrefix.Name = "btnManagerPrefix";
            this.btnManagerPrefix.Size = new System.Drawing.Size(75, 23);
            this.btnManagerPrefix.TabIndex = 2;
            this.btnManagerPrefix.Text = "编号规则";
            this.btnManagerPrefix.UseVisualStyleBackColor = true;
            this.btnManagerPrefix.Click += new System.EventHandler(this.btnManagerPrefix_Click);
            // 
            // btnRetransferCache
            // 
            this.btnRetransferCache.Location = new System.Drawing.Point(32, 35);
            this.btnRetransferCache.Name = "btnRetransferCache";
            this.btnRetransferCache.Size = new System.Drawing.Size(93, 23);
            this.btnRetransferCache.TabIndex = 3;
            this.btnRetransferCache.Text = "重新加载缓存";
            this.btnRetransferCache.UseVisualStyleBackColor = true;
            this.btnRetransferCache.Click += new System.EventHandler(this.btnRetransferCache_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnManagerPrefix);
            this.groupBox1.Controls.Add(this.btnDesignReport);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 82);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设计";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_menuManage);
            this.groupBox2.Controls.Add(this.btnRetransferCache);
            this.groupBox2.Location = new System.Drawing.Point(10, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 87);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管理";
            // 
            // btn_menuManage
            // 
            this.btn_menuManage.Location = new System.Drawing.Point(268, 35);
            this.btn_menuManage.Name = "btn_menuManage";
            this.btn_menuManage.Size = new System.Drawing.Size(75, 23);
            this.btn_menuManage.TabIndex = 3;
            this.btn_menuManage.Text = "菜单管理";
            this.btn_menuManage.UseVisualStyleBackColor = true;
            this.btn_menuManage.Click += new System.EventHandler(this.btn_menuManage_Click);
            // 
            // btn_Unline
            // 
            this.btn_Unline.Location = new System.Drawing.Point(32, 39);
            this.btn_Unline.Name = "btn_Unline";
            this.btn_Unline.Size = new System.Drawing.Size(95, 23);
            this.btn_Unline.TabIndex = 3;
            this.btn_Unline.Text = "自动下线配置";
            this.btn_Unline.UseVisualStyleBackColor = true;
            this.btn_Unline.Click += new System.EventHandler(this.btn_Unline_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btn_Unline);
            this.groupBox3.Location = new System.Drawing.Point(10, 193);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 87);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "配置";
            // 
            // frmTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 321);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "frmTask";
            this.Text = "frmTask";
            this.Load += new System.EventHandler(this.frmTask_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDesignReport;
        private System.Windows.Forms.Button btnManagerPrefix;
        private System.Windows.Forms.Button btnRetransferCache;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_menuManage;
        private System.Windows.Forms.Button btn_Unline;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}

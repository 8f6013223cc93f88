/*
 * Shows a dialog that lists the report templates stored for one function and report type, and lets
 * the user add, rename, delete, audit and un-audit them before opening one in the report designer.
 * On load the grid is bound to a table fetched with FunId and ReportType. Each change of the
 * grid's current cell copies that row's id, name and page mode into templateId and the edit
 * controls, and every later action reads them. Add and Edit only switch the form into an editing
 * state; the confirm button writes the change, then reloads, reselects and opens the designer.
 * Callers must set FunId, ReportType and the related properties before the form is shown, because
 * Load and the data-set builder read them.
 */
namespace FastReportDesign {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using MinoLix.EMFastReportDataLib.BLL;
    using MinoLix.Util.DS;
    using FastReportDesign.DAL.ReportSave;

    public class SelReportTemplate : Form
    {
        #region 窗体控件

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_reportTemplate;
        private System.Windows.Forms.ComboBox cbo_ch;
        private System.Windows.Forms.CheckBox chk_common;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvReporttemplate;
        private System.Windows.Forms.Button btnOpenDesignReport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Edit;
        private System.Windows.Forms.Button btn_Del;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_checked;
        private System.Windows.Forms.Button btn_UnChecked;
        private System.Windows.Forms.Button btn_post;
        private System.Windows.Forms.DataGridViewTextBoxColumn 序号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 报表模板;
        private System.Windows.Forms.DataGridViewTextBoxColumn 编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 模板名称;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 审核标志;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 属于常用报表;
        private System.Windows.Forms.DataGridViewTextBoxColumn 出现场合;
        private System.Windows.Forms.Button btn_TempPostChoose;
        private System.Windows.Forms.Button btn_ChooseStep;
        private System.Windows.Forms.Button btnAddSourceDT;

        /// <summary>
        /// Shared data-access object for listing, adding, updating, deleting and auditing
        /// templates. ReportDataSet creates its own separate instance to read template
        /// configuration.
        /// </summary>
        private ReportTemplateOperatorData reportdata;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the child controls are
            // released by the base Form disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout. The grid's columns bind by DataPropertyName to the
        /// template table's columns, with 编号 and 报表模板 hidden, and CurrentCellChanged is wired so
        /// that row selection drives the form state. 确认 starts disabled, and the 报表岗位 and 涉及步骤
        /// buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelReportTemplate));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_reportTemplate = new System.Windows.Forms.TextBox();
            this.cbo_ch = new System.Windows.Forms.ComboBox();
            this.chk_common = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvReporttemplate = new System.Windows.Forms.DataGridView();
            this.序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.报表模板 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.模板名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.审核标志 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.属于常用报表 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.出现场合 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOpenDesignReport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.btn_Del = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_checked = new System.Windows.Forms.Button();
            this.btn_UnChecked = new System.Windows.Forms.Button();
            this.btn_post = new System.Windows.Forms.Button();
            this.btn_TempPostChoose = new System.Windows.Forms.Button();
            this.btn_ChooseStep = new System.Windows.Forms.Button();
            this.btnAddSourceDT = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReporttemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "模板名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "出现场合";
            // 
            // txt_reportTemplate
            // 
            this.txt_reportTemplate.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txt_reportTemplate.Location = new System.Drawing.Point(72, 10);
            this.txt_reportTemplate.Name = "txt_reportTemplate";
            this.txt_reportTemplate.ReadOnly = true;
            this.txt_reportTemplate.Size = new System.Drawing.Size(384, 21);
            this.txt_reportTemplate.TabIndex = 1;
            // 
            // cbo_ch
            // 
            this.cbo_ch.FormattingEnabled = true;
            this.cbo_ch.Items.AddRange(new object[] {
            "网格页面",
            "单据页面"});
            this.cbo_ch.Location = new System.Drawing.Point(72, 44);
            this.cbo_ch.Name = "cbo_ch";
            this.cbo_ch.Size = new System.Drawing.Size(140, 20);
            this.cbo_ch.TabIndex = 2;
            // 
            // chk_common
            // 
            this.chk_common.AutoSize = true;
            this.chk_common.Location = new System.Drawing.Point(229, 46);
            this.chk_common.Name = "chk_common";
            this.chk_common.Size = new System.Drawing.Size(48, 16);
            this.chk_common.TabIndex = 3;
            this.chk_common.Text = "常用";
            this.chk_common.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvReporttemplate);
            this.groupBox1.Location = new System.Drawing.Point(12, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(447, 325);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "报表模板列表";
            // 
            // dgvReporttemplate
            // 
            this.dgvReporttemplate.AllowUserToAddRows = false;
            this.dgvReporttemplate.AllowUserToDeleteRows = false;
            this.dgvReporttemplate.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvReporttemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReporttemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.序号,
            this.报表模板,
            this.编号,
            this.模板名称,
            this.审核标志,
            this.属于常用报表,
            this.出现场合});
            this.dgvReporttemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReporttemplate.Location = new System.Drawing.Point(3, 17);
            this.dgvReporttemplate.MultiSelect = false;
            this.dgvReporttemplate.Name = "dgvReporttemplate";
            this.dgvReporttemplate.ReadOnly = true;
            this.dgvReporttemplate.RowHeadersWidth = 20;
            this.dgvReporttemplate.RowTemplate.Height = 23;
            this.dgvReporttemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReporttemplate.Size = new System.Drawing.Size(441, 305);
            this.dgvReporttemplate.TabIndex = 0;
            this.dgvReporttemplate.CurrentCellChanged += new System.EventHandler(this.dgvReporttemplate_CurrentCellChanged);
            // 
            // 序号
            // 
            this.序号.DataPropertyName = "序号";
            this.序号.Frozen = true;
            this.序号.HeaderText = "序号";
            this.序号.Name = "序号";
            this.序号.ReadOnly = true;
            this.序号.Width = 40;
            // 
            // 报表模板
            // 
            this.报表模板.DataPropertyName = "报表模板";
            this.报表模板.HeaderText = "报表模板";
            this.报表模板.Name = "报表模板";
            this.报表模板.ReadOnly = true;
            this.报表模板.Visible = false;
            // 
            // 编号
            // 
            this.编号.DataPropertyName = "编号";
            this.编号.HeaderText = "编号";
            this.编号.Name = "编号";
            this.编号.ReadOnly = true;
            this.编号.Visible = false;
            // 
            // 模板名称
            // 
            this.模板名称.DataPropertyName = "模板名称";
            this.模板名称.HeaderText = "模板名称";
            this.模板名称.Name = "模板名称";
            this.模板名称.ReadOnly = true;
            this.模板名称.Width = 200;
            // 
            // 审核标志
            // 
            this.审核标志.DataPropertyName = "审核标志";
            this.审核标志.HeaderText = "审核";
            this.审核标志.Name = "审核标志";
            this.审核标志.ReadOnly = true;
            this.审核标志.Width = 50;
            // 
            // 属于常用报表
            // 
            this.属于常用报表.DataPropertyName = "属于常用报表";
            this.属于常用报表.HeaderText = "常用";
            this.属于常用报表.Name = "属于常用报表";
            this.属于常用报表.ReadOnly = true;
            this.属于常用报表.Width = 50;
            // 
            // 出现场合
            // 
            this.出现场合.DataPropertyName = "出现场合";
            this.出现场合.HeaderText = "出现场合";
            this.出现场合.Name = "出现场合";
            this.出现场合.ReadOnly = true;
            this.出现场合.Width = 80;
            // 
            // btnOpenDesignReport
            // 
            this.btnOpenDesignReport.Location = new System.Drawing.Point(475, 10);
            this.btnOpenDesignReport.Name = "btnOpenDesignReport";
            this.btnOpenDesignReport.Size = new System.Drawing.Size(75, 23);
            this.btnOpenDesignReport.TabIndex = 5;
            this.btnOpenDesignReport.Text = "打开";
            this.btnOpenDesignReport.UseVisualStyleBackColor = true;
            this.btnOpenDesignReport.Click += new System.EventHandler(this.btnOpenDesignReport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(475, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(475, 86);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(75, 23);
            this.btn_Add.TabIndex = 5;
            this.btn_Add.Text = "增加";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Location = new System.Drawing.Point(475, 115);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(75, 23);
            this.btn_Edit.TabIndex = 5;
            this.btn_Edit.Text = "修改";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // btn_Del
            // 
            this.btn_Del.Location = new System.Drawing.Point(475, 144);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(75, 23);
            this.btn_Del.TabIndex = 5;
            this.btn_Del.Text = "删除";
            this.btn_Del.UseVisualStyleBackColor = true;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(475, 173);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 5;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_checked
            // 
            this.btn_checked.Location = new System.Drawing.Point(475, 219);
            this.btn_checked.Name = "btn_checked";
            this.btn_checked.Size = new System.Drawing.Size(75, 23);
            this.btn_checked.TabIndex = 5;
            this.btn_checked.Text = "审核";
            this.btn_checked.UseVisualStyleBackColor = true;
            this.btn_checked.Click += new System.EventHandler(this.btn_checked_Click);
            // 
            // btn_UnChecked
            // 
            this.btn_UnChecked.Location = new System.Drawing.Point(475, 248);
            this.btn_UnChecked.Name = "btn_UnChecked";
            this.btn_UnChecked.Size = new System.Drawing.Size(75, 23);
            this.btn_UnChecked.TabIndex = 5;
            this.btn_UnChecked.Text = "反审核";
            this.btn_UnChecked.UseVisualStyleBackColor = true;
            this.btn_UnChecked.Click += new System.EventHandler(this.btn_UnChecked_Click);
            // 
            // btn_post
            // 
            this.btn_post.Location = new System.Drawing.Point(475, 299);
            this.btn_post.Name = "btn_post";
            this.btn_post.Size = new System.Drawing.Size(75, 23);
            this.btn_post.TabIndex = 5;
            this.btn_post.Text = "适合岗位";
            this.btn_post.UseVisualStyleBackColor = true;
            this.btn_post.Click += new System.EventHandler(this.btn_post_Click);
            // 
            // btn_TempPostChoose
            // 
            this.btn_TempPostChoose.ForeColor = System.Drawing.Color.Red;
            this.btn_TempPostChoose.Location = new System.Drawing.Point(475, 328);
            this.btn_TempPostChoose.Name = "btn_TempPostChoose";
            this.btn_TempPostChoose.Size = new System.Drawing.Size(75, 23);
            this.btn_TempPostChoose.TabIndex = 6;
            this.btn_TempPostChoose.Text = "报表岗位";
            this.btn_TempPostChoose.UseVisualStyleBackColor = true;
            this.btn_TempPostChoose.Visible = false;
            this.btn_TempPostChoose.Click += new System.EventHandler(this.btn_TempPostChoose_Click);
            // 
            // btn_ChooseStep
            // 
            this.btn_ChooseStep.Location = new System.Drawing.Point(475, 358);
            this.btn_ChooseStep.Name = "btn_ChooseStep";
            this.btn_ChooseStep.Size = new System.Drawing.Size(75, 23);
            this.btn_ChooseStep.TabIndex = 7;
            this.btn_ChooseStep.Text = "涉及步骤";
            this.btn_ChooseStep.UseVisualStyleBackColor = true;
            this.btn_ChooseStep.Visible = false;
            this.btn_ChooseStep.Click += new System.EventHandler(this.btn_ChooseStep_Click);
            // 
            // btnAddSourceDT
            // 
            this.btnAddSourceDT.Location = new System.Drawing.Point(475, 275);
            this.btnAddSourceDT.Name = "btnAddSourceDT";
            this.btnAddSourceDT.Size = new System.Drawing.Size(75, 23);
            this.btnAddSourceDT.TabIndex = 8;
            this.btnAddSourceDT.Text = "添加数据源";
            this.btnAddSourceDT.UseVisualStyleBackColor = true;
            this.btnAddSourceDT.Click += new System.EventHandler(this.btnAddSourceDT_Click);
            // 
            // SelReportTemplate
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(555, 405);
            this.Controls.Add(this.btnAddSourceDT);
            this.Controls.Add(this.btn_ChooseStep);
            this.Controls.Add(this.btn_TempPostChoose);
            this.Controls.Add(this.btn_post);
            this.Controls.Add(this.btn_UnChecked);
            this.Controls.Add(this.btn_checked);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Del);
            this.Controls.Add(this.btn_Edit);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpenDesignReport);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chk_common);
            this.Controls.Add(this.cbo_ch);
            this.Controls.Add(this.txt_reportTemplate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(571, 443);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(571, 443);
            this.Name = "SelReportTemplate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择报表模板";
            this.Load += new System.EventHandler(this.SelReportTemplate_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReporttemplate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 构造 ...

        /// <summary>
        /// The constructor argument only decides whether the 涉及步骤 button is shown. The ReportType
        /// property that drives loading and saving is set separately.
        /// </summary>
        public SelReportTemplate(EMReportType.ReportType parmaReportType = EMReportType.ReportType.None)
        {
            this.reportdata = new ReportTemplateOperatorData();
            // An empty id means no template has been chosen; opening the designer and adding a
            // data source both refuse to run while it is empty.
            this.templateId = string.Empty;
            this.InitializeComponent();

            if (parmaReportType == EMReportType.ReportType.BranchWorkFlow)
            {
                this.btn_ChooseStep.Visible = true;
            }

            this.initData();
        }

        #endregion

        #region 页面上的属性

        /// <summary>
        /// Set when the grid reports a current cell and cleared after a confirmed save;
        /// GetIsSelectDataRow also accepts it.
        /// </summary>
        private bool m_isSelectDataRow;
        /// <summary>
        /// m_isNew and m_isEdit choose whether btn_OK_Click inserts or updates. When both are false
        /// the confirm does neither write but still reloads.
        /// </summary>
        private bool m_isNew;
        private bool m_isEdit;
        /// <summary>
        /// Audit flag of the current row; audited rows have edit and delete disabled.
        /// </summary>
        private bool m_isCheck;
        private string templateId;
        private int _funId;

        /// <summary>
        /// 功能编号
        /// </summary>
        public int FunId { get { return this._funId; } set { this._funId = value; } }
        private string _sourceID;
        public string SourceID { get { return this._sourceID; } set { this._sourceID = value; } }

        private MinoLix.EMFastReportDataLib.BLL.EMReportType.ReportType _reportType;

        /// <summary>
        /// 页面类型
        /// </summary>
        public MinoLix.EMFastReportDataLib.BLL.EMReportType.ReportType ReportType
        {
            get { return this._reportType; }
            set { this._reportType = value; }
        }

        private DataRow _SysModuleListDRow;

        /// <summary>
        ///(数据表) 传递一行数据
        /// </summary>
        public System.Data.DataRow SysModuleListDRow
        {
            get { return this._SysModuleListDRow; }
            set { this._SysModuleListDRow = value; }
        }

        private string _searchGUID;

        /// <summary>
        /// 查询顶
        /// </summary>
        public string SearchGUID
        {
            get { return this._searchGUID; }
            set { this._searchGUID = value; }
        }

        private string _fixedWFID;

        /// <summary>
        /// 固定工作流ID
        /// </summary>
        public string FixedWFID
        {
            get { return this._fixedWFID; }
            set { this._fixedWFID = value; }
        }

        /// <summary>
        /// 固定工作流名称
        /// </summary>
        public string FixedWFName { get; set; }


        #endregion

        #region 初始化数据

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void initData()
        {
        }
        #endregion

        #region 选择打开设计器的处理

        /// <summary>
        /// 点击打开按钮，进行设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenDesignReport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.templateId))
            {
                MessageBox.Show("请选择报表！");
                return;
            }

            // The designer receives the chosen template id and a data set assembled from this
            // form's properties.
            ReportDesignPage reportDesignPage = new ReportDesignPage();
            reportDesignPage.ReportTemplateID = this.templateId;
            reportDesignPage.ReportDataSet = this.ReportDataSet();

            reportDesignPage.ShowDialog();
            // The selector closes once the designer dialog returns, whatever its result.
            this.Close();
        }

        /// <summary>
        /// 获取报表数据源
        /// </summary>
        /// <returns></returns>
        private DataSet ReportDataSet()
        {
            ReportService_DataOperate reportService_DataOperate = new ReportService_DataOperate();
            reportService_DataOperate.FunId = this.FunId;
            reportService_DataOperate.SourceID = this.SourceID;
            // Page mode is the combo's displayed text, for example 网格页面 or 单据页面, not an index.
            reportService_DataOperate.PageMode = this.cbo_ch.Text;

            reportService_DataOperate.SysModuleListDRow = this.SysModuleListDRow;
            reportService_DataOperate.ReportType = this.ReportType;
            reportService_DataOperate.SearchGUID = this.SearchGUID;
            reportService_DataOperate.FixedWFID = this.FixedWFID;
            reportService_DataOperate.TemplateID = this.templateId;

            // For branch workflows the template's configuration must list both post ids and post
            // names. A missing row, DBNull or blank value raises the same message. The catch only
            // shows that message, so the data set is still loaded below without the branch lists.
            if (this.ReportType == EMReportType.ReportType.BranchWorkFlow)
            {
                try
                {
                    DataSet reportTemplateConfigDS = new ReportTemplateOperatorData().GetReportTemplateConfig(templateId);
                    if (!DataSetUtil.IsNullOrEmpty(reportTemplateConfigDS) && !DataSetUtil.IsEmptyRows(reportTemplateConfigDS))
                    {
                        if (reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位编号列表"] == DBNull.Value || reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位名称列表"] == DBNull.Value)
                        {
                            throw new Exception("多分支工作流必须要选报表岗位！");
                        }
                        else
                        {
                            if (
                                string.IsNullOrWhiteSpace(reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位编号列表"].ToString()) ||
                                string.IsNullOrWhiteSpace(reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位名称列表"].ToString())
                                )
                            {
                                throw new Exception("多分支工作流必须要选报表岗位！");
                            }
                        }
                        reportService_DataOperate.BranceReportPostIdList = reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位编号列表"].ToString();
                        reportService_DataOperate.BranceReportPostNameList = reportTemplateConfigDS.Tables[0].Rows[0]["工作流岗位名称列表"].ToString();

                        // Node ids and names are copied without a check; a DBNull value there
                        // becomes an empty string through ToString.
                        reportService_DataOperate.BranceReportNodeIdList = reportTemplateConfigDS.Tables[0].Rows[0]["工作流节点编号列表"].ToString();
                        reportService_DataOperate.BranceReportNodeNameList = reportTemplateConfigDS.Tables[0].Rows[0]["工作流节点名称列表"].ToString();
                    }
                    else
                    {
                        throw new Exception("多分支工作流必须要选报表岗位！");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            return reportService_DataOperate.LoadReportDataSet();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Holds the last loaded template list; its first table is the grid's data source.
        /// </summary>
        private DataSet reportTemplateDS;

        private void SelReportTemplate_Load(object sender, EventArgs e)
        {
            // Reloads the whole list, with FunId and the report type's enum name selecting the
            // rows. Rebinding can change the grid's current cell, and through CurrentCellChanged
            // that overwrites templateId and the edit controls.
            reportTemplateDS = reportdata.GetReportTemplateData(this.FunId, this._reportType.ToString());
            // Turned off so that only the designer-defined columns appear, matched by
            // DataPropertyName.
            dgvReporttemplate.AutoGenerateColumns = false;
            dgvReporttemplate.DataSource = this.reportTemplateDS.Tables[0];
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            // Prefills a default name; the row is only inserted when 确认 is pressed.
            this.txt_reportTemplate.Text = "默认报表模板";
            this.btn_OK.Enabled = true;
            this.txt_reportTemplate.ReadOnly = false;
            m_isNew = true;
            m_isEdit = false;
            // Locks the grid and the other actions until 确认 ends the edit. 确认 stays enabled
            // because btn_State does not touch it.
            this.btn_State(false);
        }

        /// <summary>
        /// 按钮状态设置
        /// </summary>
        /// <param name="bstate"></param>
        private void btn_State(bool bstate)
        {
            // The audit, un-audit and add-data-source buttons are not included, so they stay
            // usable during an edit.
            btn_Add.Enabled = bstate;
            btn_Edit.Enabled = bstate;
            btn_Del.Enabled = bstate;
            btn_post.Enabled = bstate;
            btn_TempPostChoose.Enabled = bstate;
            this.btnOpenDesignReport.Enabled = bstate;
            this.btn_ChooseStep.Enabled = bstate;
            this.btnCancel.Enabled = bstate;
            this.dgvReporttemplate.Enabled = bstate;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {

            // Whitespace-only names are rejected. The page mode only needs non-empty combo text,
            // which can be typed as well as picked.
            if (string.IsNullOrWhiteSpace(this.txt_reportTemplate.Text))
            {
                MessageBox.Show("模板名称不能为空！");
                return;
            }

            if (string.IsNullOrEmpty(this.cbo_ch.Text))
            {
                MessageBox.Show("必须选择出现场合");
                this.cbo_ch.Focus();
                return;
            }

            string funcName = "";
            string newReportTemplateID = string.Empty;
            try
            {
                // Workflow report types store the fixed workflow id as the function name. Other
                // types use the module row's 功能名称, and with neither the name stays empty.
                if (this._reportType == EMReportType.ReportType.FixedWorkFlow || this._reportType == EMReportType.ReportType.BranchWorkFlow)
                {
                    funcName = this._fixedWFID;
                }
                else if (null != this._SysModuleListDRow)
                {
                    funcName = this._SysModuleListDRow["功能名称"].ToString();
                }

                if (m_isNew)
                {
                    // The new id comes back through the out parameter and is used below to
                    // reselect the inserted row.
                    reportdata.AddReportTemplateData(this.FunId, _reportType.ToString(), null, this.txt_reportTemplate.Text, false, funcName, chk_common.Checked, cbo_ch.Text, out newReportTemplateID);
                }
                else if (m_isEdit)
                {
                    // Edits write the name, the common flag and the page mode for the row whose id
                    // the grid last supplied.
                    reportdata.UpdateReportTemplateData(this.templateId, this.txt_reportTemplate.Text, this.chk_common.Checked, cbo_ch.Text);
                }

                m_isSelectDataRow = false;
                m_isNew = false;
                m_isEdit = false;
                this.btn_OK.Enabled = false;
                this.txt_reportTemplate.ReadOnly = true;
                this.btn_State(true);
                // Reloading rebinds the grid, so the new or renamed template appears before
                // reselection.
                this.SelReportTemplate_Load(sender, e);

                // After an edit newReportTemplateID is still empty, so the search looks for a row
                // with an empty id. For a new template its id moves the current cell onto the
                // inserted row, and through CurrentCellChanged this sets templateId.
                selectCurrentRow(dgvReporttemplate, "编号", newReportTemplateID);

                // Opening the designer straight away means a successful save ends with the
                // designer dialog and then closes this form.
                this.btnOpenDesignReport_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// 在datagridview中选中指定的行
        /// </summary>
        /// <param name="paraDGV">待选择的DataGridView</param>
        /// <param name="columnName">定位时判断的DataGridView的列名</param>
        /// <param name="gnid">判断定位对应的值</param>
        private void selectCurrentRow(DataGridView paraDGV, string columnName, string gnid)
        {
            // Rows are compared by the text of the given column, and the first match wins. The
            // current cell is put on the first visible column because a hidden column cannot hold
            // the current cell.
            foreach (DataGridViewRow dr in paraDGV.Rows)
            {
                if (gnid == dr.Cells[columnName].Value.ToString())
                {
                    paraDGV.CurrentCell = dr.Cells[paraDGV.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
                    dr.Selected = true;
                    return;
                }
            }
        }

        private void dgvReporttemplate_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dgvReporttemplate.CurrentCell != null)
            {
                m_isSelectDataRow = true;
                int Rowindex = this.dgvReporttemplate.CurrentCell.RowIndex;
                // The hidden 编号 column supplies the id that every later action uses.
                templateId = this.dgvReporttemplate["编号", Rowindex].Value.ToString();
                this.txt_reportTemplate.Text = this.dgvReporttemplate["模板名称", Rowindex].Value.ToString();
                this.cbo_ch.SelectedItem = this.dgvReporttemplate["出现场合", Rowindex].Value.ToString();
                // A null or DBNull flag counts as not audited; otherwise the cell text is parsed.
                // For example, True marks the row audited, which enables only 反审核 and disables 审核,
                // 修改 and 删除.
                m_isCheck = (this.dgvReporttemplate["审核标志", Rowindex].Value == null || this.dgvReporttemplate["审核标志", Rowindex].Value == DBNull.Value) ? false : bool.Parse(this.dgvReporttemplate["审核标志", Rowindex].Value.ToString());
                this.btn_checked.Enabled = !m_isCheck;
                this.btn_UnChecked.Enabled = m_isCheck;
                this.btn_Edit.Enabled = !m_isCheck;
                this.btn_Del.Enabled = !m_isCheck;
            }
        }

        private void btn_Edit_Click(object sender, EventArgs e)
        {
            // Edit mode starts only when a row is or was selected, and 确认 is enabled under the
            // same test.
            bool b = GetIsSelectDataRow();
            this.btn_OK.Enabled = GetIsSelectDataRow();
            if (b)
            {
                m_isNew = false;
                m_isEdit = true;
                this.txt_reportTemplate.ReadOnly = false;
                this.btn_State(false);
            }
        }

        private bool GetIsSelectDataRow()
        {
            // True if the grid has a current cell now, or has reported one since the last save.
            return (this.dgvReporttemplate.CurrentCell != null) || m_isSelectDataRow;
        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            // Deletes the template whose id the grid last supplied, then reloads the list.
            reportdata.DeleteReportTemplateData(this.templateId);
            this.SelReportTemplate_Load(sender, e);
        }

        private void btn_post_Click(object sender, EventArgs e)
        {
            // Opens the shared selPostWin dialog for this template; only the second argument
            // differs from the 报表岗位 button.
            selPostWin frmselpost = new selPostWin(this.templateId, "configPostCanUse");
            frmselpost.ShowDialog();
        }

        private void btn_checked_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a result of exactly 1 counts as success. Any other result leaves the grid
                // as it is and shows nothing.
                int result = reportdata.UpdateCheckFlag(templateId, true);
                // The id is copied because the reload can move the current cell and overwrite
                // templateId before reselection.
                string template = templateId;
                if (1 == result)
                {
                    this.SelReportTemplate_Load(sender, e);
                    selectCurrentRow(dgvReporttemplate, "编号", template);
                    MessageBox.Show("审核成功！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_UnChecked_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as 审核 but with the flag cleared; the id is kept aside so the row can
                // be reselected after the reload.
                int result = reportdata.UpdateCheckFlag(templateId, false);
                string template = templateId;

                if (1 == result)
                {
                    this.SelReportTemplate_Load(sender, e);
                    selectCurrentRow(dgvReporttemplate, "编号", template);
                    MessageBox.Show("反审核成功！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 设置可以制作报表的岗位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_TempPostChoose_Click(object sender, EventArgs e)
        {
            // This mode string is the only difference from the 适合岗位 button. The designer hides
            // this button and nothing here shows it.
            string tName = "configTempPost";
            selPostWin frmselpost = new selPostWin(this.templateId, tName);
            frmselpost.ShowDialog();
        }

        /// <summary>
        /// 选择步骤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ChooseStep_Click(object sender, EventArgs e)
        {
            // Shown only for branch workflows; passes the fixed workflow id and name together with
            // the selected template.
            Frm_BranchWorkFlowStep frmStep = new Frm_BranchWorkFlowStep(this.FixedWFID, this.FixedWFName, this.templateId);
            frmStep.ShowDialog();
        }

        /// <summary>
        /// 添加数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSourceDT_Click(object sender, EventArgs e)
        {
            // Both a chosen template and a module row are required. The row's 数据表名称 column names
            // the table passed to the dialog.
            if (string.IsNullOrEmpty(this.templateId))
            {
                MessageBox.Show("请选择报表！");
                return;
            }

            if (SysModuleListDRow == null)
            {
                MessageBox.Show("未指定数据表！");
                return;
            }
            AddSourceDT frm = new AddSourceDT(_funId, SysModuleListDRow["数据表名称"].ToString(), this.templateId);
            frm.ShowDialog();
        }
    }
}

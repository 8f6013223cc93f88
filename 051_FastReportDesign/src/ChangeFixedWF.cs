/*
 * Lists the workflows that GetWorkFlows returns, showing their names and keeping their numbers as
 * values. On 确定 or a double click it opens SelReportTemplate modally for the selected workflow.
 * The public constructor fixes the report type to FixedWorkFlow, while the protected one lets a
 * derived form pass another type and caption and override GetWorkFlows. The caller sets FunID,
 * SourceID and SysModuleListDRow before showing the form, because Load reads FunID and the click
 * hands all three on.
 */
namespace FastReportDesign
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using MinoLix.EMFastReportDataLib.BLL;
    using MinoLix.EMFastReportDataLib.DAL;

    /// <summary>
    /// 选择固定工作流: lists the valid fixed workflows of the function; the chosen one opens the template
    /// list (SelReportTemplate) of its workflow reports, with the workflow's id and name handed on.
    /// </summary>
    public class ChangeFixedWF : Form
    {
        private ListBox lstWorkFlow;
        private Button btn_OK;
        private Button btnCancel;
        /// <summary>
        /// Set at construction and passed both to SelReportTemplate's constructor and to its
        /// ReportType property.
        /// </summary>
        private EMReportType.ReportType reportType;

        /// <summary>
        /// 来源数据编号
        /// </summary>
        public string SourceID { get; set; }

        /// <summary>
        /// 功能模块数据行
        /// </summary>
        public DataRow SysModuleListDRow { get; set; }

        /// <summary>
        /// 功能编号
        /// </summary>
        public int FunID { get; set; }

        public ChangeFixedWF()
            : this(EMReportType.ReportType.FixedWorkFlow, "选择固定工作流")
        {
        }

        protected ChangeFixedWF(EMReportType.ReportType reportType, string caption)
        {
            this.reportType = reportType;
            this.lstWorkFlow = new ListBox();
            this.btn_OK = new Button();
            this.btnCancel = new Button();
            this.lstWorkFlow.Location = new System.Drawing.Point(12, 12);
            this.lstWorkFlow.Size = new System.Drawing.Size(260, 220);
            // Double-clicking an item runs the same handler as the OK button, so both paths share
            // the selection check.
            this.lstWorkFlow.DoubleClick += new EventHandler(this.btn_OK_Click);
            this.btn_OK.Location = new System.Drawing.Point(116, 240);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 240);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += delegate { this.Close(); };
            this.ClientSize = new System.Drawing.Size(284, 275);
            this.Controls.Add(this.lstWorkFlow);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = caption;
            this.Load += new EventHandler(this.ChangeFixedWF_Load);
        }

        /// <summary>
        /// 功能的有效工作流(流程编号, 流程名称)
        /// </summary>
        protected virtual DataSet GetWorkFlows()
        {
            // Reads FunID as it stands when the form loads; if the caller never set it, it is 0.
            return new ReportService_WorkFlowDataSet().GetWorkFlow(this.FunID);
        }

        private void ChangeFixedWF_Load(object sender, EventArgs e)
        {
            try
            {
                // The first table of the returned set must hold 流程名称 and 流程编号 columns, which the
                // click handler also reads from the chosen row.
                this.lstWorkFlow.DisplayMember = "流程名称";
                this.lstWorkFlow.ValueMember = "流程编号";
                this.lstWorkFlow.DataSource = this.GetWorkFlows().Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Bound items are DataRowView objects; with no selection or an empty list the cast
            // yields null and the user is asked to choose.
            DataRowView workFlow = this.lstWorkFlow.SelectedItem as DataRowView;
            if (workFlow == null)
            {
                MessageBox.Show("请选择工作流！");
                return;
            }
            SelReportTemplate oSelReportTemplate = new SelReportTemplate(this.reportType);
            oSelReportTemplate.FunId = this.FunID;
            oSelReportTemplate.SourceID = this.SourceID;
            oSelReportTemplate.SysModuleListDRow = this.SysModuleListDRow;
            oSelReportTemplate.ReportType = this.reportType;
            // Every template list opened from here gets an empty SearchGUID.
            oSelReportTemplate.SearchGUID = "";
            oSelReportTemplate.FixedWFID = workFlow["流程编号"].ToString();
            oSelReportTemplate.FixedWFName = workFlow["流程名称"].ToString();
            // ShowDialog blocks until the template list closes, and only then does this chooser
            // close.
            oSelReportTemplate.ShowDialog();
            this.Close();
        }
    }
}

namespace FastReportDesign
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using MinoLix.EMFastReportDataLib.DAL;
    using FastReportDesign.DAL.ReportSave;

    /// <summary>
    /// 涉及步骤: the steps of the multi-branch workflow in a checked list, the template's chosen ones
    /// checked. 确定 stores the checked steps as the template's node lists (comma separated), from
    /// which the branch report builds one column group per step.
    /// </summary>
    public class Frm_BranchWorkFlowStep : Form
    {
        private Label lblWorkFlow;
        private CheckedListBox lstStep;
        private Button btn_OK;
        private Button btnCancel;
        private string workFlowId;
        private string templateId;
        private DataTable steps;

        public Frm_BranchWorkFlowStep(string workFlowId, string workFlowName, string templateId)
        {
            this.workFlowId = workFlowId;
            this.templateId = templateId;
            this.lblWorkFlow = new Label();
            this.lstStep = new CheckedListBox();
            this.btn_OK = new Button();
            this.btnCancel = new Button();
            this.lblWorkFlow.Location = new System.Drawing.Point(12, 12);
            this.lblWorkFlow.Size = new System.Drawing.Size(260, 20);
            this.lblWorkFlow.Text = "工作流：" + workFlowName;
            this.lstStep.CheckOnClick = true;
            this.lstStep.Location = new System.Drawing.Point(12, 36);
            this.lstStep.Size = new System.Drawing.Size(260, 236);
            this.btn_OK.Location = new System.Drawing.Point(116, 280);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 280);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += delegate { this.Close(); };
            this.ClientSize = new System.Drawing.Size(284, 315);
            this.Controls.Add(this.lblWorkFlow);
            this.Controls.Add(this.lstStep);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "涉及步骤";
            this.Load += new EventHandler(this.Frm_BranchWorkFlowStep_Load);
        }

        private void Frm_BranchWorkFlowStep_Load(object sender, EventArgs e)
        {
            try
            {
                this.steps = new ReportService_WorkFlowDataSet().GetWorkFlowByKeyValue(this.workFlowId).Tables[0];
                DataTable config = new ReportTemplateOperatorData().GetReportTemplateConfig(this.templateId).Tables[0];
                List<string> chosenIds = new List<string>(config.Rows.Count > 0 ? config.Rows[0]["工作流节点编号列表"].ToString().Split(',') : new string[0]);
                foreach (DataRow step in this.steps.Rows)
                {
                    this.lstStep.Items.Add(step["节点名称"].ToString(), chosenIds.Contains(step["活动编号"].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A step's 活动编号 is what the branch report matches in the approval records (审批记录表.活动编号).
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (int index in this.lstStep.CheckedIndices)
            {
                ids.Add(this.steps.Rows[index]["活动编号"].ToString());
                names.Add(this.steps.Rows[index]["节点名称"].ToString());
            }
            try
            {
                new EMReportTemplate().UpdataWFReportNodeConfig(this.templateId, string.Join(",", ids), string.Join(",", names));
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

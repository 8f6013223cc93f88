namespace FastReportDesign
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using FastReportDesign.DAL.Post;

    /// <summary>
    /// 选择岗位: the enabled posts in a checked list, the template's chosen ones checked. 确定 stores the
    /// checked posts as the list the tag names: "configPostCanUse" the posts that may use the report
    /// (岗位编号列表), "configTempPost" the report posts of a multi-branch workflow (工作流岗位编号列表 and
    /// 工作流岗位名称列表); each list is comma separated.
    /// </summary>
    public class selPostWin : Form
    {
        private CheckedListBox lstPost;
        private Button btn_OK;
        private Button btnCancel;
        private string templateId;
        private string tag;
        private DataTable posts;

        public selPostWin(string templateId, string tag)
        {
            this.templateId = templateId;
            this.tag = tag;
            this.lstPost = new CheckedListBox();
            this.btn_OK = new Button();
            this.btnCancel = new Button();
            this.lstPost.CheckOnClick = true;
            this.lstPost.Location = new System.Drawing.Point(12, 12);
            this.lstPost.Size = new System.Drawing.Size(260, 260);
            this.btn_OK.Location = new System.Drawing.Point(116, 280);
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btnCancel.Location = new System.Drawing.Point(197, 280);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += delegate { this.Close(); };
            this.ClientSize = new System.Drawing.Size(284, 315);
            this.Controls.Add(this.lstPost);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = tag == "configTempPost" ? "报表岗位" : "适合岗位";
            this.Load += new EventHandler(this.selPostWin_Load);
        }

        private void selPostWin_Load(object sender, EventArgs e)
        {
            try
            {
                ReportUsePostDAL postDAL = new ReportUsePostDAL();
                this.posts = postDAL.GetPostAllData().Tables[0];
                string chosen = this.tag == "configTempPost" ? postDAL.GetReportTempPost(this.templateId) : postDAL.GetReportUsePost(this.templateId);
                List<string> chosenIds = new List<string>(chosen.Split(','));
                foreach (DataRow post in this.posts.Rows)
                {
                    this.lstPost.Items.Add(post["岗位名称"].ToString(), chosenIds.Contains(post["岗位编号"].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (int index in this.lstPost.CheckedIndices)
            {
                ids.Add(this.posts.Rows[index]["岗位编号"].ToString());
                names.Add(this.posts.Rows[index]["岗位名称"].ToString());
            }
            try
            {
                ReportUsePostDAL postDAL = new ReportUsePostDAL();
                if (this.tag == "configTempPost")
                {
                    postDAL.UpdateTempPost(this.templateId, string.Join(",", ids), string.Join(",", names));
                }
                else
                {
                    postDAL.UpdatePost(this.templateId, string.Join(",", ids));
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}

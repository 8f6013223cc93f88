namespace FastReportDesign
{
    using System.Data;
    using FastReportDesign.DAL.Post;

    /// <summary>
    /// 选择岗位: the enabled posts in a checked list, the template's chosen ones checked. 确定 stores the
    /// checked posts as the list the tag names: "configPostCanUse" the posts that may use the report
    /// (岗位编号列表), "configTempPost" the report posts of a multi-branch workflow (工作流岗位编号列表 and
    /// 工作流岗位名称列表); each list is comma separated.
    /// </summary>
    public class selPostWin : CheckedRowsDialog
    {
        private string templateId;
        private string tag;

        public selPostWin(string templateId, string tag)
            : base(tag == "configTempPost" ? "报表岗位" : "适合岗位", null, "岗位编号", "岗位名称")
        {
            this.templateId = templateId;
            this.tag = tag;
        }

        protected override DataTable LoadRows()
        {
            return new ReportUsePostDAL().GetPostAllData().Tables[0];
        }

        protected override string LoadChosenIds()
        {
            ReportUsePostDAL postDAL = new ReportUsePostDAL();
            return this.tag == "configTempPost" ? postDAL.GetReportTempPost(this.templateId) : postDAL.GetReportUsePost(this.templateId);
        }

        protected override void Save(string ids, string names)
        {
            ReportUsePostDAL postDAL = new ReportUsePostDAL();
            if (this.tag == "configTempPost")
            {
                postDAL.UpdateTempPost(this.templateId, ids, names);
            }
            else
            {
                postDAL.UpdatePost(this.templateId, ids);
            }
        }
    }
}

/*
 * Serves a stored reply attachment as a download. Query string values select the reply, and a
 * session keyed by the GUID parameter supplies the current user. The reply data is fetched, and
 * its binary attachment is written to the response only when that user is the replier or the row's
 * responsible person. Otherwise, or when the attachment column is null, a fixed message is written
 * instead.
 */
namespace ContractSoftWare.BizRevert
{
    using MinoLix.BL.BusinessRevert;
    using MinoLix.OperateGUID;
    using MinoLix.Util.DS;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public partial class WebPage_BizRevert_downLoadFieldPage : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric FunId makes int.Parse throw before any lookup runs.
            int funId = int.Parse(base.Request.QueryString["FunId"]);
            string str2 = base.Request.QueryString["SourceId"];
            string revertMan = base.Request.QueryString["revertMan"];
            EMLoaderGUID loader = new EMLoaderGUID();
            loader.GUID = base.Request.QueryString["GUID"];
            loader.LoadGUID();
            string userId = loader.EMSessionBaseInfo.CurrentUserID;
            System.Data.DataSet revertData = new BusinessRevertBll().GetRevertData(funId, str2, revertMan);
            //回复附件只给回复人本人和该回复的责任人（页面GUID会话的用户）
            if (!DataSetUtil.IsEmptyRows(revertData) && (revertMan == userId || revertData.Tables[0].Rows[0]["责任人"].ToString() == userId))
            {
                // Only the first row of the first table is used, even if several come back.
                System.Data.DataRow row = revertData.Tables[0].Rows[0];
                string str3 = (row["回复文件名称"] == DBNull.Value) ? "" : row["回复文件名称"].ToString();
                if (row["回复附件"] == DBNull.Value)
                {
                    base.Response.Write("您下载的文件是空文件！");
                }
                else
                {
                    // The stored file name is URL-encoded for the header, and a null name column
                    // leaves it empty.
                    base.Response.AppendHeader("Content-Disposition", "attachment;FileName=" + HttpUtility.UrlEncode(str3));
                    byte[] buffer = (byte[])row["回复附件"];
                    base.Response.Clear();
                    base.Response.BinaryWrite(buffer);
                    // Ending the response stops the page from writing anything after the file
                    // bytes.
                    base.Response.End();
                }
            }
            else
            {
                base.Response.Write("您下载的文件是空文件！");
            }
        }
    }
}

/*
 * Shows the reply records for one business item and lets the current user either review other
 * people's replies or edit their own. Page_Load decodes the source id from the query string and
 * loads rows through BusinessRevertBll. It then renders HTML into div_RevertData in two passes.
 * The first pass builds a read-only list of every row whose responsible person is the user. The
 * second builds an edit form from the first row whose handler number is the user. When both passes
 * match, the second assignment replaces the first markup. The GUID, function id, source id and
 * user id are written into hidden inputs on the page.
 */
namespace ContractSoftWare.BizRevert
{
    using MinoLix.BL.BusinessRevert;
    using MinoLix.EMData;
    using MinoLix.Util.DS;
    using MinoLix.Util.Str;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI.HtmlControls;

    public partial class WebPage_BizRevert_BizRevertPage : EMSessionPage
    {
        protected HtmlInputHidden txtGUID;
        protected HtmlInputHidden txtFunId;
        protected HtmlInputHidden txtSourceId;
        protected HtmlInputHidden txtUserId;
        protected HtmlGenericControl div_RevertData;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.txtGUID.Value = base.GUID;
            // funId is taken raw and parsed with int.Parse when the data is loaded, so a missing
            // or non-numeric value throws before anything is rendered.
            string str = base.Request.QueryString["funId"];
            // sourceId arrives Base64-encoded in the query string and is decoded once here, so the
            // hidden field and the lookup both get the plain value.
            string str2 = Encryptor.Base64deCode(base.Request.QueryString["sourceId"]);
            this.txtFunId.Value = str;
            this.txtSourceId.Value = str2;
            this.txtUserId.Value = EMSessionBaseInfo.CurrentUserID;
            DataSet revertData = new BusinessRevertBll().GetRevertData(int.Parse(str), str2);
            // With no rows, neither pass runs and div_RevertData keeps whatever the markup gave
            // it.
            if (!DataSetUtil.IsEmptyRows(revertData))
            {
                // The user id is inlined into DataTable.Select filter expressions, so single
                // quotes are doubled (O'Neil becomes O''Neil) and a null id becomes an empty
                // string, which matches only empty cells.
                string userFilter = (EMSessionBaseInfo.CurrentUserID ?? "").Replace("'", "''");
                // First pass: rows where the user is the responsible person get a read-only view
                // with an optional confirm button.
                DataRow[] rowArray = revertData.Tables[0].Select("责任人='" + userFilter + "'");
                if (rowArray.Length > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style='border-collapse:separate'>");
                    // Each matching row yields three table rows: the reply text, the attachment
                    // name with a download button, and a strip with the replier's name and reply
                    // time.
                    foreach (DataRow row1 in rowArray)
                    {
                        builder.Append("<tr>");
                        builder.Append("    <td width=\"5\"></td>");
                        builder.Append("    <td valign=\"top\" style='border-left:solid 1px gray;border-bottom:solid 1px gray;border-top:solid 1px gray;'>回复说明：</td>");
                        builder.Append("    <td style='border:solid 1px gray;'><textarea id='txtSay' readonly style=\"width:600px; height:80px;border:solid 0px gray;\">" + HttpUtility.HtmlEncode(row1["回复说明"].ToString()) + "</textarea></td>");
                        builder.Append("</tr>");
                        builder.Append("<tr>");
                        builder.Append("    <td></td>");
                        builder.Append("    <td style='border-left:solid 1px gray;border-bottom:solid 0div_RevertDatapx gray;'>查看附件：</td>");
                        // The download button passes the row's handler number, so each download
                        // targets that handler's reply rather than the current user's.
                        builder.Append(string.Concat(new object[] { "    <td style='border-left:solid 1px gray;border-bottom:solid 0px gray;border-right:solid 1px gray;'><input type=\"hidden\" id=\"txtFileGUID\" style=\"width:150px;\" /><input type=\"text\" readonly id=\"txtFieldName\" style=\"width:150px;\" value=\"", HttpUtility.HtmlEncode(row1["回复文件名称"].ToString()), "\" ><input type=\"button\"  value=\"下载\" onclick=\"cmd_downLoadFile('", row1["承办人编号"], "')\" />" }));
                        // A DBNull flag counts as unconfirmed; any other value goes through
                        // bool.Parse, which accepts "True"/"False" in any case and throws on other
                        // text.
                        bool flag = (row1["确认标志"] != DBNull.Value) && bool.Parse(row1["确认标志"].ToString());
                        // Confirm is offered only for replies that exist and are unconfirmed: flag
                        // False with a reply time shows the button, while a DBNull reply time
                        // never does.
                        if (!flag && (row1["回复时间"] != DBNull.Value))
                        {
                            builder.Append("<input type=\"button\" onclick='cmd_okflag(this,\"" + row1["承办人编号"] + "\")'  value=\"确认\" />");
                        }
                        builder.Append("</td>");
                        builder.Append("</tr>");
                        builder.Append("<tr>");
                        builder.Append("    <td></td>");
                        // The reply time is written via ToString, so its format follows the server
                        // culture, and a DBNull time renders as an empty cell.
                        builder.Append("    <td colspan='2'><table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=' height:28px;border-collapse:separate; width:100%; '><tr><td width=60>&nbsp;&nbsp;回复人：</td><td width='120'>" + HttpUtility.HtmlEncode(row1["承办人姓名"].ToString()) + "</td><td width='100'>回复时间：</td><td>" + row1["回复时间"].ToString() + "</td></tr></table></td>");
                        builder.Append("</tr>");
                    }
                    builder.Append("</table>");
                    this.div_RevertData.InnerHtml = builder.ToString();
                }
                // Second pass: rows where the user is the handler, using the same escaped filter
                // value.
                DataRow[] rowArray2 = revertData.Tables[0].Select("承办人编号='" + userFilter + "'");
                if (rowArray2.Length > 0)
                {
                    // Only rowArray2[0] is used, so any further rows for the same handler are
                    // ignored.
                    StringBuilder builder2 = new StringBuilder();
                    builder2.Append("<table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">");
                    builder2.Append("<tr>");
                    builder2.Append("    <td width=\"20\"></td>");
                    builder2.Append("    <td valign=\"top\">回复说明：</td>");
                    // Same flag rule as above; once the reply is confirmed, the textarea, upload
                    // and submit controls are no longer editable or offered.
                    bool flag2 = (rowArray2[0]["确认标志"] != DBNull.Value) && bool.Parse(rowArray2[0]["确认标志"].ToString());
                    if (!flag2)
                    {
                        builder2.Append("    <td><textarea id='txtSay' style=\"width:500px; height:80px;\">" + HttpUtility.HtmlEncode(rowArray2[0]["回复说明"].ToString()) + "</textarea></td>");
                    }
                    else
                    {
                        builder2.Append("    <td><textarea id='txtSay' readonly style=\"width:500px; height:80px;\">" + HttpUtility.HtmlEncode(rowArray2[0]["回复说明"].ToString()) + "</textarea></td>");
                    }
                    builder2.Append("</tr>");
                    builder2.Append("<tr>");
                    builder2.Append("    <td></td>");
                    builder2.Append("    <td>上传附件：</td>");
                    if (!flag2)
                    {
                        // Unlike the first pass, the download here passes the current user id as
                        // the handler number.
                        builder2.Append("    <td><input type=\"hidden\" id=\"txtFileGUID\" style=\"width:150px;\" /><input type=\"text\" readonly id=\"txtFieldName\" style=\"width:150px;\" value=\"" + HttpUtility.HtmlEncode(rowArray2[0]["回复文件名称"].ToString()) + "\" ><input type=\"button\"  value=\"上传\" onclick=\"cmd_upLoadFile()\" /><input type=\"button\"  value=\"下载\" onclick=\"cmd_downLoadFile('" + EMSessionBaseInfo.CurrentUserID + "')\" /></td>");
                    }
                    else
                    {
                        builder2.Append("    <td><input type=\"hidden\" id=\"txtFileGUID\" style=\"width:150px;\" /><input type=\"text\" readonly id=\"txtFieldName\" style=\"width:150px;\" value=\"" + HttpUtility.HtmlEncode(rowArray2[0]["回复文件名称"].ToString()) + "\" ><input type=\"button\"  value=\"下载\" onclick=\"cmd_downLoadFile('" + EMSessionBaseInfo.CurrentUserID + "')\" /></td>");
                    }
                    builder2.Append("</tr>");
                    builder2.Append("<tr>");
                    builder2.Append("    <td align='center' colspan='3'><div style='border-top:solid 1px gray; width:100%;' /></td>");
                    builder2.Append("</tr>");
                    if (!flag2)
                    {
                        builder2.Append("<tr>");
                        builder2.Append("    <td></td>");
                        builder2.Append("    <td></td>");
                        builder2.Append("    <td align='center'><input type=\"button\"  value=\"提交\" onclick=\"cmd_submitData()\" /></td>");
                        builder2.Append("</tr>");
                    }
                    builder2.Append("</table>");
                    // If the user matched both passes, this replaces the read-only list written
                    // earlier.
                    this.div_RevertData.InnerHtml = builder2.ToString();
                }
            }
        }
    }
}

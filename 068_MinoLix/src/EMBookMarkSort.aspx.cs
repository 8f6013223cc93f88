/*
 * Fills the sel_bookItem list with the bookmarks that GetFreeBookMarkData returns for the
 * TemplateID query value. Each row of its first table becomes one option, with BMName as the text
 * and BMID as the value.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WebPage_FormatBookmark_EMBookMarkSort : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
        var    TemplateID = Request.QueryString["TemplateID"];

        foreach (DataRow row in new BMTemplateBLL().GetFreeBookMarkData(TemplateID).Tables[0].Rows) {
            sel_bookItem.Items.Add(new ListItem(row["BMName"].ToString(), row["BMID"].ToString()));
        }
    }
}

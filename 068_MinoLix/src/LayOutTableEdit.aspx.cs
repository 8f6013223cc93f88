/*
 * Reads the layout table's template id and clause id into public fields. The Request indexer looks
 * in the query string, form, cookies and server variables.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class WebPage_FormatHTDraft_LayOutTableEdit : System.Web.UI.Page
{
    public string TemplateId;//自定义布局表格所属模板唯一编号
    public int ItemId;//编辑表格所属条款Id

    protected void Page_Load(object sender, EventArgs e)
    {
        TemplateId = Request["Tid"].ToString();
        // Convert.ToInt32 gives 0 when ItemId is absent.
        ItemId = Convert.ToInt32(Request["ItemId"]);
    }
}
